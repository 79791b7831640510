/*
 * Shows one market's live summary as a toolbar strip: status and time, close with change and
 * change percent, volume, value, trades, gainer, unchanged and loser counts, and liquidity.
 * Setting Properties rebuilds every item after the first, the market item, and then Reset resolves
 * the market, clears the shown values and asks MarketSummaryTopicService for a snapshot. Streamed
 * updates come back through MarketSummaryUpdated, which ignores any message for another market.
 * Clicks on items open dockable screens for the same market, all sharing a one-second guard on one
 * timestamp. A context menu lists every market so its summary toolbar can be shown or hidden
 * through MDI.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using FenvoVo.Menu;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using FenvoVo.Menu.Toolbar;
using FenvoVo.MovableToolbar;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.Market;
using Common.ServerLogger;
using TickerChartDocking.Docking;
using TickerChartLive_Properties;
using TickerChartLive.Services.MarketSummary;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Views.Controls.FlatToolBarItems;
using TickerChartLive.Views.Controls.FlatToolbarItems;
using TickerChartLive.Views.Dialogs.ApplicationSettings;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.Screens.DetailedQuote;
using TickerChartLive.Views.Screens.IndexAnalysis;
using TickerChartLive.Views.Screens.MarketPreOpen;
using TickerChartLive.Views.Screens.MarketTrades;
using TickerChartLive.Views.Screens.TickerChartMDI;
using TickerChartLive.Views.Screens.MarketWatch;

namespace TickerChartLive.Views.Controls.MarketSummary
{
	public class MarketSummaryControl : CustomToolbar, IMarketSummarySubscriber, IContextMenuInfo
	{

		#region Fields

		/// <summary>
		/// Market key that filters incoming messages and picks the screens opened on click; setting
		/// it does not rebuild, so tooltip and click wiring chosen from it in ReBuildToolbarItems
		/// reflect the value it held when Properties was last set.
		/// </summary>
		private string _MarketAbrv;
		private ApplicationMarketSummariesProperties _Properties;
		private MarketSummaryMarketFlatToolBarItem _MarketSummaryItem_Market;
		/// <summary>
		/// Complex item holding the status label and date/time pair; its Click opens either a chart
		/// or the pre-open screen, depending on the label text.
		/// </summary>
		private FlatToolbarComplexItem _MarketSummaryItem_Status;
		/// <summary>
		/// Public so other code can reach the liquidity widget; it is created with this control as
		/// its owner and replaced on every rebuild.
		/// </summary>
		public LiquidityFlatToolbarItemControl _MarketSummaryItem_Liquidity;
		private FlatToolbarComplexItem _MarketSummaryItem_Volume;
		private FlatToolbarItem _MarketSummaryItem_Volume_Header;
		private FlatToolbarItem _MarketSummaryItem_Volume_Value;
		private FlatToolbarComplexItem _MarketSummaryItem_Value;
		private FlatToolbarItem _MarketSummaryItem_Value_Header;
		private FlatToolbarItem _MarketSummaryItem_Value_UpValue;
		private FlatToolbarComplexItem _MarketSummaryItem_Trades;
		private FlatToolbarItem _MarketSummaryItem_Trades_Header;
		private FlatToolbarItem _MarketSummaryItem_Trades_Value;
		private FlatToolbarComplexItem _MarketSummaryItem_Status_UpDown;
		private FlatToolbarComplexItem _MarketSummaryItem_CompanyStatus;
		private FlatToolbarItem _ItemCompanies_Gainers_Header;
		public FlatToolbarItem _ItemCompanies_Gainers_Value;
		public FlatToolbarItem _ItemCompanies_Losers_Value;
		public FlatToolbarItem _ItemCompanies_NoChange_Value;
		/// <summary>
		/// Despite its name this item carries the market status label, first "Date/Time:", then
		/// "Undefined" after a reset and the translated status text after each update.
		/// </summary>
		private FlatToolbarItem _MarketSummaryItem_Status_Header;
		private FlatToolbarItem _MarketSummaryItem_MarketWatch;
		private FlatToolbarItem _MarketSummaryItem_Chart;
		private FlatToolbarItem _MarketSummaryItem_Date_Time;
		/// <summary>
		/// Single timestamp shared by every click handler, so a click on any item is ignored within
		/// 1000 ms of the last accepted one; for example, opening the chart and then clicking
		/// Volume 0.6 s later does nothing.
		/// </summary>
		private System.DateTime _LastActivationTime;
		private FlatToolbarItem _MarketSummaryItem_Change_Close_Value;
		private FlatToolbarItem _MarketSummaryItem_Change_ChangePercent_Change_UpDown;
		private FlatToolbarItem _MarketSummaryItem_Change_ChangePercent_Change_Value;
		private FlatToolbarItem _MarketSummaryItem_Change_ChangePercent_ChangePercent_Value;
		/// <summary>
		/// Built once in BuildContextMenu and set as this control's ContextMenuStrip; the market
		/// submenu below it is refilled on every opening.
		/// </summary>
		private InternalFlatContextMenu _MarketSummaryContextMenu;
		private FlatContextMenuSubItem _MarketSummaryContextMenu_Toolbar;

		#endregion

		#region DeclareAndInitialize
		/// <summary>
		/// Designer container released in Dispose; InitializeComponent only creates it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The finally block makes base.Dispose run even if disposing the container throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Plain field wrapper with no side effects; callers that need the new market shown must
		/// call Reset, and must set Properties again for market-dependent tooltips and click
		/// handlers to change.
		/// </summary>
		public string MarketAbrv
		{
			get { return _MarketAbrv; }
			set { _MarketAbrv = value; }
		}

		/// <summary>
		/// Assigning rebuilds all toolbar items from the new flags and then reloads values, so this
		/// setter is the way to apply new display settings; Reset needs the item fields
		/// ReBuildToolbarItems creates.
		/// </summary>
		public ApplicationMarketSummariesProperties Properties
		{
			get { return _Properties; }
			set
			{
				_Properties = value;
				ReBuildToolbarItems();
				this.Reset();
			}
		}
		#endregion

		#region Constructor
		/// <summary>
		/// The market item is added before Properties is assigned so that it sits at index 0, the
		/// one slot ReBuildToolbarItems keeps.
		/// </summary>
		public MarketSummaryControl()
		{
			#region Initialize Obj
			_MarketSummaryItem_Volume = new FlatToolbarComplexItem();
			_MarketSummaryItem_Volume_Header = new FlatToolbarItem();
			_MarketSummaryItem_Volume_Value = new FlatToolbarItem();
			_MarketSummaryItem_Value = new FlatToolbarComplexItem();
			_MarketSummaryItem_Value_Header = new FlatToolbarItem();
			_MarketSummaryItem_Value_UpValue = new FlatToolbarItem();
			_MarketSummaryItem_Trades = new FlatToolbarComplexItem();
			_MarketSummaryItem_Trades_Header = new FlatToolbarItem();
			_MarketSummaryItem_Trades_Value = new FlatToolbarItem();
			// Seeding the timestamp with the construction time means clicks in the first second
			// after creation are also ignored.
			_LastActivationTime = System.DateTime.Now;
			#endregion
			InitializeComponent();

			this.Overflow_R_Icon = ObtaRia.Main.CurrentTheme.Toolbar_Overflow_Right_Image;
			this.Overflow_L_Icon = ObtaRia.Main.CurrentTheme.Toolbar_Overflow_Left_Image;
			this.BackColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_BackColor;

			_MarketSummaryItem_Market = new MarketSummaryMarketFlatToolBarItem();
			_MarketSummaryItem_Market.ItemText = string.Empty;
			_MarketSummaryItem_Market.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_ForeColor;
			_MarketSummaryItem_Market.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
			this.MenuItems.Add(_MarketSummaryItem_Market);

			// At this point MarketAbrv is still null, so the rebuild wires the non-CASE tooltip
			// and index analysis click, and Reset may pick a default market.
			this.Properties = new ApplicationMarketSummariesProperties();

			// Registers for streamed summaries; the Disposed handler attached below unregisters,
			// so the two calls stay paired for the control's lifetime.
			MarketSummaryTopicService.Instance.RegisterSubscriber(this);

			this.BuildContextMenu();
			this.Disposed += MarketSummaryControl_Disposed;
		}

		#endregion

		#region Methods

		#region Private
		/// <summary>
		/// Removes every item but the first, then creates fresh item objects and adds only those
		/// whose Properties flag is set; hidden items are still created and filled, so the fields
		/// are never null after the first call. Separators are placed between three groups only
		/// when both sides have something shown.
		/// </summary>
		private void ReBuildToolbarItems()
		{
			List<ToolStripItem> itemsToRemove = new List<ToolStripItem>();
			// Items are collected first and removed afterwards so the collection is not changed
			// while its indices are being read.
			for (int i = 0; i < this.MenuItems.Count; i++)
			{
				if (i != 0)
					itemsToRemove.Add(this.MenuItems[i]);
			}
			foreach (ToolStripItem item in itemsToRemove)
			{
				this.MenuItems.Remove(item);
			}

			// New instances each time mean the old items, with their handlers, leave along with
			// the removed entries.
			_MarketSummaryItem_MarketWatch = new FlatToolbarItem();
			_MarketSummaryItem_MarketWatch.ItemText = string.Empty;
			_MarketSummaryItem_MarketWatch.ItemTooltip = TcTextTranslation.ArabizingFormText("The current market watch", 299);
			_MarketSummaryItem_MarketWatch.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_MarketSummary_MarketWatch;
			_MarketSummaryItem_MarketWatch.Click += MBI_MarketWatch_Activate;
			if (Properties.ShowAddMarketWatchAndChart)
				this.MenuItems.Add(_MarketSummaryItem_MarketWatch);

			_MarketSummaryItem_Chart = new FlatToolbarItem();
			_MarketSummaryItem_Chart.ItemText = string.Empty;
			_MarketSummaryItem_Chart.ItemTooltip = TcTextTranslation.ArabizingFormText("Opens the market's chart for technical analysis", 300);
			_MarketSummaryItem_Chart.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_MarketSummary_Chart;
			_MarketSummaryItem_Chart.Click += MBI_Chart_Activate;
			if (Properties.ShowAddMarketWatchAndChart)
				this.MenuItems.Add(_MarketSummaryItem_Chart);

			// The complex item's own Click is the only handler here; the header and date/time
			// children added below have no handlers of their own.
			_MarketSummaryItem_Status = new FlatToolbarComplexItem();
			_MarketSummaryItem_Status.Selectable = true;
			_MarketSummaryItem_Status.ItemTooltip = TcTextTranslation.ArabizingFormText("Opens the market's chart for technical analysis", 300);
			_MarketSummaryItem_Status.Click += MBI_MarketSummaryStatus_Activate;
			if (Properties.ShowMarketStatus)
				this.MenuItems.Add(_MarketSummaryItem_Status);

			_MarketSummaryItem_Status_Header = new FlatToolbarItem();
			_MarketSummaryItem_Status_Header.ItemText = "Date/Time:";
			_MarketSummaryItem_Status_Header.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_StatusForeColor;
			_MarketSummaryItem_Status_Header.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
			_MarketSummaryItem_Status.Items.Add(_MarketSummaryItem_Status_Header);

			// The texts set here are placeholders; Reset or the first update replaces them, but
			// with an empty MarketAbrv they remain on screen.
			_MarketSummaryItem_Date_Time = new FlatToolbarItem();
			_MarketSummaryItem_Date_Time.ItemText = "10JAN 14:23";
			_MarketSummaryItem_Date_Time.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_StatusForeColor;
			_MarketSummaryItem_Date_Time.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
			_MarketSummaryItem_Status.Items.Add(_MarketSummaryItem_Date_Time);

			_MarketSummaryItem_Status_UpDown = new FlatToolbarComplexItem();
			_MarketSummaryItem_Status_UpDown.ItemText = string.Empty;
			_MarketSummaryItem_Status_UpDown.ItemImage = null;

			// Decided from MarketAbrv as it is at rebuild time; in the constructor's call it is
			// null, so the second tooltip is used.
			if (MarketAbrv == "CASE" || MarketAbrv == "CASELONGTERMTB")
				_MarketSummaryItem_Status_UpDown.ItemTooltip = TcTextTranslation.ArabizingFormText("The change amount and percent from the beginning of the period", 304);
			else
				_MarketSummaryItem_Status_UpDown.ItemTooltip = TcTextTranslation.ArabizingFormText("Comparison between the closing index and the previous day's close", 306);

			// For "CASE" and "CASELONGTERMTB" this item opens the detailed quote, otherwise index
			// analysis; both handlers log the same StatusUpDown action.
			if (MarketAbrv == "CASE" || MarketAbrv == "CASELONGTERMTB")
				_MarketSummaryItem_Status_UpDown.Click += MBI_DetailedQuote_Activate;
			else
				_MarketSummaryItem_Status_UpDown.Click += MBIIndexAnalysis_Activate;

			// The children below are added to the complex item whether or not it is shown, so
			// updates can always write to them.
			if (this.Properties.ShowMarketCloseChangeAndChangePercent)
				this.MenuItems.Add(_MarketSummaryItem_Status_UpDown);

			_MarketSummaryItem_Change_Close_Value = new FlatToolbarItem();
			_MarketSummaryItem_Change_Close_Value.ItemText = "Close:";
			_MarketSummaryItem_Change_Close_Value.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_MarketSummary_UpColor;
			_MarketSummaryItem_Change_Close_Value.TextFont = ObtaRia.Main.CurrentTheme.NormalNumberFont;
			_MarketSummaryItem_Status_UpDown.Items.Add(_MarketSummaryItem_Change_Close_Value);

			_MarketSummaryItem_Change_ChangePercent_Change_UpDown = new FlatToolbarItem();
			_MarketSummaryItem_Change_ChangePercent_Change_UpDown.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_MarketSummary_UpImage;
			_MarketSummaryItem_Status_UpDown.Items.Add(_MarketSummaryItem_Change_ChangePercent_Change_UpDown);

			_MarketSummaryItem_Change_ChangePercent_Change_Value = new FlatToolbarItem();
			_MarketSummaryItem_Change_ChangePercent_Change_Value.ItemText = "0.0";
			_MarketSummaryItem_Change_ChangePercent_Change_Value.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_MarketSummary_UpColor;
			_MarketSummaryItem_Change_ChangePercent_Change_Value.TextFont = ObtaRia.Main.CurrentTheme.NormalNumberFont;
			_MarketSummaryItem_Status_UpDown.Items.Add(_MarketSummaryItem_Change_ChangePercent_Change_Value);

			_MarketSummaryItem_Change_ChangePercent_ChangePercent_Value = new FlatToolbarItem();
			_MarketSummaryItem_Change_ChangePercent_ChangePercent_Value.ItemText = "-10%";
			_MarketSummaryItem_Change_ChangePercent_ChangePercent_Value.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_MarketSummary_UpColor;
			_MarketSummaryItem_Change_ChangePercent_ChangePercent_Value.TextFont = ObtaRia.Main.CurrentTheme.NormalNumberFont;
			_MarketSummaryItem_Status_UpDown.Items.Add(_MarketSummaryItem_Change_ChangePercent_ChangePercent_Value);

			// First separator: needs at least one item from the watch/chart/status/change group
			// and one from the volume/value/trades/companies/liquidity group, for example
			// ShowMarketStatus with ShowMarketLiquidity alone still gets one.
			if (Properties.ShowAddMarketWatchAndChart || Properties.ShowMarketStatus || Properties.ShowMarketCloseChangeAndChangePercent)
				if (this.Properties.ShowMarketVolume || this.Properties.ShowMarketValue || this.Properties.ShowMarketTrades || this.Properties.ShowMarketGainerUnChangeAndLoserCompanies || this.Properties.ShowMarketLiquidity)
					this.AddSeparator();

			// Replaces the instances created in the constructor, which are never added to the
			// toolbar.
			_MarketSummaryItem_Volume = new FlatToolbarComplexItem();
			_MarketSummaryItem_Volume.Selectable = true;
			_MarketSummaryItem_Volume.ItemTooltip = TcTextTranslation.ArabizingFormText("Number of shares that have changed during the day", 304);
			_MarketSummaryItem_Volume.Click += MBI_DetailedQuote_Activate;
			if (Properties.ShowMarketVolume)
				this.MenuItems.Add(_MarketSummaryItem_Volume);

			_MarketSummaryItem_Volume_Header = new FlatToolbarItem();
			_MarketSummaryItem_Volume_Header.ItemText = TcTextTranslation.ArabizingFormText("Volume: ", 301);
			_MarketSummaryItem_Volume_Header.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_LabelForeColor;
			_MarketSummaryItem_Volume_Header.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
			_MarketSummaryItem_Volume.Items.Add(_MarketSummaryItem_Volume_Header);

			_MarketSummaryItem_Volume_Value = new FlatToolbarItem();
			_MarketSummaryItem_Volume_Value.ItemText = "1.00 M";
			_MarketSummaryItem_Volume_Value.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_MarketSummary_UpColor;
			_MarketSummaryItem_Volume_Value.TextFont = ObtaRia.Main.CurrentTheme.NormalNumberFont;
			_MarketSummaryItem_Volume.Items.Add(_MarketSummaryItem_Volume_Value);

			_MarketSummaryItem_Value = new FlatToolbarComplexItem();
			_MarketSummaryItem_Value.ItemTooltip = TcTextTranslation.ArabizingFormText("Total value of shares that have changed during the day", 304);
			_MarketSummaryItem_Value.Selectable = true;
			_MarketSummaryItem_Value.Click += MBI_DetailedQuote_Activate;
			if (Properties.ShowMarketValue)
				this.MenuItems.Add(_MarketSummaryItem_Value);

			_MarketSummaryItem_Value_Header = new FlatToolbarItem();
			_MarketSummaryItem_Value_Header.ItemText = TcTextTranslation.ArabizingFormText("Value:", 302);
			_MarketSummaryItem_Value_Header.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_LabelForeColor;
			_MarketSummaryItem_Value_Header.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
			_MarketSummaryItem_Value.Items.Add(_MarketSummaryItem_Value_Header);

			_MarketSummaryItem_Value_UpValue = new FlatToolbarItem();
			_MarketSummaryItem_Value_UpValue.ItemText = "1.00 M";
			_MarketSummaryItem_Value_UpValue.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_MarketSummary_UpColor;
			_MarketSummaryItem_Value_UpValue.TextFont = ObtaRia.Main.CurrentTheme.NormalNumberFont;
			_MarketSummaryItem_Value.Items.Add(_MarketSummaryItem_Value_UpValue);

			_MarketSummaryItem_Trades = new FlatToolbarComplexItem();
			_MarketSummaryItem_Trades.ItemTooltip = TcTextTranslation.ArabizingFormText("Number of trades that took place", 305);
			_MarketSummaryItem_Trades.Selectable = true;

			// For "CASELONGTERMTB" the trades item gets no Click handler, so clicking it does
			// nothing.
			if (MarketAbrv != "CASELONGTERMTB")
				_MarketSummaryItem_Trades.Click += MBI_AllMarketTrades_Activate;

			if (Properties.ShowMarketTrades)
				this.MenuItems.Add(_MarketSummaryItem_Trades);

			_MarketSummaryItem_Trades_Header = new FlatToolbarItem();
			_MarketSummaryItem_Trades_Header.ItemText = TcTextTranslation.ArabizingFormText("Trades: ", 303);
			_MarketSummaryItem_Trades_Header.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_LabelForeColor;
			_MarketSummaryItem_Trades_Header.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
			_MarketSummaryItem_Trades.Items.Add(_MarketSummaryItem_Trades_Header);

			_MarketSummaryItem_Trades_Value = new FlatToolbarItem();
			_MarketSummaryItem_Trades_Value.ItemText = "1.00 M";
			_MarketSummaryItem_Trades_Value.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_MarketSummary_UpColor;
			_MarketSummaryItem_Trades_Value.TextFont = ObtaRia.Main.CurrentTheme.NormalNumberFont;
			_MarketSummaryItem_Trades.Items.Add(_MarketSummaryItem_Trades_Value);

			// Second separator: needs one of volume, value or trades, plus companies or liquidity
			// after it.
			if (Properties.ShowMarketVolume || Properties.ShowMarketValue || Properties.ShowMarketTrades)
				if (this.Properties.ShowMarketGainerUnChangeAndLoserCompanies || this.Properties.ShowMarketLiquidity)
					this.AddSeparator();

			_MarketSummaryItem_CompanyStatus = new FlatToolbarComplexItem();
			_MarketSummaryItem_CompanyStatus.Selectable = true;
			_MarketSummaryItem_CompanyStatus.ItemTooltip = TcTextTranslation.ArabizingFormText("Current Gainers/Losers According to their Prices", 307);
			_MarketSummaryItem_CompanyStatus.Click += MBI_MarketWatch_Activate;
			if (Properties.ShowMarketGainerUnChangeAndLoserCompanies)
				this.MenuItems.Add(_MarketSummaryItem_CompanyStatus);

			_ItemCompanies_Gainers_Header = new FlatToolbarItem();
			_ItemCompanies_Gainers_Header.ItemText = TcTextTranslation.ArabizingFormText("Up: ", 185);
			_ItemCompanies_Gainers_Header.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_LabelForeColor;
			_ItemCompanies_Gainers_Header.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
			_MarketSummaryItem_CompanyStatus.Items.Add(_ItemCompanies_Gainers_Header);

			_ItemCompanies_Gainers_Value = new FlatToolbarItem();
			_ItemCompanies_Gainers_Value.ItemText = "999";
			_ItemCompanies_Gainers_Value.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_MarketSummary_UpColor;
			_ItemCompanies_Gainers_Value.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_MarketSummary_UpColor;
			_ItemCompanies_Gainers_Value.TextFont = ObtaRia.Main.CurrentTheme.NormalNumberFont;
			_MarketSummaryItem_CompanyStatus.Items.Add(_ItemCompanies_Gainers_Value);

			_ItemCompanies_NoChange_Value = new FlatToolbarItem();
			_ItemCompanies_NoChange_Value.ItemText = "999";
			_ItemCompanies_NoChange_Value.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_ForeColor;
			_ItemCompanies_NoChange_Value.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_ForeColor;
			_ItemCompanies_NoChange_Value.TextFont = ObtaRia.Main.CurrentTheme.NormalNumberFont;
			_MarketSummaryItem_CompanyStatus.Items.Add(_ItemCompanies_NoChange_Value);

			_ItemCompanies_Losers_Value = new FlatToolbarItem();
			_ItemCompanies_Losers_Value.ItemText = "999";
			_ItemCompanies_Losers_Value.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_MarketSummary_DownColor;
			_ItemCompanies_Losers_Value.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_MarketSummary_DownColor;
			_ItemCompanies_Losers_Value.TextFont = ObtaRia.Main.CurrentTheme.NormalNumberFont;
			_MarketSummaryItem_CompanyStatus.Items.Add(_ItemCompanies_Losers_Value);

			// Third separator only when both companies and liquidity are shown, since they are the
			// only two items in the last group.
			if (Properties.ShowMarketGainerUnChangeAndLoserCompanies && Properties.ShowMarketLiquidity)
				this.AddSeparator();

			// Liquidity starts at 0 and is not selectable; MarketSummaryUpdated later overwrites
			// it with each non-NaN value.
			_MarketSummaryItem_Liquidity = new LiquidityFlatToolbarItemControl(this);
			_MarketSummaryItem_Liquidity.Liquidity = 0;
			_MarketSummaryItem_Liquidity.Selectable = false;
			_MarketSummaryItem_Liquidity.ItemTooltip = TcTextTranslation.ArabizingFormText("Liquidity shows the change in exchange for 1 million traded.", 310);
			_MarketSummaryItem_Liquidity.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_LiquidityForeColor;
			_MarketSummaryItem_Liquidity.TextFont = ObtaRia.Main.CurrentTheme.SmallNumberFont;
			if (Properties.ShowMarketLiquidity)
				this.MenuItems.Add(_MarketSummaryItem_Liquidity);
		}
		#endregion

		#region Reset
		/// <summary>
		/// Picks a default market when none is set, then, only if MarketAbrv is non-empty, shows
		/// its market info, zeroes every value and requests a snapshot that arrives through
		/// MarketSummaryUpdated. With no market resolved it returns without changing anything.
		/// </summary>
		public void Reset()
		{
			List<MarketRowInfo> allMarkets = WatchlistsService.Instance.GetAllMarkets();
			if (string.IsNullOrEmpty(this.MarketAbrv) && allMarkets.Count > 0)
			{
				string firstMarketAbrv = allMarkets[0].Abrv;
				if (!string.IsNullOrEmpty(firstMarketAbrv))
				{
					// The default is taken only when the saved selection is exactly one empty
					// string; that setting is then replaced by the first market, so the default is
					// saved as well as shown.
					MarketRowInfo firstMarket = MarketsInfoService.Instance.GetMarketInfoByAbrv(firstMarketAbrv);
					//if the current setting had no valid markets set to the default of the first watchlist
					if (allMarkets.Where(curMarket => curMarket.Abrv == firstMarketAbrv).Any() &&
						ApplicationStateService.Instance.ApplicationProperties.MarketsSummariesSettings.SelectedMarkets.Count == 1 &&
						ApplicationStateService.Instance.ApplicationProperties.MarketsSummariesSettings.SelectedMarkets.Contains(string.Empty))
					{
						ApplicationStateService.Instance.ApplicationProperties.MarketsSummariesSettings.SelectedMarkets = new List<string>() { firstMarketAbrv };
						MarketAbrv = firstMarket.Abrv;
					}
				}
			}
			// With MarketAbrv still empty here, no snapshot is requested and no market item is
			// set.
			if (!string.IsNullOrEmpty(MarketAbrv))
			{
				MarketRowInfo marketInfoByAbrv = MarketsInfoService.Instance.GetMarketInfoByAbrv(MarketAbrv);
				// An unknown abbreviation leaves the previous market item in place but still
				// resets values and requests data.
				if (marketInfoByAbrv != null)
					_MarketSummaryItem_Market.Market = marketInfoByAbrv;
				this.ResetMarketSummaryValues();
				// The snapshot request is sent after values are zeroed, so the strip shows zeros
				// until the reply comes in.
				MarketSummaryTopicService.Instance.RequestMarketSummarySnapShot(this, MarketAbrv);
			}
		}

		/// <summary>
		/// Writes neutral values into every value item, shown or hidden, and clears the up/down
		/// arrow; the status label reads "Undefined" until an update arrives.
		/// </summary>
		private void ResetMarketSummaryValues()
		{
			_MarketSummaryItem_Date_Time.ItemText = "0.00";
			_MarketSummaryItem_Status_Header.ItemText = "Undefined";
			_MarketSummaryItem_Change_Close_Value.ItemText = "0.0";
			_MarketSummaryItem_Change_ChangePercent_Change_UpDown.ItemImage = null;
			_MarketSummaryItem_Change_ChangePercent_Change_Value.ItemText = "0.0";
			_MarketSummaryItem_Change_ChangePercent_ChangePercent_Value.ItemText = "0.0";
			_MarketSummaryItem_Volume_Value.ItemText = "0.00 K";
			_MarketSummaryItem_Value_UpValue.ItemText = "0.00 K";
			_MarketSummaryItem_Trades_Value.ItemText = "0.00 K";
			_ItemCompanies_Gainers_Value.ItemText = "0";
			_ItemCompanies_NoChange_Value.ItemText = "0";
			_ItemCompanies_Losers_Value.ItemText = "0";
			_MarketSummaryItem_Liquidity.Liquidity = 0;
		}

		#endregion

		#region Events

		/// <summary>
		/// Opens a chart for the market's general index symbol, or the fixed "CASELONGTERMTB.PAPER"
		/// symbol for that market.
		/// </summary>
		private void MBI_Chart_Activate(object sender, EventArgs e)
		{
			// Rejected clicks return before the timestamp moves, so the one-second window counts
			// from the last accepted click.
			TimeSpan span = DateTime.Now - this._LastActivationTime;
			if (span.TotalMilliseconds < 1000)
				return;
			ServerLogger.Instance.LogAction(ServerLogMessageType.MarketSummary_ChartClicked, string.Empty, string.Empty);
			try
			{
				string generalSymbol = null;
				if (MarketAbrv == "CASELONGTERMTB")
					generalSymbol = "CASELONGTERMTB.PAPER";
				else
					generalSymbol = MarketsInfoService.Instance.GetMarketGeneralIndexSymbol(this.MarketAbrv);
				// A failed symbol lookup or open is logged, and the timestamp below is still
				// updated, so the guard applies even after an error.
				DockableScreensService.Instance.OpenDockableWindow(new ChartScreenParams(generalSymbol));
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
			this._LastActivationTime = DateTime.Now;
		}

		private void MBI_MarketSummaryStatus_Activate(object sender, EventArgs e)
		{
			TimeSpan span = DateTime.Now - this._LastActivationTime;
			if (span.TotalMilliseconds < 1000)
				return;
			ServerLogger.Instance.LogAction(ServerLogMessageType.MarketSummary_StatusClicked, string.Empty, string.Empty);
			// Status is recognised by comparing the displayed header to translated text, so these
			// keys and texts must stay in step with the ones MarketSummaryUpdated writes; isPreOpen
			// covers Pre-Open and the CASE pre-open text, isClosingAuction covers the closing auction, CASE
			// pre-close and pre-close texts.
			bool isPreOpen = (_MarketSummaryItem_Status_Header.ItemText == TcTextTranslation.ArabizingFormText("Pre-Open", 176)) || (_MarketSummaryItem_Status_Header.ItemText == TcTextTranslation.ArabizingFormText("حالة السوق", 332));
			bool isClosingAuction = (_MarketSummaryItem_Status_Header.ItemText == TcTextTranslation.ArabizingFormText("Closing Auction", 327) || _MarketSummaryItem_Status_Header.ItemText == TcTextTranslation.ArabizingFormText("تعليق التداول", 333)) || (_MarketSummaryItem_Status_Header.ItemText == TcTextTranslation.ArabizingFormText("Pre-Close", 177));
			// Pre-open and closing states open the pre-open screen for this market; every other
			// label, including "Undefined" and the offline "UnKnown", opens the chart, and
			// "CASELONGTERMTB" always opens the chart.
			if (!(isPreOpen || isClosingAuction) || MarketAbrv == "CASELONGTERMTB")
			{
				string generalSymbol = null;
				if (MarketAbrv == "CASELONGTERMTB")
					generalSymbol = "CASELONGTERMTB.PAPER";
				else
					generalSymbol = MarketsInfoService.Instance.GetMarketGeneralIndexSymbol(this.MarketAbrv);
				DockableScreensService.Instance.OpenDockableWindow(new ChartScreenParams(generalSymbol));
			}
			else
			{
				// The market key goes in as WatchlistId, the same key the market watch and index
				// analysis screens receive.
				MarketPreOpenScreenParams screenParams = new MarketPreOpenScreenParams();
				screenParams.WatchlistId = MarketAbrv;
				DockableScreensService.Instance.OpenDockableWindow(screenParams);
			}
			this._LastActivationTime = DateTime.Now;
		}

		private void MBI_MarketWatch_Activate(object sender, EventArgs e)
		{
			TimeSpan span = DateTime.Now - this._LastActivationTime;
			if (span.TotalMilliseconds < 1000)
				return;
			// Shared by the market watch icon and the companies item; only the logged action
			// differs by sender, and the screen opened is the same.
			if (sender == this._MarketSummaryItem_CompanyStatus)
				ServerLogger.Instance.LogAction(ServerLogMessageType.MarketSummary_CompanyStatusClicked, string.Empty, string.Empty);
			else if (sender == this._MarketSummaryItem_MarketWatch)
				ServerLogger.Instance.LogAction(ServerLogMessageType.MarketSummary_MarketWatchClicked, string.Empty, string.Empty);
			// Opened as a document with no auto-link colour, listing this market's watchlist.
			MarketWatchScreenParams screenParams = new MarketWatchScreenParams();
			screenParams.AutoLink = TickerChartDocking.Docking.AutoLinkColor.Non;
			screenParams.DockState = TickerChartDocking.Docking.DockState.Document;
			screenParams.WatchlistID = MarketAbrv;
			DockableScreensService.Instance.OpenDockableWindow(screenParams);
			this._LastActivationTime = DateTime.Now;
		}

		private void MBI_DetailedQuote_Activate(object sender, EventArgs e)
		{
			TimeSpan span = DateTime.Now - this._LastActivationTime;
			if (span.TotalMilliseconds < 1000)
				return;
			// Shared by volume, value and, for the CASE markets, the change item; the volume item
			// has no branch here, so its clicks are not logged.
			if (sender == this._MarketSummaryItem_Value)
				ServerLogger.Instance.LogAction(ServerLogMessageType.MarketSummary_ValueClicked, string.Empty, string.Empty);
			else if (sender == this._MarketSummaryItem_Status_UpDown)
				ServerLogger.Instance.LogAction(ServerLogMessageType.MarketSummary_StatusUpDown_Clicked, string.Empty, string.Empty);
			// Same symbol choice as the chart handlers, so the quote and chart shown for a market
			// match.
			string generalSymbol = null;
			if (MarketAbrv == "CASELONGTERMTB")
				generalSymbol = "CASELONGTERMTB.PAPER";
			else
				generalSymbol = MarketsInfoService.Instance.GetMarketGeneralIndexSymbol(this.MarketAbrv);
			DockableScreensService.Instance.OpenDockableWindow(new DetailedQuoteScreenParams(generalSymbol));
			this._LastActivationTime = DateTime.Now;
		}

		/// <summary>
		/// Wired only to the change item, and only when MarketAbrv was neither "CASE" nor
		/// "CASELONGTERMTB" at rebuild time.
		/// </summary>
		private void MBIIndexAnalysis_Activate(object sender, EventArgs e)
		{
			TimeSpan span = DateTime.Now - this._LastActivationTime;
			if (span.TotalMilliseconds < 1000)
				return;
			ServerLogger.Instance.LogAction(ServerLogMessageType.MarketSummary_StatusUpDown_Clicked, string.Empty, string.Empty);
			IndexAnalysisScreenParams screenParams = new IndexAnalysisScreenParams();
			screenParams.WatchlistId = MarketAbrv;
			DockableScreensService.Instance.OpenDockableWindow(screenParams);
			this._LastActivationTime = DateTime.Now;
		}

		/// <summary>
		/// Opens the market trades screen with default parameters; no market key is passed from
		/// this control.
		/// </summary>
		private void MBI_AllMarketTrades_Activate(object sender, EventArgs e)
		{
			TimeSpan span = DateTime.Now - this._LastActivationTime;
			if (span.TotalMilliseconds < 1000)
				return;
			ServerLogger.Instance.LogAction(ServerLogMessageType.MarketSummary_Trades_Clicked, string.Empty, string.Empty);
			DockableScreensService.Instance.OpenDockableWindow(new MarketTradesScreenParams());
			this._LastActivationTime = DateTime.Now;
		}

		#endregion

		#region MarketSummaryEventsProcessing
		/// <summary>
		/// Empty: status changes reach the strip only through the full MarketSummaryUpdated
		/// message.
		/// </summary>
		public void MarketSummaryStatusChanged(MarketSummaryStreamerMessageInfo marketSummaryInfo)
		{
		}

		/// <summary>
		/// Copies one streamed summary into the items when its MarketAbrv matches; any exception is
		/// logged and the strip keeps whatever was already written.
		/// </summary>
		public void MarketSummaryUpdated(MarketSummaryStreamerMessageInfo marketSummaryInfo)
		{
			try
			{
				// A null message or one for another market is skipped, since every subscriber
				// appears to receive the topic's messages.
				if (marketSummaryInfo != null && marketSummaryInfo.MarketAbrv == this.MarketAbrv)
				{
					// Defaults set first so that a status not matched by the switch shows
					// "Undefined" with the message time.
					_MarketSummaryItem_Status_Header.ItemText = TcTextTranslation.ArabizingFormText("Undefined", 174);
					_MarketSummaryItem_Date_Time.ItemText = marketSummaryInfo.Time;
					switch (marketSummaryInfo.Status)
					{
						case MarketSummaryStatus.Closed:
							_MarketSummaryItem_Status_Header.ItemText = TcTextTranslation.ArabizingFormText("Closed", 174);
							// Closed is the only status that shows the date instead of the time.
							_MarketSummaryItem_Date_Time.ItemText = marketSummaryInfo.Date;
							break;
						case MarketSummaryStatus.Open:
							_MarketSummaryItem_Status_Header.ItemText = TcTextTranslation.ArabizingFormText("Open", 175);
							_MarketSummaryItem_Date_Time.ItemText = marketSummaryInfo.Time;
							break;
						case MarketSummaryStatus.PreOpen:
							// For "CASE" a different text is shown;
							// MBI_MarketSummaryStatus_Activate compares against that same text, so
							// the two must change together.
							_MarketSummaryItem_Status_Header.ItemText = MarketAbrv == "CASE" ? TcTextTranslation.ArabizingFormText("حالة السوق", 332) : TcTextTranslation.ArabizingFormText("Pre-Open", 176);
							_MarketSummaryItem_Date_Time.ItemText = marketSummaryInfo.Time;
							break;
						case MarketSummaryStatus.PreClose:
							_MarketSummaryItem_Status_Header.ItemText = MarketAbrv == "CASE" ? TcTextTranslation.ArabizingFormText("تعليق التداول", 333) : TcTextTranslation.ArabizingFormText("Pre-Close", 177);
							_MarketSummaryItem_Date_Time.ItemText = marketSummaryInfo.Time;
							break;
						case MarketSummaryStatus.Suspended:
							_MarketSummaryItem_Status_Header.ItemText = TcTextTranslation.ArabizingFormText("Suspended", 178);
							_MarketSummaryItem_Date_Time.ItemText = marketSummaryInfo.Time;
							break;
						case MarketSummaryStatus.ClosingAuction:
							_MarketSummaryItem_Status_Header.ItemText = TcTextTranslation.ArabizingFormText("Closing Auction", 327);
							_MarketSummaryItem_Date_Time.ItemText = marketSummaryInfo.Time;
							break;
						case MarketSummaryStatus.TradeAtLast:
							_MarketSummaryItem_Status_Header.ItemText = TcTextTranslation.ArabizingFormText("Trade At Last", 328);
							_MarketSummaryItem_Date_Time.ItemText = marketSummaryInfo.Time;
							break;
					}

					// Pre-open, pre-close and closing auction get the pre-open tooltip, matching
					// the screen the status click opens, except for "CASELONGTERMTB", which always
					// opens the chart.
					if ((marketSummaryInfo.Status == MarketSummaryStatus.PreOpen) || (marketSummaryInfo.Status == MarketSummaryStatus.PreClose) || (marketSummaryInfo.Status == MarketSummaryStatus.ClosingAuction))
					{
						if (MarketAbrv != "CASELONGTERMTB")
							_MarketSummaryItem_Status.ItemTooltip = TcTextTranslation.ArabizingFormText("View preopen window", 0);
						else
							_MarketSummaryItem_Status.ItemTooltip = TcTextTranslation.ArabizingFormText("The current market status", 300);
					}
					else
						_MarketSummaryItem_Status.ItemTooltip = TcTextTranslation.ArabizingFormText("The current market status", 300);

					_MarketSummaryItem_Change_Close_Value.ItemText = marketSummaryInfo.CloseValue.FormattedValue;
					_MarketSummaryItem_Change_ChangePercent_Change_Value.ItemText = marketSummaryInfo.Change.FormattedValue;
					string changePercent = marketSummaryInfo.ChanagePercent.FormattedValue;
					// A value equal to "*****%" is shown unchanged; any other value goes through
					// the translated "{0} %" format, so "1.25" becomes "1.25 %" in that pattern.
					_MarketSummaryItem_Change_ChangePercent_ChangePercent_Value.ItemText = (changePercent != "*****%") ? string.Format(TcTextTranslation.ArabizingFormText("{0} %", 339), changePercent) : changePercent;
					Color newColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_MarketSummary_UpColor;
					// Only a strictly positive change gets the up colour and arrow; zero and
					// negative changes both get the down colour and arrow, so a change of 0.00
					// shows as down.
					if (marketSummaryInfo.Change.DoubleValue > 0)
					{
						newColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_MarketSummary_UpColor;
						_MarketSummaryItem_Change_ChangePercent_Change_UpDown.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_MarketSummary_UpImage;
					}
					else
					{
						newColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_MarketSummary_DownColor;
						_MarketSummaryItem_Change_ChangePercent_Change_UpDown.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_MarketSummary_DownImage;
					}
					// The same colour goes to the close, change, change percent, volume, value and
					// trades values; the company counts keep their own fixed colours.
					_MarketSummaryItem_Change_ChangePercent_ChangePercent_Value.TextColor = newColor;
					_MarketSummaryItem_Change_Close_Value.TextColor = newColor;
					_MarketSummaryItem_Change_ChangePercent_Change_Value.TextColor = newColor;
					_MarketSummaryItem_Volume_Value.TextColor = newColor;
					_MarketSummaryItem_Trades_Value.TextColor = newColor;
					_MarketSummaryItem_Value_UpValue.TextColor = newColor;
					_MarketSummaryItem_Volume_Value.ItemText = marketSummaryInfo.Volume.FormattedValue;
					_MarketSummaryItem_Value_UpValue.ItemText = marketSummaryInfo.Value.FormattedValue;
					_MarketSummaryItem_Trades_Value.ItemText = marketSummaryInfo.Trades.FormattedValue;
					_ItemCompanies_Gainers_Value.ItemText = marketSummaryInfo.Advances.FormattedValue;
					_ItemCompanies_Losers_Value.ItemText = marketSummaryInfo.Declined.FormattedValue;
					_ItemCompanies_NoChange_Value.ItemText = marketSummaryInfo.NoChange.FormattedValue;

					// A NaN liquidity leaves the last shown value in place rather than clearing
					// it.
					if (!double.IsNaN(marketSummaryInfo.Liquidity))
						_MarketSummaryItem_Liquidity.Liquidity = marketSummaryInfo.Liquidity;

					// When offline, the date and an "UnKnown" label overwrite the status chosen
					// above, so the status click then opens the chart.
					if (!ApplicationStateService.Instance.IsConnectedToInternet)
					{
						_MarketSummaryItem_Date_Time.ItemText = marketSummaryInfo.Date;
						_MarketSummaryItem_Status_Header.ItemText = "UnKnown";
					}
					// Repaint once after all item texts, colours and images have been set.
					this.Invalidate();
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		#endregion

		#region Context menu's

		/// <summary>
		/// Unregisters from the summary topic, the counterpart of the registration in the
		/// constructor.
		/// </summary>
		private void MarketSummaryControl_Disposed(object sender, EventArgs e)
		{
			MarketSummaryTopicService.Instance.UnRegisterSubscriber(this);
		}

		/// <summary>
		/// The "Market Summary Tape" item has no click handler; it only serves as the parent of the
		/// per-market submenu filled when the menu opens.
		/// </summary>
		private void BuildContextMenu()
		{
			_MarketSummaryContextMenu = new InternalFlatContextMenu();
			_MarketSummaryContextMenu.RightToLeft = Common.GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
			_MarketSummaryContextMenu.Opening += MarketSummaryContextMenu_Opening;
			this.ContextMenuStrip = _MarketSummaryContextMenu;

			// Kept in a field because MarketSummaryContextMenu_Opening clears and refills its
			// children.
			_MarketSummaryContextMenu_Toolbar = this._MarketSummaryContextMenu.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Market Summary Tape", 153), ObtaRia.Main.CurrentTheme.AlertsCenter_Add, null, null);
			this._MarketSummaryContextMenu.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Close", 18), ObtaRia.Main.CurrentTheme.DeleteImage, null, CloseMarketSummaryTape_Click);

			_MarketSummaryContextMenu.AddSeparator();

			this._MarketSummaryContextMenu.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Properties", 12), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_PropertiesImage, null, MarketSummaryProperties_Click);
		}

		/// <summary>
		/// Rebuilds the market submenu each time the menu opens, marking markets whose toolbars MDI
		/// reports as visible with the toolbar image, so the marks match the current state.
		/// </summary>
		private void MarketSummaryContextMenu_Opening(object sender, CancelEventArgs e)
		{
			// Clearing first stops entries from piling up across openings.
			this._MarketSummaryContextMenu_Toolbar.MenuItems.Clear();
			List<MarketRowInfo> allMarkets = WatchlistsService.Instance.GetAllMarkets();
			HashSet<string> visiblesToolbars = MDI.Instance.GetVisibleMarketSummaryToolbars();

			foreach (MarketRowInfo market in allMarkets)
			{
				bool isMarketVisible = visiblesToolbars.Contains(market.Abrv);
				FlatMenuSubItem flatMenuSubItem = new FlatMenuSubItem();
				flatMenuSubItem.ItemText = market.Name;
				// The abbreviation stored in Tag is how MarketSummaryVisibilityStateChanged knows
				// which market to toggle.
				flatMenuSubItem.Tag = market.Abrv;
				flatMenuSubItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
				flatMenuSubItem.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
				flatMenuSubItem.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
				flatMenuSubItem.ItemImage = isMarketVisible ? ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars : null;
				flatMenuSubItem.ItemHoverImage = isMarketVisible ? ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars_MouseEnter : null;
				flatMenuSubItem.Click += MarketSummaryVisibilityStateChanged;
				this._MarketSummaryContextMenu_Toolbar.MenuItems.Add(flatMenuSubItem);
			}
		}

		/// <summary>
		/// Toggles the clicked market's toolbar: if MDI lists it as visible, the mark is cleared
		/// and it is hidden; otherwise it is marked and shown.
		/// </summary>
		private void MarketSummaryVisibilityStateChanged(object sender, EventArgs e)
		{
			FlatMenuSubItem flatMenuSubItem = (FlatMenuSubItem)sender;
			String abrv = Common.ConversionUtils.ToString(flatMenuSubItem.Tag);
			if (MDI.Instance.GetVisibleMarketSummaryToolbars().Contains(abrv))
			{
				flatMenuSubItem.ItemImage = null;
				flatMenuSubItem.ItemHoverImage = null;
				MDI.Instance.HideMarketSummary(abrv);
				return;
			}
			flatMenuSubItem.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
			flatMenuSubItem.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars_MouseEnter;
			MDI.Instance.ShowMarketSummary(abrv);
		}

		/// <summary>
		/// Opens the application settings dialog on the market summary tab.
		/// </summary>
		private void MarketSummaryProperties_Click(object sender, EventArgs e)
		{
			TcAppSharedMethods.OpenApplicationSettingsDialog(ApplicationSettingsTab.ApplicationToolbarsMarketSummarySettings);
		}

		/// <summary>
		/// Hides this control's own market toolbar through MDI rather than disposing the control
		/// here.
		/// </summary>
		private void CloseMarketSummaryTape_Click(object sender, EventArgs e)
		{
			MDI.Instance.HideMarketSummary(MarketAbrv);
		}
		#endregion

		#region Context menu information for linking and screenshots

		/// <summary>
		/// The IContextMenuInfo members give no linking or symbol data for this control: a default
		/// colour, nulls, and a SelectWatchlist that does nothing.
		/// </summary>
		public AutoLinkColor GetAutoLinkColor()
		{
			return default(AutoLinkColor);
		}

		public string GetCompanySymbol()
		{
			return null;
		}

		public string GetCompanyPrice()
		{
			return null;
		}

		public string GetWatchListID()
		{
			return null;
		}

		public FenvoVo.CustomControls.CustomGridControl.CustomGrid GetGrid()
		{
			return null;
		}

		public void SelectWatchlist(string watchlistID)
		{
		}

		public List<string> GetSelectedSymbols()
		{
			return null;
		}

		#endregion
		#endregion
	}
}
