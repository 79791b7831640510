/*
 * Shows the cash, equity, buying-power and status figures of one broker account as a
 * single-instance dockable screen. The screen is built from three stacked two-column grids with a
 * toolbar above them. The constructor builds the controls, lays out fixed label rows in each grid,
 * registers with the TradeStationService singleton and reads the saved default properties. On
 * load, on an account pick, on an accounts-refreshed notification and after a refresh,
 * FillAccounts rebuilds the account menu and FillAccountBalanceInfo writes values into the
 * right-hand cells. The refresh button runs the service call on a pool thread and returns the
 * result to the UI thread through the main form. On closing, the properties object, which holds
 * the chosen account name, is written back as the default and the screen unregisters from the
 * service.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using EvteRio.Windows.iGridLib.ControlPaint;
using EvteRio.Windows.iGridLib.ScrollBar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.CustomGridControl;
using TickerChartDocking.Docking;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.TradeStation;
using TickerChartLive.Views.Dialogs.Trading.TradeStation;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive_Properties;
using ObtaRia;
using FenvoVo.AutoHideToolbar;
using FenvoVo.Menu;
using FenvoVo.Menu.Toolbar;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Screens.Trading.TradeStation
{
	/// <summary>
	/// Shares the docking, toolbar and tab-property plumbing of BrokerDockContent and answers the
	/// screen and buy/sell-screen interfaces. Most of those interface members are empty here.
	/// </summary>
	public class TradeStationAccountBalanceScreen : 
		BrokerDockContent, 
		IScreen, 
		Services.Trading.TradeStation.ITradeStationBuyAndSellScreen
	{
		private TickerChartLive_Properties.TradeStationAccountBalanceProperties TradeStationAccountBalanceProperties;

		/// <summary>
		/// Backing field for the single-instance pattern. Both factory methods replace it when it
		/// is null or disposed.
		/// </summary>
		public static TradeStationAccountBalanceScreen _Instance;

		internal CustomAutoHideToolbar AutoHideToolbar_MyAccount;

		internal CustomLabel CustomLabel_Account;

		internal CustomHorizentalSeparator CustomHorizentalSeparator_Account;

		internal CustomGrid IGrid1;

		internal CustomLabel CustomLabel_UpdatesAsOfLastClose;

		internal CustomHorizentalSeparator CustomHorizentalSeparator_BeginningOfDay;

		internal CustomGrid IGrid2;

		internal CustomLabel CustomLabel_AccountDetails;

		internal CustomHorizentalSeparator CustomHorizentalSeparator_AccountDetails;

		internal CustomGrid IGrid3;

		internal CustomLoadingPanel AccountBalanceLoadingPanel;

		internal CustomPanel MainPanel;

		private FlatAutoHideToolbarItem AutoHideToolBar_Account;

		public FlatAutoHideToolbarSeprator _AutoHideToolBar_Account_Separator;

		private FlatAutoHideToolbarItem AutoHideToolBarRefresh;

		public FlatAutoHideToolbarSeprator _AutoHideToolBarRefresh_Seperator;

		private FlatAutoHideToolbarItem AutoHideToolBar_AccountTransactions;

		/// <summary>
		/// Pixel height of every grid row. It also sizes each grid so that all rows show without
		/// scrolling: 8 × 30 = 240 for IGrid1 and 5 × 30 = 150 for the other two.
		/// </summary>
		private int RowHeight = 30;

		private IContainer components;

		/// <summary>
		/// Signature of the UI-thread continuation that receives the service's refresh result.
		/// </summary>
		public delegate void DelegateCallBack(TradeStationResponse response);

		/// <summary>
		/// Lets RefreshTradeStationAccountsAndPositions be started asynchronously through the
		/// delegate's BeginInvoke, with the continuation passed as its argument.
		/// </summary>
		private delegate void RefreshAccountsDelegate(DelegateCallBack callBack);

		public override ScreenType Type
		{
			get
			{
				return ScreenType.TradeStationAccountBalance;
			}
		}

		public override Size DefaultSize
		{
			get
			{
				return new Size(465, 670);
			}
		}

		/// <summary>
		/// The screen has no watchlist, so it returns null.
		/// </summary>
		public override string GetWatchlistID()
		{
			return null;
		}

		public override TickerChartLive_Properties.Trader TraderType
		{
			get
			{
				return TickerChartLive_Properties.Trader.TradeStation;
			}
		}

		/// <summary>
		/// Tells the docking host that only one window of this type may exist. It matches the
		/// static _Instance handling below.
		/// </summary>
		public override bool IsSingleInstance
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Both the feature permission and the open-screen limit for this screen type must pass.
		/// Either failing makes the property false.
		/// </summary>
		protected override bool IsScreenSpecificFeaturesAreAuthorized
		{
			get
			{
				if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingAccountBalanceScreen))
				{
					return false;
				}
				if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(Type))
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Builds the persistence key from the runtime type name, a separator from the string table
		/// and this window's GUID. The GUID keeps two saved layouts of the same type apart.
		/// </summary>
		protected override string GetPersistString()
		{
			Type type = base.GetType();
			return ((type == null) ? null : type.ToString()) + StringTable.Get(1367462090 ^ 1367469882) + base.WindowGUID;
		}

		/// <summary>
		/// Uses the user's custom title when one is set. When that text is null or empty, it falls
		/// back to the translated default title.
		/// </summary>
		public override IWindowTitleInfo GetWindowTitleInfo()
		{
			TickerChartLive.Views.Screens.TickerChartDockContent.WindowTitleInfo windowTitleInfo = new TickerChartLive.Views.Screens.TickerChartDockContent.WindowTitleInfo();
			windowTitleInfo.Title = new WindowTitleTextItem(base.CustomTitle);
			if (string.IsNullOrEmpty(windowTitleInfo.Title.Text))
			{
				windowTitleInfo.Title = new WindowTitleTextItem(GetWindowTitle());
			}
			return windowTitleInfo;
		}

		/// <summary>
		/// The second argument to ArabizingFormText is the translation index that accompanies the
		/// string-table entry.
		/// </summary>
		private string GetWindowTitle()
		{
			return TcTextTranslation.ArabizingFormText(StringTable.Get(unchecked(-1882896407 + -1672498266) ^ 739540085), 2);
		}

		/// <summary>
		/// Exposes the properties through the base clsProperties type. The setter casts, so
		/// assigning any other properties subtype throws InvalidCastException.
		/// </summary>
		public TickerChartLive_Properties.clsProperties Properties
		{
			get
			{
				return GetProperties();
			}
			set
			{
				SetProperties((TickerChartLive_Properties.TradeStationAccountBalanceProperties)value);
			}
		}

		/// <summary>
		/// Creates, docks and stores a new screen only when none is alive. In every case it ends by
		/// focusing the existing or new window, so a second open request just brings the screen
		/// forward.
		/// </summary>
		public static void Instance(DockState dockSituation)
		{
			if (_Instance == null || _Instance.IsDisposed)
			{
				// New windows start linked to the red auto-link group, although the link button is
				// hidden in the constructor.
				TradeStationAccountBalanceScreen screen = new TradeStationAccountBalanceScreen();
				screen.AutoLink = AutoLinkColor.Red;
				TCDockContent.OpenDockableWindow(screen, dockSituation);
				_Instance = screen;
			}
			_Instance.FocusSingleInstanceWindow();
		}

		/// <summary>
		/// Returns the live instance, creating one without docking it when none exists or the old
		/// one is disposed. Unlike Instance, it does not open or focus a window.
		/// </summary>
		public static TradeStationAccountBalanceScreen InternalInstance()
		{
			if (_Instance == null || _Instance.IsDisposed)
			{
				_Instance = new TradeStationAccountBalanceScreen();
			}
			return _Instance;
		}

		/// <summary>
		/// The call order matters. InitializeComponent sets the form size that InitDesigner reads
		/// through Width, the controls must exist before the toolbar and grids are configured, and
		/// the properties are loaded before FillAccounts and the Load handler use them.
		/// </summary>
		private TradeStationAccountBalanceScreen()
		{
			this.InitializeComponent();
			// Registering with the service makes this screen a buy/sell screen that the service
			// can notify. FormClosing undoes it.
			Services.Trading.TradeStation.TradeStationService.Instance.RegisterBuyAndSellScreen(this);
			InitDesigner();
			// Starts from the saved defaults, which include the last chosen account name.
			// SetProperties may later replace this object when a saved layout is restored.
			TradeStationAccountBalanceProperties = (TickerChartLive_Properties.TradeStationAccountBalanceProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(TickerChartLive_Properties.TradeStationAccountBalanceProperties));
			SetControlsDirection();
			InitFlatToolbar();
			// Hands the toolbar to the base class so the docking frame treats it as the screen's
			// auto-hide toolbar.
			base.Toolbar = AutoHideToolbar_MyAccount;
			InitGridAccount();
			InitGridBeginingOfDay();
			InitGridAccountDetails();
			base.AutoLinkButtonVisible = false;
			// Fills the account menu early so the selector exists before the first show. The Load
			// handler fills it again.
			FillAccounts();
			Load += TradeStationAccountBalanceScreen_Load;
			FormClosing += TradeStationAccountBalanceScreen_FormClosing;
		}

		/// <summary>
		/// Saves the current window state, including the chosen account, as the new defaults for
		/// the next open. It then stops receiving notifications from the service.
		/// </summary>
		private void TradeStationAccountBalanceScreen_FormClosing(object sender, FormClosingEventArgs e)
		{
			clsProperties properties = GetProperties();
			clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
			TradeStationAccountBalanceProperties.SetNeedSerializeDefaultProperties(true);
			Services.Trading.TradeStation.TradeStationService.Instance.UnRegisterBuyAndSellScreen(this);
		}

		/// <summary>
		/// Builds the controls in code and stacks them vertically. Each label is placed 15 px below
		/// the grid above it, each separator sits directly under its label, and each grid hangs
		/// under its separator at x = 25.
		/// </summary>
		public void InitDesigner()
		{
			base.BackColor = Main.CurrentTheme.Grid_BackColor;
			AutoHideToolbar_MyAccount = new CustomAutoHideToolbar();
			CustomLabel_Account = new CustomLabel();
			CustomHorizentalSeparator_Account = new CustomHorizentalSeparator();
			IGrid1 = new CustomGrid();
			CustomLabel_UpdatesAsOfLastClose = new CustomLabel();
			CustomHorizentalSeparator_BeginningOfDay = new CustomHorizentalSeparator();
			IGrid2 = new CustomGrid();
			CustomLabel_AccountDetails = new CustomLabel();
			CustomHorizentalSeparator_AccountDetails = new CustomHorizentalSeparator();
			IGrid3 = new CustomGrid();
			AccountBalanceLoadingPanel = new CustomLoadingPanel();
			MainPanel = new CustomPanel();
			((System.ComponentModel.ISupportInitialize)IGrid1).BeginInit();
			((System.ComponentModel.ISupportInitialize)IGrid2).BeginInit();
			((System.ComponentModel.ISupportInitialize)IGrid3).BeginInit();
			// Layout is suspended while the many size and location properties are set, and resumed
			// without a forced layout at the end.
			SuspendLayout();
			AutoHideToolbar_MyAccount.Dock = DockStyle.Top;
			AutoHideToolbar_MyAccount.Location = new Point(0, 0);
			((Control)AutoHideToolbar_MyAccount).Name = StringTable.Get(unchecked(-1130630810 + -867392868) ^ -1998054338);
			AutoHideToolbar_MyAccount.Padding = new Padding(5);
			AutoHideToolbar_MyAccount.Size = new Size(794, 30);
			AutoHideToolbar_MyAccount.TabIndex = 16;
			AutoHideToolbar_MyAccount.TabStop = true;
			CustomLabel_Account.BackColor = Color.Transparent;
			CustomLabel_Account.LabelForeColor = Main.CurrentTheme.LabelForeColor;
			CustomLabel_Account.Location = new Point(10, 7);
			// Width here is the form width that InitializeComponent set to 465, so labels start
			// 445 px wide. UpdateControlsLocation corrects the widths later.
			CustomLabel_Account.Size = new Size(Width - 20, 25);
			CustomLabel_Account.TextAlign = ContentAlignment.MiddleLeft;
			CustomLabel_Account.SetFont(Main.CurrentTheme.LargeBoldFont.Font);
			CustomLabel_Account.NonResizableFont = true;
			((Control)CustomLabel_Account).Text = string.Format(TcTextTranslation.ArabizingFormText(StringTable.Get(-1321574585 << 4 ^ 329610122), 0), "");
			CustomHorizentalSeparator_Account.Location = new Point(10, CustomLabel_Account.Bottom);
			CustomHorizentalSeparator_Account.Size = new Size(Width - 20, 1);
			// With the label at y = 7 and 25 px high, plus the 1 px separator, IGrid1 starts at y
			// = 33 and ends at 33 + 240 = 273.
			IGrid1.Location = new Point(25, CustomHorizentalSeparator_Account.Bottom);
			((Control)IGrid1).Name = StringTable.Get(unchecked(-(525581976)) ^ -525547262);
			IGrid1.Size = new Size(380, 8 * RowHeight);
			IGrid1.TabIndex = 1;
			// Both scrollbars are hidden because the grid height already fits every row. Overflow
			// scrolls through MainPanel instead.
			IGrid1.VScrollBar.Visibility = iGScrollBarVisibility.Hide;
			IGrid1.HScrollBar.Visibility = iGScrollBarVisibility.Hide;
			IGrid1.Header.Height = 25;
			// All three grids share the same resize, formatting and background-drawing handlers.
			// Each handler works on its sender rather than on IGrid1.
			IGrid1.Resize += IGrid1_Resize;
			IGrid1.CellDynamicFormatting += IGrid1_CellDynamicFormatting;
			IGrid1.CustomDrawCellBackground += IGrid1_CustomDrawCellBackground;
			CustomLabel_UpdatesAsOfLastClose.BackColor = Color.Transparent;
			CustomLabel_UpdatesAsOfLastClose.LabelForeColor = Main.CurrentTheme.LabelForeColor;
			// Continuing the stack, this label sits at 273 + 15 = 288, IGrid2 spans 314–464, the
			// last label sits at 479 and IGrid3 ends at 655. That fits within the 670 px
			// DefaultSize height.
			CustomLabel_UpdatesAsOfLastClose.Location = new Point(10, IGrid1.Bottom + 15);
			CustomLabel_UpdatesAsOfLastClose.Size = new Size(Width - 20, 25);
			CustomLabel_UpdatesAsOfLastClose.TextAlign = ContentAlignment.MiddleLeft;
			CustomLabel_UpdatesAsOfLastClose.SetFont(Main.CurrentTheme.LargeBoldFont.Font);
			CustomLabel_UpdatesAsOfLastClose.NonResizableFont = true;
			((Control)CustomLabel_UpdatesAsOfLastClose).Text = TcTextTranslation.ArabizingFormText(StringTable.Get(-1485152368 ^ -1485121430), 7);
			CustomHorizentalSeparator_BeginningOfDay.Location = new Point(10, CustomLabel_UpdatesAsOfLastClose.Bottom);
			CustomHorizentalSeparator_BeginningOfDay.Size = new Size(Width - 20, 1);
			IGrid2.Location = new Point(25, CustomHorizentalSeparator_BeginningOfDay.Bottom);
			((Control)IGrid2).Name = StringTable.Get(-1127559149 ^ -1111617199 ^ 24398120);
			IGrid2.Size = new Size(380, 5 * RowHeight);
			IGrid2.TabIndex = 1;
			IGrid2.VScrollBar.Visibility = iGScrollBarVisibility.Hide;
			IGrid2.HScrollBar.Visibility = iGScrollBarVisibility.Hide;
			IGrid2.Header.Height = 25;
			IGrid2.Resize += IGrid1_Resize;
			IGrid2.CellDynamicFormatting += IGrid1_CellDynamicFormatting;
			IGrid2.CustomDrawCellBackground += IGrid1_CustomDrawCellBackground;
			CustomLabel_AccountDetails.BackColor = Color.Transparent;
			CustomLabel_AccountDetails.LabelForeColor = Main.CurrentTheme.LabelForeColor;
			CustomLabel_AccountDetails.Location = new Point(10, IGrid2.Bottom + 15);
			CustomLabel_AccountDetails.Size = new Size(Width - 20, 25);
			CustomLabel_AccountDetails.TextAlign = ContentAlignment.MiddleLeft;
			CustomLabel_AccountDetails.SetFont(Main.CurrentTheme.LargeBoldFont.Font);
			CustomLabel_AccountDetails.NonResizableFont = true;
			((Control)CustomLabel_AccountDetails).Text = TcTextTranslation.ArabizingFormText(StringTable.Get(1970562279 ^ 1970594589), 16);
			CustomHorizentalSeparator_AccountDetails.Location = new Point(10, CustomLabel_AccountDetails.Bottom);
			CustomHorizentalSeparator_AccountDetails.Size = new Size(Width - 20, 1);
			IGrid3.Location = new Point(25, CustomHorizentalSeparator_AccountDetails.Bottom);
			((Control)IGrid3).Name = StringTable.Get(1138168209 >> 6 ^ 17814572);
			IGrid3.Size = new Size(380, 5 * RowHeight);
			IGrid3.TabIndex = 1;
			IGrid3.VScrollBar.Visibility = iGScrollBarVisibility.Hide;
			IGrid3.HScrollBar.Visibility = iGScrollBarVisibility.Hide;
			IGrid3.Header.Height = 25;
			IGrid3.Resize += IGrid1_Resize;
			IGrid3.CellDynamicFormatting += IGrid1_CellDynamicFormatting;
			IGrid3.CustomDrawCellBackground += IGrid1_CustomDrawCellBackground;
			// MainPanel fills the area under the toolbar and carries all the labels, separators
			// and grids.
			MainPanel.Dock = DockStyle.Fill;
			((Control)MainPanel).Name = StringTable.Get(1415024523 ^ 1414989593);
			MainPanel.TabIndex = 22;
			MainPanel.Controls.Add(CustomLabel_Account);
			MainPanel.Controls.Add(CustomHorizentalSeparator_Account);
			MainPanel.Controls.Add(IGrid1);
			MainPanel.Controls.Add(CustomLabel_UpdatesAsOfLastClose);
			MainPanel.Controls.Add(CustomHorizentalSeparator_BeginningOfDay);
			MainPanel.Controls.Add(IGrid2);
			MainPanel.Controls.Add(CustomLabel_AccountDetails);
			MainPanel.Controls.Add(CustomHorizentalSeparator_AccountDetails);
			MainPanel.Controls.Add(IGrid3);
			MainPanel.Resize += MainPanelOnResize;
			// Layout is also redone when MainPanel's vertical scrollbar appears or disappears,
			// because UpdateControlsLocation takes the scrollbar width off the content width.
			MainPanel.VerticalScroll.VisibleChanged += MainPanelOnResize;
			AccountBalanceLoadingPanel.Location = new Point(0, 0);
			AccountBalanceLoadingPanel.Dock = DockStyle.Fill;
			// The toolbar is added last. WinForms docks controls from the back of the z-order, so
			// the toolbar claims the top strip before the two Fill controls share the rest.
			Controls.Add(MainPanel);
			Controls.Add(AccountBalanceLoadingPanel);
			Controls.Add(AutoHideToolbar_MyAccount);
			((System.ComponentModel.ISupportInitialize)IGrid1).EndInit();
			((System.ComponentModel.ISupportInitialize)IGrid2).EndInit();
			((System.ComponentModel.ISupportInitialize)IGrid3).EndInit();
			ResumeLayout(performLayout: false);
		}

		private void MainPanelOnResize(object sender, EventArgs eventArgs)
		{
			UpdateControlsLocation();
		}

		/// <summary>
		/// Only right-to-left is applied for Arabic. Otherwise the inherited direction is kept.
		/// </summary>
		private void SetControlsDirection()
		{
			if (!GlobalFlags.IsArabic)
			{
				return;
			}
			RightToLeft = RightToLeft.Yes;
		}

		/// <summary>
		/// Builds three toolbar items with separators: an account selector, an account-transactions
		/// button and a refresh button. Items and separators are added in that display order.
		/// </summary>
		private void InitFlatToolbar()
		{
			if (GlobalFlags.IsArabic)
			{
				AutoHideToolbar_MyAccount.RightToLeft = RightToLeft.Yes;
			}
			// The account selector starts with empty text. FillAccountBalanceInfo or an account
			// pick sets it to the account's name.
			AutoHideToolBar_Account = new FlatAutoHideToolbarItem();
			AutoHideToolBar_Account.ItemText = "";
			AutoHideToolBar_Account.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			AutoHideToolBar_Account.ItemFont = Main.CurrentTheme.NormalFont;
			AutoHideToolBar_Account.ItemImage = Main.CurrentTheme.AutoHideToolbar_MarketWatch_Market_Image;
			if (GlobalFlags.IsArabic)
			{
				AutoHideToolBar_Account.RightToLeft = RightToLeft.Yes;
			}
			AutoHideToolbar_MyAccount.Controls.Add(AutoHideToolBar_Account);
			_AutoHideToolBar_Account_Separator = new FlatAutoHideToolbarSeprator();
			AutoHideToolbar_MyAccount.Controls.Add(_AutoHideToolBar_Account_Separator);
			AutoHideToolBar_AccountTransactions = new FlatAutoHideToolbarItem();
			AutoHideToolBar_AccountTransactions.ItemText = TcTextTranslation.ArabizingFormText(StringTable.Get(638094120 << 3 ^ 809816546), 1);
			AutoHideToolBar_AccountTransactions.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			AutoHideToolBar_AccountTransactions.ItemFont = Main.CurrentTheme.NormalFont;
			AutoHideToolBar_AccountTransactions.ItemImage = Main.CurrentTheme.TradeStation_MyPortfolio_AccountBalance;
			AutoHideToolBar_AccountTransactions.RightToLeft = (GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No);
			AutoHideToolBar_AccountTransactions.Click += accountTransactionsClicked;
			AutoHideToolbar_MyAccount.Controls.Add(AutoHideToolBar_AccountTransactions);
			_AutoHideToolBarRefresh_Seperator = new FlatAutoHideToolbarSeprator();
			AutoHideToolbar_MyAccount.Controls.Add(_AutoHideToolBarRefresh_Seperator);
			AutoHideToolBarRefresh = new FlatAutoHideToolbarItem();
			AutoHideToolBarRefresh.ItemText = TcTextTranslation.ArabizingFormText(StringTable.Get(-673881063 << 4 ^ 2102839676), 2);
			AutoHideToolBarRefresh.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			AutoHideToolBarRefresh.ItemFont = Main.CurrentTheme.NormalFont;
			AutoHideToolBarRefresh.ItemImage = Main.CurrentTheme.AlertsCenter_Refresh;
			AutoHideToolBarRefresh.Click += refreshClicked;
			AutoHideToolBarRefresh.RightToLeft = (GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No);
			AutoHideToolbar_MyAccount.Controls.Add(AutoHideToolBarRefresh);
		}

		/// <summary>
		/// Rebuilds the account drop-down from the service's current account list. The popup is
		/// hidden first so a menu that is open is not left showing items that are about to be
		/// removed. The old items are cleared so repeated calls do not add duplicates.
		/// </summary>
		private void FillAccounts()
		{
			AutoHideToolBar_Account.HidePopupMenu();
			AutoHideToolBar_Account.MenuItems.Clear();
			foreach (TradeStationAccountInfo listAccount in TradeStationService.Instance.Accounts.ListAccounts)
			{
				FlatToolbarSubItem flatToolbarSubItem = new FlatToolbarSubItem();
				flatToolbarSubItem.RightToLeft = AutoHideToolBar_Account.RightToLeft;
				flatToolbarSubItem.ItemText = TradeStationService.Instance.Accounts.GetName(listAccount.Name);
				// Tag keeps the raw account name used for lookups, while ItemText shows the value
				// GetName returns for it.
				flatToolbarSubItem.Tag = listAccount.Name;
				flatToolbarSubItem.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
				flatToolbarSubItem.TextFont = Main.CurrentTheme.NormalFont;
				flatToolbarSubItem.ItemImage = null;
				flatToolbarSubItem.Click += Account_MBI_SelectedValueChanged;
				AutoHideToolBar_Account.MenuItems.Add(flatToolbarSubItem);
			}
			// With zero or one account there is nothing to choose, so the selector and its
			// separator are hidden. With two or more, both are shown.
			if (TradeStationService.Instance.Accounts.Count < 2)
			{
				AutoHideToolBar_Account.Visible = false;
				_AutoHideToolBar_Account_Separator.Visible = false;
			}
			else
			{
				AutoHideToolBar_Account.Visible = true;
				_AutoHideToolBar_Account_Separator.Visible = true;
			}
		}

		/// <summary>
		/// Applies a pick from the account menu. The account name from the item's Tag becomes the
		/// screen's current account, so it is also persisted on close, and the grids are refilled
		/// for it.
		/// </summary>
		private void Account_MBI_SelectedValueChanged(object sender, EventArgs e)
		{
			string account_Name = ConversionUtils.ToString(((FlatToolbarSubItem)sender).Tag);
			AutoHideToolBar_Account.ItemText = ((FlatToolbarSubItem)sender).ItemText;
			TradeStationAccountBalanceProperties.AccountName = account_Name;
			FillAccountBalanceInfo();
		}

		/// <summary>
		/// Starts a background refresh instead of calling the service on the UI thread.
		/// </summary>
		private void refreshClicked(object sender, EventArgs e)
		{
			RefreshAccountsAndPositionsOnNewThread();
		}

		private void accountTransactionsClicked(object sender, EventArgs eventArgs)
		{
			ServerLogger.Instance.LogAction(ServerLogMessageType.Screen_Opened, "", "");
			// Opens the transactions dialog modally for the account currently stored in the
			// properties, which may be null or empty if none was ever chosen.
			new TradeStationAccountTransactionsDialog(TradeStationAccountBalanceProperties.AccountName).ShowDialog();
		}

		/// <summary>
		/// Recomputes widths only. Heights and vertical positions stay as InitDesigner set them.
		/// Errors are logged and swallowed, and the finally block always resumes layout.
		/// </summary>
		private void UpdateControlsLocation()
		{
			try
			{
				SuspendLayout();
				int scrollBarWidth = 0;
				if (MainPanel.VerticalScroll.Visible)
				{
					scrollBarWidth = MainPanel.VerticalScroll.Width;
				}
				// Example: with Width 465 and no scrollbar, labels and separators become 445 px
				// and grids 415 px. A 17 px scrollbar gives 428 px and 398 px.
				CustomLabel_Account.Width = Width - scrollBarWidth - 20;
				CustomLabel_UpdatesAsOfLastClose.Width = CustomLabel_Account.Width;
				CustomLabel_AccountDetails.Width = CustomLabel_Account.Width;
				CustomHorizentalSeparator_Account.Width = CustomLabel_Account.Width;
				CustomHorizentalSeparator_BeginningOfDay.Width = CustomLabel_Account.Width;
				CustomHorizentalSeparator_AccountDetails.Width = CustomLabel_Account.Width;
				// The 30 px gap matches the 25 px left offset of the grids plus a small right
				// margin inside the 10 px label margin.
				IGrid1.Width = CustomLabel_Account.Width - 30;
				IGrid2.Width = CustomLabel_Account.Width - 30;
				IGrid3.Width = CustomLabel_Account.Width - 30;
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
			finally
			{
				ResumeLayout(performLayout: false);
			}
		}

		/// <summary>
		/// Copies the current GUID, custom title, tab state and auto-link colour into the shared
		/// properties object before returning it. Callers therefore get a live snapshot of the
		/// window, with AccountName left as last set.
		/// </summary>
		private TickerChartLive_Properties.TradeStationAccountBalanceProperties GetProperties()
		{
			TradeStationAccountBalanceProperties.WindowGUID = base.WindowGUID;
			TradeStationAccountBalanceProperties.Title = base.CustomTitle;
			GetTabProperties(TradeStationAccountBalanceProperties);
			TradeStationAccountBalanceProperties.AutoLink = base.AutoLink;
			return TradeStationAccountBalanceProperties;
		}

		/// <summary>
		/// Replaces the properties object wholesale and pushes its title, tab settings and link
		/// colour onto the window. The AccountName it carries is used the next time
		/// FillAccountBalanceInfo runs.
		/// </summary>
		private void SetProperties(TickerChartLive_Properties.TradeStationAccountBalanceProperties lProperties)
		{
			TradeStationAccountBalanceProperties = lProperties;
			base.CustomTitle = TradeStationAccountBalanceProperties.Title;
			SetTabProperties(TradeStationAccountBalanceProperties);
			base.AutoLink = TradeStationAccountBalanceProperties.AutoLink;
			UpdateControlsLocation();
		}

		/// <summary>
		/// Sets up the eight-row grid of current figures. Column 0 holds translated captions and
		/// column 1 holds value cells, which start with a table string until FillAccountBalanceInfo
		/// overwrites them.
		/// </summary>
		private void InitGridAccount()
		{
			IGrid1.Header.Visible = false;
			IGrid1.RowHeader.Visible = false;
			IGrid1.BorderStyle = iGBorderStyle.Fixed3D;
			IGrid1.FollowGlobalSettings = false;
			// Each column starts 200 px wide. IGrid1_Resize later resets both widths from the grid
			// width.
			iGCol iGCol = IGrid1.AddDefaultColumn(StringTable.Get(757968624 ^ 757934040), "", 200, false, false, false);
			iGCol.CellStyle.Type = iGCellType.Text;
			iGCol.SortType = iGSortType.None;
			// Cells are not read-only but are unselectable, and SelectionMode None below also
			// blocks selection, so the grid behaves as a display-only table.
			iGCol.CellStyle.ReadOnly = iGBool.False;
			iGCol.CellStyle.Selectable = iGBool.False;
			iGCol.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
			iGCol.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Background;
			iGCol.CellStyle.TextTrimming = iGStringTrimming.None;
			iGCol iGCol2 = IGrid1.AddDefaultColumn(StringTable.Get(-825697843 >> 3 ^ -103207821), "", 200, false, false, false);
			iGCol2.CellStyle.Type = iGCellType.Text;
			iGCol2.SortType = iGSortType.None;
			iGCol2.CellStyle.ReadOnly = iGBool.False;
			iGCol2.CellStyle.Selectable = iGBool.False;
			iGCol2.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
			iGCol2.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Background;
			iGCol2.CellStyle.TextTrimming = iGStringTrimming.None;
			// All built-in grid lines are turned off. The only row separators are the dashed lines
			// drawn in IGrid1_CustomDrawCellBackground.
			IGrid1.GridLines.Vertical.Width = 0;
			IGrid1.GridLines.Horizontal.Width = 0;
			IGrid1.GridLines.HorizontalLastRow.Width = 0;
			IGrid1.GridLines.VerticalLastCol.Width = 0;
			IGrid1.ScrollBarSettings.Appearance = iGControlPaintAppearance.Platform;
			IGrid1.ScrollBarSettings.BackColor = Main.CurrentTheme.Grid_Scrollbar_BackColor;
			IGrid1.ScrollBarSettings.ForeColor = Main.CurrentTheme.Grid_scrollbar_ForeColor;
			IGrid1.ScrollBarSettings.UseXPStyles = false;
			IGrid1.SelectionMode = iGSelectionMode.None;
			IGrid1.FocusRect = false;
			// The row count must match the rows FillAccountBalanceInfo writes by index, 0 to 7
			// here. A smaller count would make those writes fail.
			IGrid1.Rows.Count = 8;
			((iGrid)IGrid1).Rows[0].Cells[StringTable.Get(-1755728575 ^ -1755759511)].Value = TcTextTranslation.ArabizingFormText(StringTable.Get(1866453575 ^ 1866421693), 1);
			((iGrid)IGrid1).Rows[0].Cells[StringTable.Get(-1361941312 ^ -1361945718)].Value = StringTable.Get(-340941255 ^ -340936935);
			// Each row gets the same fixed height, so the grid height of 8 × RowHeight shows every
			// row exactly.
			IGrid1.Rows[0].Height = RowHeight;
			((iGrid)IGrid1).Rows[0].Key = StringTable.Get(-1409005705 ^ -1408999457);
			IGrid1.Cells[0, 0].TextAlign = iGContentAlignment.MiddleLeft;
			IGrid1.Cells[0, 1].TextAlign = iGContentAlignment.MiddleRight;
			((iGrid)IGrid1).Rows[1].Cells[StringTable.Get(784771252 ^ 784736668)].Value = TcTextTranslation.ArabizingFormText(StringTable.Get(-1755728575 ^ -1755761989), 26);
			((iGrid)IGrid1).Rows[1].Cells[StringTable.Get(20027011 ^ -45226763 ^ -58964676)].Value = StringTable.Get(-1361941312 ^ -1361936928);
			IGrid1.Rows[1].Height = RowHeight;
			((iGrid)IGrid1).Rows[1].Key = StringTable.Get(1214245027 << 2 ^ 562008800);
			IGrid1.Cells[1, 0].TextAlign = iGContentAlignment.MiddleLeft;
			IGrid1.Cells[1, 1].TextAlign = iGContentAlignment.MiddleRight;
			((iGrid)IGrid1).Rows[2].Cells[StringTable.Get(-2119370360 ^ -2119405408)].Value = TcTextTranslation.ArabizingFormText(StringTable.Get(unchecked(-1173338027 + 2086338492) ^ 913035243), 6);
			((iGrid)IGrid1).Rows[2].Cells[StringTable.Get(107471329 ^ 2002015426 ^ 1899201129)].Value = StringTable.Get(2001257685 ^ 2001262069);
			IGrid1.Rows[2].Height = RowHeight;
			((iGrid)IGrid1).Rows[2].Key = StringTable.Get(473488126 ^ 473453514);
			IGrid1.Cells[2, 0].TextAlign = iGContentAlignment.MiddleLeft;
			IGrid1.Cells[2, 1].TextAlign = iGContentAlignment.MiddleRight;
			((iGrid)IGrid1).Rows[3].Cells[StringTable.Get(-850146419 ^ -850181467)].Value = TcTextTranslation.ArabizingFormText(StringTable.Get(-340941255 ^ -340975165), 8);
			((iGrid)IGrid1).Rows[3].Cells[StringTable.Get(301951573 << 5 ^ 1072528874)].Value = StringTable.Get(1826026672 ^ 1826022800);
			IGrid1.Rows[3].Height = RowHeight;
			((iGrid)IGrid1).Rows[3].Key = StringTable.Get(unchecked(1584190542 + -2041780242) ^ -457624314);
			IGrid1.Cells[3, 0].TextAlign = iGContentAlignment.MiddleLeft;
			IGrid1.Cells[3, 1].TextAlign = iGContentAlignment.MiddleRight;
			((iGrid)IGrid1).Rows[4].Cells[StringTable.Get(unchecked(-1173338027 + 2086338492) ^ 913031481)].Value = TcTextTranslation.ArabizingFormText(StringTable.Get(-1621883889 ^ 581786426 ^ -1107699505), 9);
			((iGrid)IGrid1).Rows[4].Cells[StringTable.Get(unchecked(1899725736 - -630254132) ^ -1764992362)].Value = StringTable.Get(-1290911907 ^ -1290916227);
			IGrid1.Rows[4].Height = RowHeight;
			((iGrid)IGrid1).Rows[4].Key = StringTable.Get(unchecked(1217789448 - -864873158) ^ 2082637906);
			IGrid1.Cells[4, 0].TextAlign = iGContentAlignment.MiddleLeft;
			IGrid1.Cells[4, 1].TextAlign = iGContentAlignment.MiddleRight;
			((iGrid)IGrid1).Rows[5].Cells[StringTable.Get(~1263060976 ^ -1263029977)].Value = TcTextTranslation.ArabizingFormText(StringTable.Get(unchecked(-(-169260964)) ^ 169226334), 10);
			((iGrid)IGrid1).Rows[5].Cells[StringTable.Get(592191197 ^ 592193943)].Value = StringTable.Get(-390272926 ^ -390268606);
			IGrid1.Rows[5].Height = RowHeight;
			((iGrid)IGrid1).Rows[5].Key = StringTable.Get(unchecked(1584190542 + -2041780242) ^ -457624196);
			IGrid1.Cells[5, 0].TextAlign = iGContentAlignment.MiddleLeft;
			IGrid1.Cells[5, 1].TextAlign = iGContentAlignment.MiddleRight;
			((iGrid)IGrid1).Rows[6].Cells[StringTable.Get(unchecked(-(1097170182)) ^ -1097200686)].Value = TcTextTranslation.ArabizingFormText(StringTable.Get(849007752 ^ 848974706), 11);
			((iGrid)IGrid1).Rows[6].Cells[StringTable.Get(1714229692 ^ 1714235126)].Value = StringTable.Get(-1603629743 >> 3 ^ -200458102);
			IGrid1.Rows[6].Height = RowHeight;
			((iGrid)IGrid1).Rows[6].Key = StringTable.Get(~-688718323 ^ 688752820);
			IGrid1.Cells[6, 0].TextAlign = iGContentAlignment.MiddleLeft;
			IGrid1.Cells[6, 1].TextAlign = iGContentAlignment.MiddleRight;
			((iGrid)IGrid1).Rows[7].Cells[StringTable.Get(2102383723 ^ 2102353219)].Value = TcTextTranslation.ArabizingFormText(StringTable.Get(-92476199 ^ -92509405), 13);
			((iGrid)IGrid1).Rows[7].Cells[StringTable.Get(-825697843 >> 3 ^ -103207821)].Value = StringTable.Get(603723631 << 2 ^ -1880077156);
			IGrid1.Rows[7].Height = RowHeight;
			((iGrid)IGrid1).Rows[7].Key = StringTable.Get(-1409005705 ^ -1408971205);
			IGrid1.Cells[7, 0].TextAlign = iGContentAlignment.MiddleLeft;
			IGrid1.Cells[7, 1].TextAlign = iGContentAlignment.MiddleRight;
		}

		/// <summary>
		/// Builds the five-row beginning-of-day grid the same way as the first grid.
		/// FillAccountBalanceInfo writes its rows 0–4 by index.
		/// </summary>
		private void InitGridBeginingOfDay()
		{
			IGrid2.Header.Visible = false;
			IGrid2.RowHeader.Visible = false;
			IGrid2.BorderStyle = iGBorderStyle.Fixed3D;
			IGrid2.FollowGlobalSettings = false;
			iGCol iGCol = IGrid2.AddDefaultColumn(StringTable.Get(592191197 ^ 592222197), "", 200, false, false, false);
			iGCol.CellStyle.Type = iGCellType.Text;
			iGCol.SortType = iGSortType.None;
			iGCol.CellStyle.ReadOnly = iGBool.False;
			iGCol.CellStyle.Selectable = iGBool.False;
			iGCol.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
			iGCol.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Background;
			iGCol.CellStyle.TextTrimming = iGStringTrimming.None;
			iGCol iGCol2 = IGrid2.AddDefaultColumn(StringTable.Get(1866453575 ^ 1866458381), "", 200, false, false, false);
			iGCol2.CellStyle.Type = iGCellType.Text;
			iGCol2.SortType = iGSortType.None;
			iGCol2.CellStyle.ReadOnly = iGBool.False;
			iGCol2.CellStyle.Selectable = iGBool.False;
			iGCol2.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
			iGCol2.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Background;
			iGCol2.CellStyle.TextTrimming = iGStringTrimming.None;
			IGrid2.GridLines.Vertical.Width = 0;
			IGrid2.GridLines.Horizontal.Width = 0;
			IGrid2.GridLines.HorizontalLastRow.Width = 0;
			IGrid2.GridLines.VerticalLastCol.Width = 0;
			IGrid2.ScrollBarSettings.Appearance = iGControlPaintAppearance.Platform;
			IGrid2.ScrollBarSettings.BackColor = Main.CurrentTheme.Grid_Scrollbar_BackColor;
			IGrid2.ScrollBarSettings.ForeColor = Main.CurrentTheme.Grid_scrollbar_ForeColor;
			IGrid2.ScrollBarSettings.UseXPStyles = false;
			IGrid2.SelectionMode = iGSelectionMode.None;
			IGrid2.FocusRect = false;
			IGrid2.Rows.Count = 5;
			((iGrid)IGrid2).Rows[0].Cells[StringTable.Get(-1732173153 << 3 ^ -972448304)].Value = TcTextTranslation.ArabizingFormText(StringTable.Get(1826026672 ^ 1825993546), 9);
			((iGrid)IGrid2).Rows[0].Cells[StringTable.Get(-1621883889 ^ 581786426 ^ -1107728257)].Value = StringTable.Get(368756450 >> 3 ^ 46090748);
			IGrid2.Rows[0].Height = RowHeight;
			((iGrid)IGrid2).Rows[0].Key = StringTable.Get(-1361941312 ^ -1361939352);
			IGrid2.Cells[0, 0].TextAlign = iGContentAlignment.MiddleLeft;
			IGrid2.Cells[0, 1].TextAlign = iGContentAlignment.MiddleRight;
			((iGrid)IGrid2).Rows[1].Cells[StringTable.Get(unchecked(-1130630810 + -867392868) ^ -1998054102)].Value = TcTextTranslation.ArabizingFormText(StringTable.Get(unchecked(-1882896407 + -1672498266) ^ 739540085), 26);
			((iGrid)IGrid2).Rows[1].Cells[StringTable.Get(~92743403 ^ -92737954)].Value = StringTable.Get(-480441820 ^ -480437500);
			IGrid2.Rows[1].Height = RowHeight;
			((iGrid)IGrid2).Rows[1].Key = StringTable.Get(unchecked(1799940252 - 291367419) ^ 1508560589);
			IGrid2.Cells[1, 0].TextAlign = iGContentAlignment.MiddleLeft;
			IGrid2.Cells[1, 1].TextAlign = iGContentAlignment.MiddleRight;
			((iGrid)IGrid2).Rows[2].Cells[StringTable.Get(unchecked(-2113494886 + 1348156814) ^ -765372672)].Value = TcTextTranslation.ArabizingFormText(StringTable.Get(1065419940 << 5 ^ -266333318), 11);
			((iGrid)IGrid2).Rows[2].Cells[StringTable.Get(1078490029 << 6 ^ 303881226)].Value = StringTable.Get(unchecked(-(525581976)) ^ -525578168);
			IGrid2.Rows[2].Height = RowHeight;
			((iGrid)IGrid2).Rows[2].Key = StringTable.Get(unchecked(-(473256990)) ^ -473292074);
			IGrid2.Cells[2, 0].TextAlign = iGContentAlignment.MiddleLeft;
			IGrid2.Cells[2, 1].TextAlign = iGContentAlignment.MiddleRight;
			((iGrid)IGrid2).Rows[3].Cells[StringTable.Get(368756450 >> 3 ^ 46125556)].Value = TcTextTranslation.ArabizingFormText(StringTable.Get(unchecked(-(-72006433)) ^ 71974107), 13);
			((iGrid)IGrid2).Rows[3].Cells[StringTable.Get(2086189940 ^ 2086177854)].Value = StringTable.Get(unchecked(-(-1494326397)) ^ 1494322525);
			IGrid2.Rows[3].Height = RowHeight;
			((iGrid)IGrid2).Rows[3].Key = StringTable.Get(-2119370360 ^ -2119405390);
			IGrid2.Cells[3, 0].TextAlign = iGContentAlignment.MiddleLeft;
			IGrid2.Cells[3, 1].TextAlign = iGContentAlignment.MiddleRight;
			((iGrid)IGrid2).Rows[4].Cells[StringTable.Get(-1409005705 ^ -1408971169)].Value = TcTextTranslation.ArabizingFormText(StringTable.Get(-1755728575 ^ -1755761989), 15);
			((iGrid)IGrid2).Rows[4].Cells[StringTable.Get(1334791235 ^ 1334803209)].Value = StringTable.Get(-100347620 << 5 ^ 1083847328);
			IGrid2.Rows[4].Height = RowHeight;
			((iGrid)IGrid2).Rows[4].Key = StringTable.Get(unchecked(2055481476 - 60918629) ^ 1994587523);
			IGrid2.Cells[4, 0].TextAlign = iGContentAlignment.MiddleLeft;
			IGrid2.Cells[4, 1].TextAlign = iGContentAlignment.MiddleRight;
		}

		/// <summary>
		/// Builds the five-row details grid. Rows 0 and 1 receive translated type and status text
		/// and row 2 a formatted number, while rows 3 and 4 each show one of two translated strings
		/// chosen by a flag.
		/// </summary>
		private void InitGridAccountDetails()
		{
			IGrid3.Header.Visible = false;
			IGrid3.RowHeader.Visible = false;
			IGrid3.BorderStyle = iGBorderStyle.Fixed3D;
			IGrid3.FollowGlobalSettings = false;
			iGCol iGCol = IGrid3.AddDefaultColumn(StringTable.Get(unchecked(1799940252 - 291367419) ^ 1508538249), "", 200, false, false, false);
			iGCol.CellStyle.Type = iGCellType.Text;
			iGCol.SortType = iGSortType.None;
			iGCol.CellStyle.ReadOnly = iGBool.False;
			iGCol.CellStyle.Selectable = iGBool.False;
			iGCol.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
			iGCol.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Background;
			iGCol.CellStyle.TextTrimming = iGStringTrimming.None;
			iGCol iGCol2 = IGrid3.AddDefaultColumn(StringTable.Get(unchecked(1099869542 + 1906971231) ^ -1288140657), "", 200, false, false, false);
			iGCol2.CellStyle.Type = iGCellType.Text;
			iGCol2.SortType = iGSortType.None;
			iGCol2.CellStyle.ReadOnly = iGBool.False;
			iGCol2.CellStyle.Selectable = iGBool.False;
			iGCol2.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
			iGCol2.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Background;
			iGCol2.CellStyle.TextTrimming = iGStringTrimming.None;
			IGrid3.GridLines.Vertical.Width = 0;
			IGrid3.GridLines.Horizontal.Width = 0;
			IGrid3.GridLines.HorizontalLastRow.Width = 0;
			IGrid3.GridLines.VerticalLastCol.Width = 0;
			IGrid3.ScrollBarSettings.Appearance = iGControlPaintAppearance.Platform;
			IGrid3.ScrollBarSettings.BackColor = Main.CurrentTheme.Grid_Scrollbar_BackColor;
			IGrid3.ScrollBarSettings.ForeColor = Main.CurrentTheme.Grid_scrollbar_ForeColor;
			IGrid3.ScrollBarSettings.UseXPStyles = false;
			IGrid3.SelectionMode = iGSelectionMode.None;
			IGrid3.FocusRect = false;
			IGrid3.Rows.Count = 5;
			((iGrid)IGrid3).Rows[0].Cells[StringTable.Get(1714443969 ^ -1988125224 ^ -280018383)].Value = TcTextTranslation.ArabizingFormText(StringTable.Get(unchecked(-1130630810 + -867392868) ^ -1998056456), 14);
			((iGrid)IGrid3).Rows[0].Cells[StringTable.Get(1216118423 >> 6 ^ 18990768)].Value = StringTable.Get(unchecked(-(-1574807925)) ^ 1574811733);
			IGrid3.Rows[0].Height = RowHeight;
			((iGrid)IGrid3).Rows[0].Key = StringTable.Get(1216118423 >> 6 ^ 18999634);
			IGrid3.Cells[0, 0].TextAlign = iGContentAlignment.MiddleLeft;
			IGrid3.Cells[0, 1].TextAlign = iGContentAlignment.MiddleRight;
			((iGrid)IGrid3).Rows[1].Cells[StringTable.Get(-1639008251 << 6 ^ -1817278360)].Value = TcTextTranslation.ArabizingFormText(StringTable.Get(1078490029 << 6 ^ 303852730), 17);
			((iGrid)IGrid3).Rows[1].Cells[StringTable.Get(766298353 ^ 766312379)].Value = StringTable.Get(1138168209 >> 6 ^ 17780070);
			IGrid3.Rows[1].Height = RowHeight;
			((iGrid)IGrid3).Rows[1].Key = StringTable.Get(unchecked(1903431640 + 1395131897) ^ -996399683);
			IGrid3.Cells[1, 0].TextAlign = iGContentAlignment.MiddleLeft;
			IGrid3.Cells[1, 1].TextAlign = iGContentAlignment.MiddleRight;
			((iGrid)IGrid3).Rows[2].Cells[StringTable.Get(2107136034 ^ 2107166986)].Value = TcTextTranslation.ArabizingFormText(StringTable.Get(-685306186 ^ -2068419792 ^ 1402069628), 18);
			((iGrid)IGrid3).Rows[2].Cells[StringTable.Get(351238485 ^ 351227423)].Value = StringTable.Get(368756450 >> 3 ^ 46090748);
			IGrid3.Rows[2].Height = RowHeight;
			((iGrid)IGrid3).Rows[2].Key = StringTable.Get(unchecked(-2113494886 + 1348156814) ^ -765372644);
			IGrid3.Cells[2, 0].TextAlign = iGContentAlignment.MiddleLeft;
			IGrid3.Cells[2, 1].TextAlign = iGContentAlignment.MiddleRight;
			((iGrid)IGrid3).Rows[3].Cells[StringTable.Get(2107136034 ^ 2107166986)].Value = TcTextTranslation.ArabizingFormText(StringTable.Get(~1263060976 ^ -1263026187), 19);
			((iGrid)IGrid3).Rows[3].Cells[StringTable.Get(1515596595 ^ 129796115 ^ 1575654506)].Value = StringTable.Get(~92743403 ^ -92747724);
			IGrid3.Rows[3].Height = RowHeight;
			((iGrid)IGrid3).Rows[3].Key = StringTable.Get(unchecked(470801473 + 1990329690) ^ -1833867103);
			IGrid3.Cells[3, 0].TextAlign = iGContentAlignment.MiddleLeft;
			IGrid3.Cells[3, 1].TextAlign = iGContentAlignment.MiddleRight;
			((iGrid)IGrid3).Rows[4].Cells[StringTable.Get(-1522168350 ^ -1522203446)].Value = TcTextTranslation.ArabizingFormText(StringTable.Get(-1549677808 ^ -1549710102), 20);
			((iGrid)IGrid3).Rows[4].Cells[StringTable.Get(1216118423 >> 6 ^ 18990768)].Value = StringTable.Get(50855004 ^ 50851196);
			IGrid3.Rows[4].Height = RowHeight;
			((iGrid)IGrid3).Rows[4].Key = StringTable.Get(-1290911907 ^ -1290903615);
			IGrid3.Cells[4, 0].TextAlign = iGContentAlignment.MiddleLeft;
			IGrid3.Cells[4, 1].TextAlign = iGContentAlignment.MiddleRight;
		}

		/// <summary>
		/// Applies the numeric font from clsFontController to column 1, the value column, and
		/// leaves the caption column as it is. Exceptions are logged so painting continues.
		/// </summary>
		private void IGrid1_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
		{
			try
			{
				iGCell cell = ((CustomGrid)sender).Cells[e.RowIndex, e.ColIndex];
				if (e.ColIndex == 1)
				{
					e.Font = clsFontController.Instance().NumberFont(e.Font);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Draws a dashed separator along the bottom pixel row of each cell, except in the grid's
		/// last row, so no line appears under the final entry.
		/// </summary>
		private void IGrid1_CustomDrawCellBackground(object sender, iGCustomDrawCellEventArgs e)
		{
			try
			{
				if (e.RowIndex < ((CustomGrid)sender).Rows.Count - 1)
				{
					using (Pen pen = new Pen(Main.CurrentTheme.Headline_ForeColor))
					{
						// The pattern is 3 px drawn, then 3 px gap, repeated.
						float[] dashPattern = new float[4]
						{
							3f,
							3f,
							3f,
							3f
						};
						pen.DashPattern = dashPattern;
						// Example: a cell with bounds Y = 30 and Height = 30 gets its line at y =
						// 59, the last pixel inside the cell, spanning from X to Right.
						e.Graphics.DrawLine(pen, new Point(e.Bounds.X, e.Bounds.Y + e.Bounds.Height - 1), new Point(e.Bounds.Right, e.Bounds.Y + e.Bounds.Height - 1));
					}
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Splits the grid width between the two columns. The caption column is fixed and the value
		/// column takes the rest.
		/// </summary>
		private void IGrid1_Resize(object sender, EventArgs eventArgs)
		{
			CustomGrid customGrid = (CustomGrid)sender;
			// Resizes raised during InitDesigner happen before any columns exist, so they return
			// here.
			if (customGrid.Cols.Count < 1)
			{
				return;
			}
			int width = customGrid.Width;
			// The properties check also skips resizes that occur before the constructor assigns
			// the properties object.
			if (TradeStationAccountBalanceProperties != null && customGrid.Cols.Count == 2)
			{
				// Example: a 415 px grid gives 200 + 215 in English. In Arabic it gives 140 + 275.
				int firstColumnWidth = (GlobalFlags.IsArabic ? 140 : 200);
				customGrid.Cols[StringTable.Get(592191197 ^ 592222197)].Width = firstColumnWidth;
				customGrid.Cols[StringTable.Get(unchecked(1736209910 + 1990835607) ^ -567933753)].Width = width - firstColumnWidth;
			}
		}

		/// <summary>
		/// Runs when the form first loads. It refreshes the account menu, shows the saved or
		/// validated account's figures, and fits the widths to the actual window size.
		/// </summary>
		private void TradeStationAccountBalanceScreen_Load(object sender, EventArgs eventArgs)
		{
			FillAccounts();
			FillAccountBalanceInfo();
			UpdateControlsLocation();
		}

		/// <summary>
		/// The loading image is shown before the background call starts. Refresh_CallBack hides it,
		/// or the catch block does if the call cannot be started.
		/// </summary>
		private void RefreshAccountsAndPositionsOnNewThread()
		{
			try
			{
				AccountBalanceLoadingPanel.ShowLoadingImage();
				// BeginInvoke on the delegate runs the refresh on a thread-pool thread and passes
				// Refresh_CallBack as the continuation.
				new RefreshAccountsDelegate(RefreshTradeStationAccountsAndPositions).BeginInvoke(new DelegateCallBack(Refresh_CallBack), null, null);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
				AccountBalanceLoadingPanel.HideLoadingImage();
			}
		}

		/// <summary>
		/// Runs off the UI thread. It asks the service to refresh the accounts, passing true, and
		/// then posts the response to the main form's thread, because Refresh_CallBack touches
		/// controls.
		/// </summary>
		private void RefreshTradeStationAccountsAndPositions(DelegateCallBack callBack)
		{
			TradeStationResponse tradeStationResponse = TradeStationService.Instance.RefreshAccounts(true);
			TcAppSharedMethods.MainForm.BeginInvoke(callBack, tradeStationResponse);
		}

		/// <summary>
		/// Runs on the UI thread. A failed response shows the service's error message, but the menu
		/// and grids are still refilled from whatever data the service now holds. The finally block
		/// hides the loading image even if filling throws.
		/// </summary>
		private void Refresh_CallBack(TradeStationResponse response)
		{
			try
			{
				if (!response.IsSuccess)
				{
					TradeStationService.Instance.ShowErrorMessage(this, response);
				}
				FillAccounts();
				FillAccountBalanceInfo();
			}
			finally
			{
				AccountBalanceLoadingPanel.HideLoadingImage();
			}
		}

		/// <summary>
		/// Refreshes every value cell of the three grids for the current account. Row indexes here
		/// must match the row order fixed in the three InitGrid methods.
		/// </summary>
		private void FillAccountBalanceInfo()
		{
			// Passes the stored name through the service's InValidateAccountName and saves the
			// result back. If the result is null or empty, nothing is filled and the grids keep
			// their previous values.
			TradeStationAccountBalanceProperties.AccountName = TradeStationService.Instance.InValidateAccountName(TradeStationAccountBalanceProperties.AccountName);
			if (string.IsNullOrEmpty(TradeStationAccountBalanceProperties.AccountName))
			{
				return;
			}
			// A lookup that finds no balance information also leaves the grids unchanged.
			TradeStationAccountBalanceInfo accountBalanceInfo = TradeStationService.Instance.Accounts.GetAccountBalanceInfo(TradeStationAccountBalanceProperties.AccountName);
			if (accountBalanceInfo == null)
			{
				return;
			}
			AutoHideToolBar_Account.ItemText = accountBalanceInfo.Name;
			// The total-cost figure comes from a separate service call rather than from the
			// balance object, and it fills IGrid1 row 5.
			double accountTotalCost = TradeStationService.Instance.Accounts.GetAccountTotalCost(TradeStationAccountBalanceProperties.AccountName);
			// Every monetary value is formatted according to the general index symbol of the
			// trader's authorized market. Each value therefore follows that market's number
			// format.
			string marketGeneralIndexSymbol = MarketsInfoService.Instance.GetMarketGeneralIndexSymbol(BrokersController.TraderAuthorizedMarketAbrv);
			((Control)CustomLabel_Account).Text = string.Format(TcTextTranslation.ArabizingFormText(StringTable.Get(2102383723 ^ 2102350737), 0), accountBalanceInfo.Name);
			((iGrid)IGrid1).Rows[0].Cells[StringTable.Get(-1621883889 ^ 581786426 ^ -1107728257)].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketGeneralIndexSymbol, accountBalanceInfo.UnclearedDeposit, StringTable.Get(unchecked(1694578987 + 645036538) ^ -1955384927));
			((iGrid)IGrid1).Rows[1].Cells[StringTable.Get(834744009 ^ 834738563)].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketGeneralIndexSymbol, accountBalanceInfo.RealTimeAccountBalance, StringTable.Get(unchecked(-(1536875249)) ^ -1536841845));
			((iGrid)IGrid1).Rows[2].Cells[StringTable.Get(unchecked(-(-1494326397)) ^ 1494330167)].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketGeneralIndexSymbol, accountBalanceInfo.RealTimeRealizedProfitLoss, StringTable.Get(769030715 ^ 769063103));
			((iGrid)IGrid1).Rows[3].Cells[StringTable.Get(-1395676576 >> 1 ^ -697834886)].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketGeneralIndexSymbol, accountBalanceInfo.RealTimeUnrealizedProfitLoss, StringTable.Get(107471329 ^ 2002015426 ^ 1899181991));
			((iGrid)IGrid1).Rows[4].Cells[StringTable.Get(-370388556 ^ -370383106)].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketGeneralIndexSymbol, accountBalanceInfo.RealTimeEquity, StringTable.Get(-480441820 ^ -480409440));
			((iGrid)IGrid1).Rows[5].Cells[StringTable.Get(-1755728575 ^ -1755741685)].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketGeneralIndexSymbol, accountTotalCost, StringTable.Get(896650702 ^ 896618314));
			((iGrid)IGrid1).Rows[6].Cells[StringTable.Get(-1391946383 ^ -1391943109)].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketGeneralIndexSymbol, accountBalanceInfo.RealTimeOvernightBuyingPower, StringTable.Get(-384280483 ^ -384247079));
			((iGrid)IGrid1).Rows[7].Cells[StringTable.Get(1958162270 >> 1 ^ 979083493)].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketGeneralIndexSymbol, accountBalanceInfo.RealTimeDayTradingMarginableEquitiesBuyingPower, StringTable.Get(-1391946383 ^ -1391978507));
			((iGrid)IGrid2).Rows[0].Cells[StringTable.Get(791952941 ^ 791939431)].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketGeneralIndexSymbol, accountBalanceInfo.BODEquity, StringTable.Get(592191197 ^ 592223321));
			((iGrid)IGrid2).Rows[1].Cells[StringTable.Get(unchecked(-(-326180897)) ^ 326178667)].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketGeneralIndexSymbol, accountBalanceInfo.BODAccountBalance, StringTable.Get(301951573 << 5 ^ 1072547876));
			((iGrid)IGrid2).Rows[2].Cells[StringTable.Get(unchecked(-(-72006433)) ^ 71994475)].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketGeneralIndexSymbol, accountBalanceInfo.BODOvernightBuyingPower, StringTable.Get(-480494090 ^ -480460942));
			((iGrid)IGrid2).Rows[3].Cells[StringTable.Get(-1290911907 ^ -1290926057)].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketGeneralIndexSymbol, accountBalanceInfo.BODDayTradingMarginableEquitiesBuyingPower, StringTable.Get(unchecked(-1978999510 + 1210888160) ^ -768143474));
			((iGrid)IGrid2).Rows[4].Cells[StringTable.Get(unchecked(1481031353 + -2120149399) ^ -639114648)].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketGeneralIndexSymbol, accountBalanceInfo.UnsettledFund, StringTable.Get(unchecked(1099869542 + 1906971231) ^ -1288159935));
			((iGrid)IGrid3).Rows[0].Cells[StringTable.Get(80464608 ^ 80477610)].Value = TradeStationService.TranslateAccountType(accountBalanceInfo.Type);
			((iGrid)IGrid3).Rows[1].Cells[StringTable.Get(unchecked(-555537758 - -344161635) ^ -211378353)].Value = TradeStationService.TranslateAccountStatus(accountBalanceInfo.Status);
			((iGrid)IGrid3).Rows[2].Cells[StringTable.Get(unchecked(-1882896407 + -1672498266) ^ 739560645)].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(marketGeneralIndexSymbol, accountBalanceInfo.DayTrades, StringTable.Get(-1395676576 >> 1 ^ -697834534));
			((iGrid)IGrid3).Rows[3].Cells[StringTable.Get(-1732173153 << 3 ^ -972479566)].Value = (accountBalanceInfo.PatternDayTrader ? TcTextTranslation.ArabizingFormText(StringTable.Get(-1658829411 ^ -1658797465), 24) : TcTextTranslation.ArabizingFormText(StringTable.Get(-176059267 << 3 ^ -1408441326), 25));
			((iGrid)IGrid3).Rows[4].Cells[StringTable.Get(-572737316 << 4 ^ -573850998)].Value = ((!accountBalanceInfo.CanDayTrade) ? TcTextTranslation.ArabizingFormText(StringTable.Get(-685306186 ^ -2068419792 ^ 1402069628), 25) : TcTextTranslation.ArabizingFormText(StringTable.Get(unchecked(1584190542 + -2041780242) ^ -457622586), 24));
		}

		/// <summary>
		/// Printing, auto-linking and reset are interface members with nothing to do on this
		/// screen, so they are left empty.
		/// </summary>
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

		/// <summary>
		/// The screen has no symbol of its own, so it returns null.
		/// </summary>
		public string GetActiveSymbol()
		{
			return null;
		}

		/// <summary>
		/// Notification from the service interface. It rebuilds the account menu and refills the
		/// figures on the calling thread.
		/// </summary>
		public void AccountsRefreshed()
		{
			FillAccounts();
			FillAccountBalanceInfo();
		}

		public void AvailableExchangesChanged()
		{
		}

		public void CloseScreen()
		{
		}

		public void ConfirmationOrderStateChanged()
		{
		}

		public void PropertiesChanged(TickerChartLive_Properties.TradeStationBuySellProperties updatedProperties)
		{
		}

		/// <summary>
		/// Disposes the designer container when disposing, then defers to the base for the controls
		/// themselves.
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
		/// Creates the component container and sets the initial form size of 465 × 620.
		/// InitDesigner reads this size through Width when it sizes the labels, so it must run
		/// first.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			base.AutoScaleMode = AutoScaleMode.Font;
			Text = StringTable.Get(1190242219 ^ 1190207569);
			base.Size = new Size(465, 620);
		}
	}
}
