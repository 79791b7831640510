/*
 * Scrolls the symbols of one watchlist across a toolbar strip, showing each as company, last
 * price, a change arrow, change and change percent. SetWatchlist builds one FlatTickerTapeItem per
 * symbol into AllItems and tells the quotes service the new symbol set. PushQuoteUpdates then
 * rewrites those items' texts and drops each updated symbol's cached bitmap. An animation object
 * drives FirstVisibleItemPosition, and each repaint lays the items out from LastUpdatedItemIndex,
 * pausing the scroll while the mouse is inside. The context menu switches watchlist and speed,
 * opens settings or hides the tape, and a left click opens the screen chosen in the properties for
 * the hovered symbol.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using FenvoVo.Menu.Toolbar;
using System.Drawing;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu;
using FenvoVo.MovableToolbar;
using Common;
using Common.ServerLogger;
using TickerChartLive.Views.Screens.Chart;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Views.Screens.InstantLiquidity;
using TickerChartLive.Views.Screens.CompanyTradeSummary;
using TickerChartLive.Views.Screens.CompanyTrades;
using TickerChartLive.Views.Screens.HistoricalLiquidity;
using TickerChartLive.Views.Screens.MarketDepth;
using TickerChartLive.Views.Screens.CompanyAnnouncements;
using TickerChartLive.Views.Dialogs.Watchlist;
using TickerChartLive.Views.Dialogs.ApplicationSettings;
using TickerChartLive.Views.Screens.DetailedQuote;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Screens;
using TickerChartLive.Views.Screens.MyScreen;
using TickerChartDocking.Docking;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Views.Screens.FinancialStatements.FinancialData;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive_Properties;
using TickerChartLive.Views.Controls.FlatToolBarItems;
using System.Collections.Generic;
using TickerChartLive.Views.Controls.ContextMenu;
using ObtaRia;
using Common.Animation;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Views.Screens.TickerChartMDI;

namespace TickerChartLive.Views.Controls.TickerTape
{
	/// <summary>
	/// Implements the watchlist, animation, quote and context-menu contracts in one control, so the
	/// services call back into it directly and it must be unregistered from them when it goes away.
	/// </summary>
	public class TickerTapeControl : CustomToolbar, IWatchlistSubscriber, IAnimatedControl, IQuotesSubscriber, IContextMenuInfo
	{
		#region Fields

		#region Controls

		/// <summary>
		/// Designer container created in InitializeComponent and disposed in Dispose(bool).
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The strip's context menu; it is also assigned to ContextMenuStrip in BuildContextMenu.
		/// </summary>
		public ContextMenuSymbolControl ContextMenu;
		/// <summary>
		/// Parent of the watchlist entries; its children are rebuilt on every menu opening by
		/// FillWatchlists.
		/// </summary>
		public FlatContextMenuSubItem ContextMenu_Watchlist;
		/// <summary>
		/// Parent of the speed entries, whose Tag values are TickerTapeSpeed members read back when
		/// the menu opens and when one is clicked.
		/// </summary>
		public FlatContextMenuSubItem ContextMenu_Speed;
		public FlatContextMenuSubItem ContextMenu_Properties;
		public FlatContextMenuSubItem ContextMenu_HideTape;

		#endregion

		#region private variables
		/// <summary>
		/// Settings for this tape (watchlist, speed, click target); replaced wholesale through the
		/// Properties setter.
		/// </summary>
		private TickerChartLive_Properties.clsApplicationProperties_TickerTape AppProperties;
		/// <summary>
		/// Symbol to FlatTickerTapeItem, in watchlist order; DoPaintMe indexes it by position, so
		/// its insertion order is the scroll order.
		/// </summary>
		public OrderedDictionary AllItems = new OrderedDictionary();
		/// <summary>
		/// True while the cursor is over the control; a paint in this state hit-tests for hover and
		/// pauses the scroll.
		/// </summary>
		private bool MouseInside = false;
		/// <summary>
		/// Item under the cursor found during the last paint, or null; click handling and
		/// GetCompanySymbol read it.
		/// </summary>
		private FlatTickerTapeItem HoverItem = null;
		/// <summary>
		/// Real cursor location, passed on to the hovered item's HandleMouseMove.
		/// </summary>
		private Point point = new Point();
		/// <summary>
		/// Cursor location used for hit-testing, with Y pinned in OnMouseMove.
		/// </summary>
		private Point CursorPoint = new Point();
		/// <summary>
		/// Serializes the body of DoPaintMe.
		/// </summary>
		private readonly object lockObject = new object();
		/// <summary>
		/// Position in AllItems of the item drawn first; it advances by one, wrapping to 0, each
		/// time that item scrolls fully off the strip.
		/// </summary>
		private int LastUpdatedItemIndex = 0;
		/// <summary>
		/// Synchronized cache from symbol to a pre-rendered Bitmap of that item; entries are
		/// dropped and disposed when the item changes or scrolls out, and rebuilt at paint time.
		/// </summary>
		private Hashtable fixedItemsDictionary = Hashtable.Synchronized(new Hashtable());
		/// <summary>
		/// Built once from the theme colour at construction; cached bitmaps are filled with it
		/// before the item is drawn on top.
		/// </summary>
		private SolidBrush backgroundBrush;

		/// <summary>
		/// The running scroll animation, or null when the tape is hidden or has not painted yet; a
		/// null value makes the next paint start a new one.
		/// </summary>
		private NumericAnimationObject _scrollingAnimation;
		#endregion
		#endregion

		#region Overrides

		/// <summary>
		/// Disposes the designer container only when called from Dispose(), and always lets the
		/// base class finish in the finally block even if that throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					if (components != null)
					{
						components.Dispose();
					}
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Hooks Disposed so TickerTapeControl_Disposed unregisters from the watchlist service and
		/// stops the animation.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.Disposed += (TickerTapeControl_Disposed);
		}


		/// <summary>
		/// Exposes the settings as object; the setter casts to the ticker tape settings type, so
		/// any other type throws InvalidCastException.
		/// </summary>
		public object Properties
		{
			get
			{
				return AppProperties;
			}
			set
			{
				AppProperties = ((TickerChartLive_Properties.clsApplicationProperties_TickerTape)value);
				// Replaces the stored watchlist id with whatever the service accepts as valid
				// before it is used, so a stale id does not leave the tape empty.
				AppProperties.WatchlistID = WatchlistsService.Instance.ValidateWatchlistID(AppProperties.WatchlistID);
				SetWatchlist(AppProperties.WatchlistID);
				// Cached bitmaps are dropped so every item is re-rendered under the new settings
				// on the next paint.
				ClearBitmaps();
			}
		}

		/// <summary>
		/// Registers with the quotes service when the tape becomes visible and unregisters when it
		/// is hidden; failures are logged rather than thrown.
		/// </summary>
		public void SubscribeUnsubscribe(bool isVisible)
		{
			try
			{
				if (isVisible)
				{
					QuotesTopicService.Instance.RegisterSubscriber(this);
				}
				else
				{
					QuotesTopicService.Instance.UnRegisterSubscriber(this);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Builds the menu and brush and wires click and resize handlers; any exception is logged,
		/// which can leave the control partly set up.
		/// </summary>
		public TickerTapeControl() : base()
		{
			try
			{
				//This call is required by the Windows.Forms Designer.
				InitializeComponent();
				// Paired with RemoverSubscriber in TickerTapeControl_Disposed.
				WatchlistsService.Instance.RegisterSubscriber(this);
				AppProperties = new TickerChartLive_Properties.clsApplicationProperties_TickerTape();
				BuildContextMenu();
				backgroundBrush = new SolidBrush(ObtaRia.Main.CurrentTheme.TickerTape_BackgroundColor);
				this.MouseClick += TickerTapeItem_Click;
				// A resize restarts a running animation, because its start, end and duration are
				// all derived from Width.
				this.SizeChanged += TickerTapeControl_SizeChanged;
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		#endregion

		#region Construction

		/// <summary>
		/// Fixed menu layout: symbol items supplied by ContextMenuSymbolControl, then the watchlist
		/// and speed submenus, properties and hide entries. The watchlist submenu is left empty
		/// here and filled each time the menu opens.
		/// </summary>
		private void BuildContextMenu()
		{
			ContextMenu = new ContextMenuSymbolControl(175, this);
			ContextMenu.Opening += ContextMenu_Opening;
			this.ContextMenuStrip = ContextMenu;
			ContextMenu.AddItem_CompanyNameItem();
			ContextMenu.AddItem_OpenInScreenItem();
			ContextMenu.AddItem_BrokerBuyAndSellItem();
			ContextMenu_Watchlist = ContextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("قائمة المراقبة", 77), null, null, null);
			ContextMenu_Speed = ContextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("السرعة", 295), null, null, null);
			// Each speed entry carries its TickerTapeSpeed value in Tag, compared against
			// AppProperties.Speed to check the active one.
			ContextMenu_Speed.AddMenuSubItemWithoutImageSpacing(TcTextTranslation.ArabizingFormText("أبطأ", 296), TickerTapeSpeed.VerySlow, TickerTapeSpeed_Activated);
			ContextMenu_Speed.AddMenuSubItemWithoutImageSpacing(TcTextTranslation.ArabizingFormText("سريع", 297), TickerTapeSpeed.Fast, TickerTapeSpeed_Activated);
			ContextMenu_Speed.AddMenuSubItemWithoutImageSpacing(TcTextTranslation.ArabizingFormText("متوسط", 298), TickerTapeSpeed.Normal, TickerTapeSpeed_Activated);
			ContextMenu.AddSeparator();
			ContextMenu_Properties = ContextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("خصائص", 12), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_PropertiesImage, null, Properties_Activated);
			ContextMenu.AddSeparator();
			ContextMenu_HideTape = ContextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("اخفاء المؤشر السريع", 18), ObtaRia.Main.CurrentTheme.DeleteImage, null, HideTape_Activated);
		}


		/// <summary>
		/// Returns the symbol of the item under the cursor, or null when nothing was hovered during
		/// the last paint, so the symbol-specific menu items act on that item.
		/// </summary>
		public string GetCompanySymbol()
		{
			if (HoverItem != null)
			{
				return HoverItem.Name;
			}
			return null;
		}

		public AutoLinkColor GetAutoLinkColor()
		{
			return AutoLinkColor.None;
		}


		public string GetCompanyPrice()
		{
			return null;
		}


		/// <summary>
		/// Reports the tape's current watchlist id to the context menu.
		/// </summary>
		public string GetWatchListID()
		{
			return AppProperties.WatchlistID;
		}


		public FenvoVo.CustomControls.CustomGridControl.CustomGrid GetGrid()
		{
			return null;
		}

		#endregion

		#region ContextMenu



		public void SelectWatchlist(string watchlistID)
		{
			this.SetWatchlist(watchlistID);
		}

		/// <summary>
		/// Rebuilds the watchlist submenu so additions and deletions since the last opening appear,
		/// then marks the entry whose Tag equals the current watchlist id and the speed entry equal
		/// to the current speed. Separators are skipped by the type checks.
		/// </summary>
		private void ContextMenu_Opening(object sender, CancelEventArgs e)
		{
			try
			{
				FillWatchlists(ContextMenu_Watchlist);
				for (int i = 0; i < ContextMenu_Watchlist.MenuItems.Count(); i++)
				{
					if (ContextMenu_Watchlist.MenuItems.getAt(i) is FlatContextMenuSubItem)
					{
						FlatContextMenuSubItem curSubMenuItem = (FlatContextMenuSubItem)ContextMenu_Watchlist.MenuItems.getAt(i);
						curSubMenuItem.Checked = string.Equals(ConversionUtils.ToString(curSubMenuItem.Tag), AppProperties.WatchlistID);
					}
				}
				for (int j = 0; j < ContextMenu_Speed.MenuItems.Count(); j++)
				{
					if (ContextMenu_Speed.MenuItems.getAt(j) is FlatContextMenuSubItem)
					{
						FlatContextMenuSubItem curSubMenuItem2 = ((FlatContextMenuSubItem)ContextMenu_Speed.MenuItems.getAt(j));
						curSubMenuItem2.Checked = (((TickerChartLive_Properties.TickerTapeSpeed)curSubMenuItem2.Tag) == AppProperties.Speed);
					}
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Rebuilds the submenu in this order: followed predefined watchlists, the
		/// following-markets entry, the user watchlists, then create and manage entries. Only user
		/// watchlists for which IsCloudWatchlist is true are listed, under a nested item, and that
		/// group with its separator is left out when there are none. Each watchlist entry stores
		/// its id in Tag.
		/// </summary>
		private void FillWatchlists(FlatContextMenuSubItem parentItem)
		{
			parentItem.MenuItems.Clear();
			List<PredefinedWatchlistInfo> predifinedWatchlistsList = WatchlistsService.Instance.GetPredefinedWatchlists().IgnoreUnFollowed();
			foreach (PredefinedWatchlistInfo item in predifinedWatchlistsList)
			{
				FlatContextMenuSubItem subItem = new FlatContextMenuSubItem();
				subItem.RemoveImageSpacing();
				subItem.ItemText = (item.Name);
				subItem.Tag = item.ID;
				subItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
				subItem.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
				subItem.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
				subItem.Checked = string.Equals(ConversionUtils.ToString(subItem.Tag), AppProperties.WatchlistID);
				subItem.Click += PredefinedWatchlist_Click;
				parentItem.MenuItems.Add(subItem);
			}


			// Both separators around the following-markets entry depend on the predefined list
			// being non-empty.
			if (predifinedWatchlistsList.Count > 0)
			{
				parentItem.AddSeparator();
			}


			FlatContextMenuSubItem followingMarketsMenuItem = new FlatContextMenuSubItem();
			followingMarketsMenuItem.RemoveImageSpacing();
			followingMarketsMenuItem.FeatureType = FeatureType.FollowingMarkets_Show;
			followingMarketsMenuItem.ItemText = (TcTextTranslation.ArabizingFormText("اسواقكي", 187));
			followingMarketsMenuItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			followingMarketsMenuItem.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
			followingMarketsMenuItem.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
			followingMarketsMenuItem.Click += FollowingMarkets_Click;
			parentItem.MenuItems.Add(followingMarketsMenuItem);

			if (predifinedWatchlistsList.Count > 0)
			{
				parentItem.AddSeparator();
			}

			UserWatchlistInfo[] allLocalUserWatchlists = WatchlistsService.Instance.GetUserWatchlists(true);
			List<UserWatchlistInfo> userDefinedWatchlistsList = allLocalUserWatchlists.Where(curWatchlist => WatchlistsService.Instance.IsCloudWatchlist(curWatchlist.ID)).ToList();

			if (userDefinedWatchlistsList.Count > 0)
			{
				FlatContextMenuSubItem userWatchlistsMenuItem = new FlatContextMenuSubItem();
				userWatchlistsMenuItem.RemoveImageSpacing();
				userWatchlistsMenuItem.ItemText = (TcTextTranslation.ArabizingFormText("قوائم المستخدم", 169));
				userWatchlistsMenuItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
				userWatchlistsMenuItem.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
				parentItem.MenuItems.Add(userWatchlistsMenuItem);
				foreach (UserWatchlistInfo curUserWatchlist in userDefinedWatchlistsList)
				{
					FlatContextMenuSubItem subItem = new FlatContextMenuSubItem();
					subItem.RemoveImageSpacing();
					subItem.ItemText = (curUserWatchlist.Name);
					subItem.Tag = curUserWatchlist.ID;
					subItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
					subItem.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
					subItem.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
					subItem.Checked = string.Equals(ConversionUtils.ToString(subItem.Tag), AppProperties.WatchlistID);
					subItem.Click += CloudWatchlist_Click;
					userWatchlistsMenuItem.MenuItems.Add(subItem);
				}

				parentItem.AddSeparator();
			}

			FlatContextMenuSubItem addnewwatchlist = new FlatContextMenuSubItem();
			addnewwatchlist.RemoveImageSpacing();
			addnewwatchlist.FeatureType = FeatureType.AlwaysAllowed;
			addnewwatchlist.ItemText = (TcTextTranslation.ArabizingFormText("إنشاء قائمة جديدة...", 23));
			addnewwatchlist.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			addnewwatchlist.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
			addnewwatchlist.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
			addnewwatchlist.Click += AddNewWatchlist_Click;
			parentItem.MenuItems.Add(addnewwatchlist);

			FlatContextMenuSubItem editwatchlist = new FlatContextMenuSubItem();
			editwatchlist.RemoveImageSpacing();
			editwatchlist.FeatureType = FeatureType.ManageWatchlist;
			editwatchlist.ItemText = (TcTextTranslation.ArabizingFormText("إدارة قوائم المراقبة...", 95));
			editwatchlist.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			editwatchlist.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
			editwatchlist.Click += EditWatchlist_Click;
			parentItem.MenuItems.Add(editwatchlist);
		}



		/// <summary>
		/// Switches the tape to the clicked predefined watchlist and writes the application
		/// properties so the choice persists.
		/// </summary>
		private void PredefinedWatchlist_Click(object sender, EventArgs e)
		{
			try
			{
				this.SetWatchlist(ConversionUtils.ToString(((FlatContextMenuSubItem)sender).Tag));
				TickerChartLive_Properties.clsPropertiesReadWrite.WriteApplicationProperties(ref ApplicationStateService.Instance.ApplicationProperties);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Same as the predefined handler, for entries under the user watchlists item.
		/// </summary>
		private void CloudWatchlist_Click(object sender, EventArgs e)
		{
			try
			{
				this.SetWatchlist(ConversionUtils.ToString(((FlatContextMenuSubItem)sender).Tag));
				TickerChartLive_Properties.clsPropertiesReadWrite.WriteApplicationProperties(ref ApplicationStateService.Instance.ApplicationProperties);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Checks feature authorization first and internet connectivity second, showing a message
		/// and stopping on either failure; otherwise opens the predefined watchlists dialog modally
		/// with this tape as its owner.
		/// </summary>
		private void FollowingMarkets_Click(object sender, EventArgs e)
		{
			UnAuthorizedFeatureReason authorizationFailure = default(UnAuthorizedFeatureReason);
			if (!AuthorizationService.Instance.IsAuthorized(FeatureType.FollowingMarkets_Show, out authorizationFailure))
			{
				FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.FollowingMarkets_Show, TcAppSharedMethods.MainForm, authorizationFailure);
				return;
			}
			if (!ApplicationStateService.Instance.IsConnectedToInternet)
			{
				MessageBoxService.ShowMessageBox((new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("خطأ", 0), "", TcTextTranslation.ArabizingFormText("الإتصال بالإنترنت غير متوفر", 6))), TcAppSharedMethods.MainForm);
				return;
			}
			PredefinedWatchlistsDialog myDialog = new PredefinedWatchlistsDialog();
			myDialog.WatchlistOwner = this;
			myDialog.ShowDialog();
		}

		/// <summary>
		/// Runs the create-watchlist dialog; a null or empty id from it means nothing was created,
		/// so the tape and stored properties stay unchanged.
		/// </summary>
		private void AddNewWatchlist_Click(object sender, EventArgs e)
		{
			UnAuthorizedFeatureReason authorizationFailure = default(UnAuthorizedFeatureReason);
			try
			{
				if ((!AuthorizationService.Instance.IsAuthorized(FeatureType.AlwaysAllowed, out authorizationFailure)))
				{
					FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AlwaysAllowed, TcAppSharedMethods.MainForm, authorizationFailure);
					return;
				}
				string newWatchlistID = WatchlistsService.Instance.CreateNewWatchlistWithDialog(TcAppSharedMethods.MainForm, null);
				if (string.IsNullOrEmpty(newWatchlistID))
				{
					return;
				}
				SetWatchlist(newWatchlistID);
				TickerChartLive_Properties.clsPropertiesReadWrite.WriteApplicationProperties(ref ApplicationStateService.Instance.ApplicationProperties);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void EditWatchlist_Click(object sender, EventArgs e)
		{
			TcAppSharedMethods.MBI_WatchlistDialog_Activate(sender, e);
		}

		/// <summary>
		/// The clicked entry's Tag holds the chosen speed. The speed is stored and the animation
		/// restarted only when an animation exists and the speed differs; the application
		/// properties are written whenever the Tag is set.
		/// </summary>
		public void TickerTapeSpeed_Activated(object sender, EventArgs e)
		{
			try
			{
				if (((FlatContextMenuSubItem)sender).Tag != null)
				{
					TickerTapeSpeed tickerTapeSpeed = (TickerTapeSpeed)((FlatContextMenuSubItem)sender).Tag;
					if (_scrollingAnimation != null && tickerTapeSpeed != AppProperties.Speed)
					{
						AppProperties.Speed = tickerTapeSpeed;
						StartAnimation();
					}
					TickerChartLive_Properties.clsPropertiesReadWrite.WriteApplicationProperties(ref ApplicationStateService.Instance.ApplicationProperties);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		public void Properties_Activated(object sender, EventArgs e)
		{
			TcAppSharedMethods.OpenApplicationSettingsDialog(ApplicationSettingsTab.ApplicationToolbarsTickerTapeSettings);
		}





		/// <summary>
		/// Marks the tape's toolbar holder as not shown, invalidates its docked area, stops the
		/// animation through OnHideToolbar and then tells the user the tape was hidden.
		/// </summary>
		public void HideTape_Activated(object sender, EventArgs e)
		{

			ServerLogger.Instance.LogAction(ServerLogMessageType.TickerTape_Hide, "", "");
			MDI.Instance.ToolBarManager.GetHolder(MDI.Instance.CustomTickerTape).Shown = false;
			MDI.Instance.ToolBarManager.GetHolder(MDI.Instance.CustomTickerTape).PreferredDockedArea.InvaildateArea();
			this.OnHideToolbar();
			MessageBoxService.ShowMessageBox((new SuccessMessageBoxParams(TcTextTranslation.ArabizingFormText("نجاح", 0), "", TcTextTranslation.ArabizingFormText("يمكنك إظهاره مجدداً من خلال معاينة التصميم", 93))), MDI.Instance);
		}


		#endregion


		/// <summary>
		/// Keeps the current watchlist if it still exists, otherwise falls back to the service
		/// default, then rebuilds the items and drops all cached bitmaps.
		/// </summary>
		public void ResetWatchlist()
		{
			try
			{
				string watchlistID = AppProperties.WatchlistID;
				if (!this.IsSelectedWatchlistAlreadyExist(watchlistID))
				{
					watchlistID = WatchlistsService.Instance.GetDefaultWatchlistID();
				}
				SetWatchlist(watchlistID);
				ClearBitmaps();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Empty or null ids count as missing. An id is found if it matches a followed predefined
		/// watchlist or any local user watchlist, cloud or not.
		/// </summary>
		private bool IsSelectedWatchlistAlreadyExist(string selectedWatchlistID)
		{
			if (string.IsNullOrEmpty(selectedWatchlistID))
			{
				return false;
			}
			if (WatchlistsService.Instance.GetPredefinedWatchlists().IgnoreUnFollowed().Any(curWatchlist => curWatchlist.ID == selectedWatchlistID))
			{
				return true;
			}
			UserWatchlistInfo[] allLocalUserWatchlists = WatchlistsService.Instance.GetUserWatchlists(true);
			if ((allLocalUserWatchlists.Any(curWatchlist => curWatchlist.ID == selectedWatchlistID)))
			{
				return true;
			}
			return false;
		}







		#region IWatchlistSubscriber

		/// <summary>
		/// New watchlists do not affect the tape until one is selected.
		/// </summary>
		public void WatchlistAdded(string lWatchlistID)
		{
		}


		/// <summary>
		/// Rebuilds the items only when the changed watchlist is the one shown.
		/// </summary>
		public void WatchlistUpdated(string lWatchlistID)
		{
			if (AppProperties.WatchlistID == lWatchlistID)
			{
				SetWatchlist(AppProperties.WatchlistID);
			}
		}

		/// <summary>
		/// When the shown watchlist is deleted, the tape switches to the default watchlist; other
		/// deletions are ignored.
		/// </summary>
		public void WatchlistDeleted(string lWatchlistID)
		{
			if (AppProperties.WatchlistID != lWatchlistID)
			{
				return;
			}
			SetWatchlist(WatchlistsService.Instance.GetDefaultWatchlistID());
		}

		/// <summary>
		/// Null or empty ids are ignored and the current items stay. Otherwise AllItems is cleared
		/// and refilled with one item per symbol, the quotes service is told the symbol set
		/// changed, and scrolling restarts from the first symbol. Exceptions are logged.
		/// </summary>
		public void SetWatchlist(string lWatchlistID)
		{
			try
			{
				if (!string.IsNullOrEmpty(lWatchlistID))
				{
					{
						// Held true during the rebuild and set back to false at the end, so a
						// paint in between takes the hover path that pauses the scroll.
						MouseInside = true;
						AllItems.Clear();

						if (!string.IsNullOrEmpty(lWatchlistID))
						{
							AppProperties.WatchlistID = lWatchlistID;

							// The order of this list becomes the scroll order through AllItems.
							List<string> symbolsInWatchlist = WatchlistsService.Instance.GetWatchlist(lWatchlistID).ToSymbols();


							Padding controlPadding = new Padding(3, 0, 3, 0);
							foreach (string item in symbolsInWatchlist)
							{
								FlatTickerTapeItem item2 = new FlatTickerTapeItem();

								item2.Name = (item);
								item2.RightToLeft = this.RightToLeft;

								// The item is added before its children are built; AddItem ignores
								// a symbol already present, so a symbol listed twice keeps its
								// first item.
								this.AddItem(item2.Name, item2);

								CompanyFlatToolBarItem companyItem = new CompanyFlatToolBarItem(item);
								companyItem.Name = "CompanyFlatToolBarItem";
								companyItem.TextColor = ObtaRia.Main.CurrentTheme.TickerTape_CompanyColor;
								companyItem.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
								companyItem.ContentPadding = controlPadding;
								// Child 0, the company label.
								item2.Items.Add(companyItem);

								// Child 1, last price, empty until the first quote arrives;
								// HandleQuoteMessage writes it through GetItemAt(1).
								FlatToolbarItem priceItem = new FlatToolbarItem(0);
								priceItem.Name = "PriceFlatTickerTapeItem";
								priceItem.ItemText = "";
								priceItem.ItemImage = null;
								priceItem.TextColor = ObtaRia.Main.CurrentTheme.TickerTape_PriceColor;
								priceItem.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
								priceItem.ContentPadding = controlPadding;
								item2.Items.Add(priceItem);

								// Child 2, the up or down arrow, swapped by HandleQuoteMessage
								// through Items.Elements[2]; it starts as the up arrow.
								FlatToolbarItem changeIconItem = new FlatToolbarItem();
								changeIconItem.Name = "ChangeIconFlatTickerTapeItem";
								changeIconItem.ItemText = "";
								changeIconItem.Image = ObtaRia.Main.CurrentTheme.TickerTape_Change_Up;
								changeIconItem.ContentPadding = controlPadding;
								item2.Items.Add(changeIconItem);

								// Child 3, absolute change, written and recoloured by
								// HandleQuoteMessage.
								FlatToolbarItem changeItem = new FlatToolbarItem(0);
								changeItem.Name = ("ChangeFlatTickerTapeItem");
								changeItem.ItemText = "";
								changeItem.TextColor = ObtaRia.Main.CurrentTheme.TickerTape_Change_UpColor;
								changeItem.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
								changeItem.ContentPadding = controlPadding;
								item2.Items.Add(changeItem);

								// Child 4, change percent, written and recoloured by
								// HandleQuoteMessage. The order of children 0 to 5 must stay as
								// built here, because updates address them by position.
								FlatToolbarItem percentItem = new FlatToolbarItem(0);
								percentItem.Name = ("PercentFlatTickerTapeItem");
								percentItem.ItemText = "";
								percentItem.TextColor = ObtaRia.Main.CurrentTheme.TickerTape_Change_UpColor;
								percentItem.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
								percentItem.ContentPadding = controlPadding;
								item2.Items.Add(percentItem);

								// Child 5, the separator image between symbols.
								FlatToolbarItem item_Item9 = new FlatToolbarItem(0);
								item_Item9.Name = ("Seperator_FlatTickerTapeItem");
								item_Item9.Image = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Separator;
								item2.Items.Add(item_Item9);
								// Sizing waits for the next paint, where
								// processRecomputeSizeRequest has a Graphics to measure with.
								item2.requestToRecomputeSize();
							}
							// The service then reads QuoteSymbols and QuoteRealTimeColumns again
							// to match the new items.
							QuotesTopicService.Instance.SubscribedTopicsUpdated(this);

							if (this._scrollingAnimation != null)
							{
								AnimationService.Instance.ResetAnimation(_scrollingAnimation);
							}
							// Resetting to 0 makes the next paint lead with the first symbol of
							// the new list.
							LastUpdatedItemIndex = 0;
							MouseInside = false;
						}
					}
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		#endregion

		#region Event hanlders

		/// <summary>
		/// Reacts to a single left click while an item is hovered, opening the screen selected by
		/// AppProperties.DblClickScreen for that symbol. Other buttons and clicks with nothing
		/// hovered only log the click.
		/// </summary>
		private void TickerTapeItem_Click(object sender, MouseEventArgs e)
		{
			try
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.TickerTape_Clicked, "", "");
				if (e.Button == MouseButtons.Left && HoverItem != null)
				{

					string lSelectedCompany = HoverItem.Name;

					switch (AppProperties.DblClickScreen)
					{
						case ColumnDoubleClickWindow.Quote:
							DockableScreensService.Instance.OpenDockableWindow(new DetailedQuoteScreenParams(lSelectedCompany));
							break;

						case ColumnDoubleClickWindow.Chart:
							// This case takes its symbol from HoverItem, like the others.
							DockableScreensService.Instance.OpenDockableWindow(new ChartScreenParams(lSelectedCompany));
							break;

						// Market depth screens are opened with NeedToRecaculateScreenSize set.
						case ColumnDoubleClickWindow.MarketDepthByPrice:
							MarketDepthByPriceScreenParams priceScreenParams = new MarketDepthByPriceScreenParams(lSelectedCompany);
							priceScreenParams.NeedToRecaculateScreenSize = true;
							DockableScreensService.Instance.OpenDockableWindow(priceScreenParams);
							break;

						case ColumnDoubleClickWindow.MarketDepthByOrder:
							MarketDepthByOrdersScreenParams orderScreenParams = new MarketDepthByOrdersScreenParams(lSelectedCompany);
							orderScreenParams.NeedToRecaculateScreenSize = true;
							DockableScreensService.Instance.OpenDockableWindow(orderScreenParams);
							break;

						case ColumnDoubleClickWindow.Trades:
							DockableScreensService.Instance.OpenDockableWindow(new CompanyTradesScreenParams(lSelectedCompany));
							break;

						case ColumnDoubleClickWindow.Trades_Summary:
							CompanyTradesSummaryScreenParams TS_params = new CompanyTradesSummaryScreenParams(lSelectedCompany);
							TS_params.CompanyTradeSummaryType = CompanyTradeSummary_Type.TS;
							DockableScreensService.Instance.OpenDockableWindow(TS_params);
							break;

						case ColumnDoubleClickWindow.Trades_Summary_TopUp:
							CompanyTradesSummaryScreenParams TSTop_params = new CompanyTradesSummaryScreenParams(lSelectedCompany);
							TSTop_params.CompanyTradeSummaryType = CompanyTradeSummary_Type.TS_TOP_UP;
							DockableScreensService.Instance.OpenDockableWindow(TSTop_params);
							break;

						case ColumnDoubleClickWindow.Trades_Summary_TopDown:
							CompanyTradesSummaryScreenParams TSTop_Down_params = new CompanyTradesSummaryScreenParams(lSelectedCompany);
							TSTop_Down_params.CompanyTradeSummaryType = CompanyTradeSummary_Type.TS_TOP_DOWN;
							DockableScreensService.Instance.OpenDockableWindow(TSTop_Down_params);
							break;

						case ColumnDoubleClickWindow.Liquidity:
							InstantLiquidityScreenParams instantliquiditybyPriceScreenParams = new InstantLiquidityScreenParams(lSelectedCompany);
							instantliquiditybyPriceScreenParams.InstantLiquidityType = InstantLiquidity_Type.ByPrice;
							DockableScreensService.Instance.OpenDockableWindow(instantliquiditybyPriceScreenParams);
							break;

						case ColumnDoubleClickWindow.Liquidity_AllDayLiquidity:
							InstantLiquidityScreenParams instantliquiditybyOrdersScreenParams = new InstantLiquidityScreenParams(lSelectedCompany);
							instantliquiditybyOrdersScreenParams.InstantLiquidityType = InstantLiquidity_Type.ByOrders;
							DockableScreensService.Instance.OpenDockableWindow(instantliquiditybyOrdersScreenParams);
							break;

						case ColumnDoubleClickWindow.Liquidity_History:
							DockableScreensService.Instance.OpenDockableWindow(new HistoricalLiquidityScreenParams(lSelectedCompany));
							break;

						case ColumnDoubleClickWindow.Announcements:
							DockableScreensService.Instance.OpenDockableWindow(new CompanyAnnouncementsScreenParams(lSelectedCompany));
							break;

						case ColumnDoubleClickWindow.MyScreen:

							DockableScreensService.Instance.OpenDockableWindow(new MyScreenParams(lSelectedCompany));
							break;

						// Alerts, risk alert and broker prediction selections open nothing from
						// the tape.
						case ColumnDoubleClickWindow.Alerts:
							break;
						case ColumnDoubleClickWindow.RiskAlert:
							break;
						case ColumnDoubleClickWindow.BrokerPrediction:
							break;

						case ColumnDoubleClickWindow.FinancialAnalysis:
							DockableScreensService.Instance.OpenDockableWindow(new CompanyFinancialDataScreenParams());
							break;

						default:
							break;
					}
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		#endregion

		#region private helpers








		/// <summary>
		/// Copies the cached bitmaps out, clears the cache, then disposes the copies, so the cache
		/// never holds a disposed bitmap.
		/// </summary>
		private void ClearBitmaps()
		{
			try
			{
				List<Bitmap> myBitmaps = new List<Bitmap>();
				foreach (Bitmap bitmap in fixedItemsDictionary.Values)
				{
					myBitmaps.Add(bitmap);
				}
				fixedItemsDictionary.Clear();
				foreach (Bitmap bitmap in myBitmaps)
				{
					bitmap.Dispose();
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Applies only the fields present in ChangedData to the symbol's item, using formatted
		/// values for price and change. A non-numeric percent shows "-----"; a numeric one is shown
		/// with two decimals, so 1.2345 becomes "1.23". A change of zero or more uses the up arrow
		/// and colour, a negative one the down pair.
		/// </summary>
		private void HandleQuoteMessage(QuoteMessage update)
		{
			try
			{
				string symbol = update.CompanyInfo.Symbol;

				// Updates for symbols not on the tape are ignored apart from the bitmap removal
				// below.
				if (AllItems.Contains(symbol))
				{
					FlatTickerTapeItem item = (FlatTickerTapeItem)AllItems[symbol];

					string lastPrice = update.ChangedData.ContainsKey(QuoteColumnNames.LastTradePrice) ? update.ChangedData[QuoteColumnNames.LastTradePrice].OriginalValue : null;
					string change = update.ChangedData.ContainsKey(QuoteColumnNames.Change) ? update.ChangedData[QuoteColumnNames.Change].OriginalValue : null;
					string changePercent = update.ChangedData.ContainsKey(QuoteColumnNames.ChangePercent) ? update.ChangedData[QuoteColumnNames.ChangePercent].OriginalValue : null;
					if (lastPrice != null)
					{
						item.GetItemAt(1).ItemText = update.ChangedData[QuoteColumnNames.LastTradePrice].FormattedValue;
					}
					if (change != null)
					{
						item.GetItemAt(3).ItemText = update.ChangedData[QuoteColumnNames.Change].FormattedValue;
					}
					if (changePercent != null)
					{
						string changeString = "-----";
						if (ConversionUtils.IsNumeric(changePercent))
						{
							changeString = string.Format("{0:0.00}", update.ChangedData[QuoteColumnNames.ChangePercent].DoubleValue);
						}
						item.GetItemAt(4).ItemText = changeString;
					}
					if (change != null && ConversionUtils.IsNumeric(change))
					{
						double changeValue = update.ChangedData[QuoteColumnNames.Change].DoubleValue;
						if (0 <= changeValue)
						{
							((FlatToolbarItem)item.Items.Elements[2]).Image = ObtaRia.Main.CurrentTheme.TickerTape_Change_Up;
							item.GetItemAt(3).TextColor = ObtaRia.Main.CurrentTheme.TickerTape_Change_UpColor;
							item.GetItemAt(4).TextColor = ObtaRia.Main.CurrentTheme.TickerTape_Change_UpColor;
						}
						else
						{
							((FlatToolbarItem)item.Items.Elements[2]).Image = ObtaRia.Main.CurrentTheme.TickerTape_Change_Down;
							item.GetItemAt(3).TextColor = ObtaRia.Main.CurrentTheme.TickerTape_Change_DownColor;
							item.GetItemAt(4).TextColor = ObtaRia.Main.CurrentTheme.TickerTape_Change_DownColor;
						}
					}
					// Sizing of the item is deferred until paint time, when a Graphics object is available
					item.requestToRecomputeSize();

				}
				// Dropping the cached bitmap forces the updated item to be re-rendered with its
				// new text and size on the next paint.
				RemoveBitmap(symbol);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Disposes and removes the cached bitmap for the symbol if there is one; a missing entry
		/// is a no-op.
		/// </summary>
		private void RemoveBitmap(string symbol)
		{
			try
			{
				// Remove the bitmap of the item about to be updated - It is recreated at paint time.
				if (fixedItemsDictionary.ContainsKey(symbol))
				{
					((Bitmap)fixedItemsDictionary[symbol]).Dispose();
					fixedItemsDictionary.Remove(symbol);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		#endregion

		#region Public functions

		public override Size ActualSize
		{
			get
			{
				// A fixed, very wide width and the control's own height.
				return new Size(
						// Width: 
						800,  // very wide
							  // Height:
						Height
					   );
			}
		}

		/// <summary>
		/// Adds the item only if its symbol is not already a key, so the first item for a symbol
		/// wins.
		/// </summary>
		public void AddItem(string symbol, FlatTickerTapeItem item)
		{
			if (!AllItems.Contains(symbol))
			{
				AllItems.Add(symbol, item);
			}
		}

		/// <summary>
		/// Clears hover state and repaints, and that paint resumes the scroll because MouseInside
		/// is now false.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			if (HoverItem != null)
			{
				HoverItem.HandleMouseLeave();
			}
			MouseInside = false;
			HoverItem = null;
			CursorPoint = new Point();
			this.Invalidate();
		}

		/// <summary>
		/// Starts hit-testing from a cleared hover; the repaint it triggers pauses the scroll.
		/// </summary>
		protected override void OnMouseEnter(EventArgs e)
		{
			MouseInside = true;
			HoverItem = null;
			CursorPoint = new Point();
			this.Invalidate();
		}

		/// <summary>
		/// Y is pinned to 15 so hover depends only on the cursor's horizontal position, while point
		/// keeps the true location for the hovered item.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			CursorPoint = e.Location;
			CursorPoint.Y = 15;
			point = e.Location;
			this.Invalidate();
		}



		#region  IAnimatedControl

		/// <summary>
		/// Scroll offset written by the animation through SetAnimatedPropertyValue; DoPaintMe
		/// derives every item's X position from it.
		/// </summary>
		public int FirstVisibleItemPosition { get; set; }

		#endregion


		/// <summary>
		/// Painting is routed through DrawingUtils.paintMe with this control.
		/// </summary>
		protected override void OnPaint(PaintEventArgs paintEventArgs)
		{
			DrawingUtils.paintMe(this, paintEventArgs);
		}

		/// <summary>
		/// Draws the visible items. Each item's background and content are rendered once into a cached bitmap
		/// that is reused on later paints until the item is updated; the hovered item is drawn directly.
		/// </summary>
		public override void DoPaintMe(PaintEventArgs e)
		{
			// Nothing is drawn and no animation starts while AllItems is empty.
			lock (lockObject)
			{
				if (AllItems.Count != 0)
				{
					try
					{
						// Starts the scroll on the first paint and on the first paint after the
						// tape is hidden, since OnHideToolbar leaves the field null.
						if (this._scrollingAnimation == null)
						{
							StartAnimation();
						}
						int sumWidth = 0;
						int index = LastUpdatedItemIndex;
						Rectangle lastItemRectangle = Rectangle.Empty;
						bool lastItemIsHover = false;
						// Lays items out one after another starting at LastUpdatedItemIndex,
						// wrapping to index 0, until an item lies beyond the far edge. A list
						// narrower than the strip therefore repeats its items to fill it. The item
						// that ends the loop is not drawn.
						while (true)
						{
							FlatTickerTapeItem item = (FlatTickerTapeItem)AllItems[index];

							item.processRecomputeSizeRequest(e.Graphics);

							// Right to left, items stack leftward from the right edge: with Width
							// 800, offset 0 and a 150-wide first item, it sits at X 650 and the
							// next 120-wide one at X 530.
							if (IsRightToLeft)
							{
								sumWidth = sumWidth + item.Width;
								item.Location = new Point(FirstVisibleItemPosition + this.Width - sumWidth, 1);
								// Only the first item laid out is recorded; its position later
								// decides whether it has fully scrolled off.
								if (lastItemRectangle.IsEmpty)
								{

									lastItemRectangle = new Rectangle(item.Location, item.Size);
								}

								if (item.Location.X + item.Width < 0)
								{
									break;
								}

							}
							else
							{
								// Left to right, with Width 800 and offset 800 the first item
								// starts at X 0; as the offset falls toward 0 the whole row shifts
								// left.
								item.Location = new Point(FirstVisibleItemPosition - this.Width + sumWidth, 1);
								sumWidth = sumWidth + item.Width;
								if (lastItemRectangle.IsEmpty)
								{
									lastItemRectangle = new Rectangle(item.Location, item.Size);
								}

								if (item.Location.X > this.Width)
								{
									break;
								}

							}
							// Reuses the symbol's cached bitmap, or renders one at the item's
							// current size with the background brush and no hover styling.
							Bitmap bitmapItem = null;
							if (fixedItemsDictionary.ContainsKey(item.Name))
							{
								bitmapItem = (Bitmap)fixedItemsDictionary[item.Name];
							}
							else
							{
								bitmapItem = new Bitmap(item.Width, item.Height);
								fixedItemsDictionary.Add(item.Name, bitmapItem);

								using (Graphics g = Graphics.FromImage(bitmapItem))
								{
									g.FillRectangle(backgroundBrush, new Rectangle(0, 0, bitmapItem.Width, bitmapItem.Height));
									item.DrawMenuItem(g, new Rectangle(0, 0, bitmapItem.Width, bitmapItem.Height), false, this.RightToLeft == RightToLeft.Yes,
										 false, Color.Empty, Color.Empty, Color.Empty, Color.Empty);
								}
							}
							// When the mouse is outside, the hover flag stays false and every item
							// draws from its bitmap.
							if (MouseInside)
							{
								lastItemIsHover = item.ClientRect.Contains(CursorPoint);
							}
							// The hovered item is drawn live with the theme hover colours and
							// border instead of from the cache.
							if (MouseInside && lastItemIsHover)
							{
								HoverItem = item;
								Color gradientEndColor = ObtaRia.Main.CurrentTheme.TickerTape_Hover_BackgroundColor;
								Color borderColor = ObtaRia.Main.CurrentTheme.TickerTape_Hover_BorderColor;

								item.DrawMenuItem(e.Graphics, item.ClientRect, true, this.RightToLeft == RightToLeft.Yes,
									false, gradientEndColor, gradientEndColor, borderColor, Color.Empty);
							}
							else
							{
								e.Graphics.DrawImageUnscaled(bitmapItem, new Point(item.ClientRect.X, item.ClientRect.Y));
							}
							index = index + 1;
							if (index == AllItems.Count)
							{
								index = 0;
							}
						}
						// Scrolling stays paused for as long as the mouse is over the control.
						if (MouseInside)
						{
							if (HoverItem != null)
							{
								HoverItem.HandleMouseMove(this.point, this);
							}
							AnimationService.Instance.PauseAnimation(this._scrollingAnimation);
						}
						else
						{
							AnimationService.Instance.ResumeAnimation(this._scrollingAnimation);
						}
						// Once the leading item has fully left the strip (left to right, its right
						// edge below 0: with Width 800 and item width 150 that is an offset below
						// 650), its bitmap is dropped, the next item becomes the leader and the
						// animation is reset so the next pass starts from it.
						if ((!IsRightToLeft && lastItemRectangle.Location.X + lastItemRectangle.Width < 0) || (IsRightToLeft && lastItemRectangle.Location.X > Width))
						{
							FlatTickerTapeItem item = (FlatTickerTapeItem)AllItems[LastUpdatedItemIndex];
							RemoveBitmap(item.Name);
							LastUpdatedItemIndex = LastUpdatedItemIndex + 1;
							if (LastUpdatedItemIndex == AllItems.Count)
							{
								LastUpdatedItemIndex = 0;
							}
							AnimationService.Instance.ResetAnimation(this._scrollingAnimation);
						}
					}
					catch (Exception ex)
					{
						ServerLogger.Instance.LogError(ex);
					}
				}
			}
		}

		#region animation



		// The animation runs from one edge of the control to the opposite edge; the items are laid out
		// relative to FirstVisibleItemPosition in DoPaintMe.
		private void StartAnimation()
		{
			// The start and end are the control's own client edges, 0 and Width.
			// Each restart uses the current width and speed.
			if (_scrollingAnimation != null)
			{
				// The previous animation is disposed before a new one replaces it, so only one
				// drives the offset.
				_scrollingAnimation.Dispose();
			}
			// Left to right the offset runs from Width down to 0, which moves the first item from
			// X 0 to X minus Width; right to left it runs from 0 up to Width.
			FirstVisibleItemPosition = IsRightToLeft ? 0 : this.Width;
			int animationDuration = AnimationService.Instance.GetAnimationDuration(this.Width, (int)AppProperties.Speed, 40);
			int end = IsRightToLeft ? this.Width : 0;
			_scrollingAnimation = new NumericAnimationObject(this, "FirstVisibleItemPosition", animationDuration, end, null);
			AnimationService.Instance.StartAnimation(_scrollingAnimation);
		}
		#endregion


		/// <summary>
		/// The repaint starts a new animation if hiding left none.
		/// </summary>
		public void OnShowToolbar()
		{
			this.Invalidate();
		}

		/// <summary>
		/// Disposes and clears the animation; resize and speed changes then skip restarting, and
		/// the next paint creates a fresh one.
		/// </summary>
		public void OnHideToolbar()
		{
			if (this._scrollingAnimation != null)
			{
				this._scrollingAnimation.Dispose();
			}
			this._scrollingAnimation = null;
		}

		/// <summary>
		/// Only a running animation is restarted; a hidden tape stays stopped.
		/// </summary>
		private void TickerTapeControl_SizeChanged(object sender, EventArgs e)
		{
			if (this._scrollingAnimation != null)
			{
				this.StartAnimation();
			}
		}
		/// <summary>
		/// Unregisters from the watchlist service and disposes any animation when the control is
		/// disposed.
		/// </summary>
		public void TickerTapeControl_Disposed(object sender, EventArgs e)
		{
			WatchlistsService.Instance.RemoverSubscriber(this);
			if (this._scrollingAnimation != null)
			{
				this._scrollingAnimation.Dispose();
			}
		}

		public bool IsControlSupportsTransparentBackColor()
		{
			return false;
		}

		/// <summary>
		/// The animation has a single target property, so propertyName is ignored; each value
		/// change repaints the strip.
		/// </summary>
		public void SetAnimatedPropertyValue(string propertyName, int value)
		{
			this.FirstVisibleItemPosition = value;
			this.Invalidate();
		}

		public int GetAnimatedPropertyValue(string propertyName)
		{
			return this.FirstVisibleItemPosition;
		}


		/// <summary>
		/// Keys and item names are the same symbols, since SetWatchlist keys each item by its Name.
		/// </summary>
		public HashSet<string> QuoteSymbols()
		{
			HashSet<string> symbols = new HashSet<string>();
			foreach (string symbol in AllItems.Keys)
			{
				FlatTickerTapeItem item = (FlatTickerTapeItem)AllItems[symbol];
				symbols.Add(item.Name);
			}

			return symbols;

		}

		/// <summary>
		/// The three columns HandleQuoteMessage reads: last trade price, change and change percent.
		/// </summary>
		public HashSet<string> QuoteRealTimeColumns()
		{
			HashSet<string> dynamicColumnNames = new HashSet<string>();

			dynamicColumnNames.Add(QuoteColumnNames.LastTradePrice);
			dynamicColumnNames.Add(QuoteColumnNames.Change);
			dynamicColumnNames.Add(QuoteColumnNames.ChangePercent);

			return dynamicColumnNames;
		}

		public string QuoteFilterID()
		{
			return TickerChartQuoteFilterIDs.TickerTapeControl;
		}

		/// <summary>
		/// Updates are dropped once the control is disposed or before its window handle exists;
		/// entries without CompanyInfo are skipped.
		/// </summary>
		public void PushQuoteUpdates(List<QuoteMessage> updates)
		{
			if (this.IsDisposed || !this.IsHandleCreated)
			{
				return;
			}

			foreach (QuoteMessage update in updates)
			{
				if (update.CompanyInfo != null)
				{
					HandleQuoteMessage(update);
				}
			}

		}

		public List<string> GetSelectedSymbols()
		{
			return null;
		}


		#endregion

		/// <summary>
		/// Explicit implementation for the animation contract, answering from the base control's
		/// handle state.
		/// </summary>
		bool IAnimatedControl.IsHandleCreated
		{
			get
			{
				return base.IsHandleCreated;
			}
		}


	}
}
