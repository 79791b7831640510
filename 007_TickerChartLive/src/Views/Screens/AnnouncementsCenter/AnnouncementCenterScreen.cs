/*
 * Shows one page at a time of announcements for a single selected market in a dockable window, and
 * keeps that page current as announcements are added, updated or deleted. The constructor loads
 * saved default settings and builds the toolbar and the list. It then registers with the
 * announcements service and asks for the first page, which comes back through FillAnnouncements.
 * Picking a market or a page requests a fresh page, while live add, update and delete
 * notifications change the cached page in place. InitFlatToolbar must run before LoadDefault,
 * because LoadDefault reads the market selector it creates.
 */
namespace TickerChartLive.Views.Screens.AnnouncementsCenter
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::System.Drawing;
	using global::System.Windows.Forms;
	using global::Common;
	using global::Common.Market;
	using global::Common.ServerLogger;
	using global::FenvoVo.AutoHideToolbar;
	using global::FenvoVo.CustomControls;
	using global::TickerChartDocking.Docking;
	using global::TickerChartLive;
	using global::TickerChartLive.Loaders.Base;
	using global::TickerChartLive.Services.Announcements;
	using global::TickerChartLive.Services.Markets;
	using global::TickerChartLive.Services.Screens;
	using global::TickerChartLive.Services.TextTranslation;
	using global::TickerChartLive.Services.Watchlist;
	using global::TickerChartLive.Views.Controls.Announcement;
	using global::TickerChartLive.Views.Controls.Announcement.ContextMenu;
	using global::TickerChartLive.Views.Controls.Watchlist;
	using global::TickerChartLive.Views.Screens.TickerChartDockContent;
	using global::TickerChartLive_Properties;
	using global::ObtaRia;
	
	
	public class AnnouncementCenterScreen : TCDockContent, IScreen, IAnnouncementsSubsrciber
	{
		
		/// <summary>
		/// Starts empty and is replaced by LoadDefault during construction or when properties are
		/// applied.
		/// </summary>
		private string _watchlistID = "";
		private clsAnnouncementCenterProperties _properties;
		private AnnouncementContextMenusHandler _contextMenusHandler;
		private CustomAutoHideToolbar _toolbar;
		private Panel _panel;
		private CustomLoadingPanel loadingPanel;
		private AnnouncementContainerControl _announcementsContainerControl;
		/// <summary>
		/// The page currently on screen, keyed by announcement ID; live notifications check and
		/// edit this cache instead of fetching again.
		/// </summary>
		private Dictionary<string, AnnouncementInfo> _lastDisplayedAnnouncements;
		/// <summary>
		/// Market selector in the toolbar; its menu items' Tag values are the selectable watchlist
		/// IDs.
		/// </summary>
		private MarketsFlatAutoHideToolbarItemControl _watchlistItemControl;
		
		private System.ComponentModel.IContainer components;
		
		public override ScreenType Type
		{
			
			get
			{
				return ScreenType.AnnouncementsCenter;
			}
		}
		
		public override Size DefaultSize
		{
			
			get
			{
				return new Size(350, 637);
			}
		}
		
		public override string GetWatchlistID()
		{
			return this.WatchlistID;
		}
		
		protected override bool IsScreenSpecificFeaturesAreAuthorized
		{
			
			get
			{
				// Both checks must pass: the feature must be licensed and the open-screen limit
				// for this screen type must not be reached.
				if (!AuthorizationService.Instance.IsAuthorized(Common.FeatureType.AnnouncementsCenter))
				{
					return false;
				}
				if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(this.Type))
				{
					return false;
				}
				return true;
			}
		}
		
		public string WatchlistID
		{
			
			get
			{
				return this._watchlistID;
			}
			
			
			set
			{
				this._watchlistID = value;
			}
		}
		
		protected override string GetPersistString()
		{
			// Type name and window GUID joined by a comma, so each saved window can be matched
			// back to its own settings.
			return this.GetType().ToString() + "," + this.WindowGUID;
		}
		
		public override IWindowTitleInfo GetWindowTitleInfo()
		{
			WindowTitleInfo windowTitleInfo = new WindowTitleInfo();
			windowTitleInfo.Title = new WindowTitleTextItem(this.CustomTitle);
			// With no custom title, the title is built from the translated screen name and the
			// selected market, e.g. "Announcements Center, " followed by the selector's item text.
			if (string.IsNullOrEmpty(windowTitleInfo.Title.Text))
			{
				string text = TcTextTranslation.ArabizingFormText("Announcements Center", 3);
				if (this._watchlistItemControl != null)
				{
					text = string.Format("{0}, {1}", text, this._watchlistItemControl.ItemText);
				}
				windowTitleInfo.Title = new WindowTitleTextItem(text);
			}
			return windowTitleInfo;
		}
		
		public TickerChartLive_Properties.clsProperties Properties
		{
			
			get
			{
				return this.GetProperties();
			}
			
			
			set
			{
				this.SetProperties((clsAnnouncementCenterProperties)value);
			}
		}
		
		/// <summary>
		/// Writes the live screen state back into the shared _properties object and returns that
		/// same instance, not a copy.
		/// </summary>
		private clsAnnouncementCenterProperties GetProperties()
		{
			this._properties.WindowGUID = this.WindowGUID;
			this._properties.Title = this.CustomTitle;
			base.GetTabProperties(this._properties);
			this._properties.WatchlistID = this.WatchlistID;
			this._properties.AutoLink = base.AutoLink;
			// A floating screen saves its grandparent's size, that is the floating window's,
			// rather than its own client size.
			if (base.IsFloat)
			{
				this._properties.ScreenSize = base.Parent.Parent.Size;
			}
			return this._properties;
		}
		
		
		private void SetProperties(clsAnnouncementCenterProperties properties)
		{
			// The incoming object becomes _properties, so the LoadDefault call below sees its
			// fallbacks written back into it.
			this._properties = properties;
			this.WindowGUID = this._properties.WindowGUID;
			this.CustomTitle = this._properties.Title;
			base.SetTabProperties(this._properties);
			base.AutoLink = this._properties.AutoLink;
			if (base.IsFloat)
			{
				base.Parent.Parent.Size = this._properties.ScreenSize;
			}
			// The saved watchlist ID is validated before LoadDefault checks it against the
			// selector's menu.
			this._properties.WatchlistID = WatchlistsService.Instance.ValidateWatchlistID(this._properties.WatchlistID);
			this.LoadDefault(this._properties);
			this.RefreshAnnouncements();
		}
		
		public AnnouncementCenterScreen()
		{
			this.BackColor = Main.CurrentTheme.ChildForm_BackColor;
			// Starts from the stored defaults; SetProperties may replace them later for a restored
			// window.
			this._properties = (clsAnnouncementCenterProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsAnnouncementCenterProperties));
			this._contextMenusHandler = new AnnouncementContextMenusHandler(true);
			this.InitializeComponent();
			this.InitDesigner();
			this.InitFlatToolbar();
			base.Toolbar = this._toolbar;
			// Runs after InitFlatToolbar because LoadDefault dereferences _watchlistItemControl.
			this.LoadDefault(this._properties);
			this._lastDisplayedAnnouncements = new Dictionary<string, AnnouncementInfo>();
			// After registering, the service may call the Announcement* methods below, which rely
			// on _lastDisplayedAnnouncements already existing.
			AnnouncementsService.Instance.RegisterSubscriber(this);
			this.RefreshAnnouncements();
		}
		
		private void InitDesigner()
		{
			this._toolbar = new CustomAutoHideToolbar();
			this.loadingPanel = new CustomLoadingPanel();
			this._panel = new Panel();
			this._announcementsContainerControl = new AnnouncementContainerControl();
			base.SuspendLayout();
			
			this._toolbar.Dock = DockStyle.Top;
			this._toolbar.Location = new Point(0, 0);
			this._toolbar.Padding = new Padding(5);
			this._toolbar.TabStop = true;
			this._toolbar.RightToLeft = ((Common.GlobalFlags.IsArabic) ? (RightToLeft.Yes) : (RightToLeft.No));
			
			this.loadingPanel.Location = new Point(0, this._toolbar.Bottom);
			this.loadingPanel.Dock = DockStyle.Fill;
			
			this._panel.Dock = DockStyle.Fill;
			this._panel.Location = new Point(0, this._toolbar.Bottom);
			this._panel.BackColor = Color.Transparent;
			
			this._announcementsContainerControl.Dock = DockStyle.Fill;
			this._announcementsContainerControl.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
			this._announcementsContainerControl.AnnouncementContextMenuOnOpeningRequested += new AnnouncementContainerControl.AnnouncementContextMenuOnOpening(this._contextMenusHandler.AnnouncementContextMenu_Opening);
			// Choosing a page fetches that page from the service again; pages are not cached
			// locally.
			this._announcementsContainerControl.ctrlPaginationBar.PageSelectedEventHandler += new EventHandler(this.PaginationBar_PageSelected);
			this._announcementsContainerControl.ShowMoreAnnouncementsOption = false;
			this._announcementsContainerControl.ShowPaginationBar = true;
			this._announcementsContainerControl.AutoAdjustHeight = false;
			this._panel.Controls.Add(this._announcementsContainerControl);
			
			base.Controls.Add(this.loadingPanel);
			base.Controls.Add(this._panel);
			// The toolbar is added last so WinForms docks it first at the top, and the Fill-docked
			// panels take the area below it.
			base.Controls.Add(this._toolbar);
			base.ResumeLayout(false);
		}
		
		private void LoadDefault(clsAnnouncementCenterProperties properties)
		{
			if (!this._watchlistItemControl.IsSelectedMarketAlreadyExist(properties.WatchlistID))
			{
				this._properties.WatchlistID = ((this._watchlistItemControl.MenuItems.Count > 0) ? ConversionUtils.ToString(this._watchlistItemControl.MenuItems[0].Tag) : "");
			}
			this.WatchlistID = properties.WatchlistID;
			this._watchlistItemControl.UpdateMarketText(this.WatchlistID);
			base.UpdateWindowTitle();
		}
		
		private void RefreshAnnouncements()
		{
			try
			{
				this.loadingPanel.ShowLoadingImage();
				string watchlistID = this.WatchlistID;
				// Requests the currently selected page number, sent as a string, for the current
				// watchlist; the result arrives in FillAnnouncements.
				AnnouncementsService.Instance.GetAnnouncementsByPage(watchlistID, "", ConversionUtils.ToString(this._announcementsContainerControl.ctrlPaginationBar.SelectedPage), new AnnouncementsService.DelegateGetAnnouncementsByPageCallBack(this.FillAnnouncements));
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}
		
		private void FillAnnouncements(LoaderResponse<Dictionary<string, AnnouncementInfo>> response)
		{
			// A failed response leaves an empty dictionary, so the list is cleared instead of
			// keeping the previous page.
			this._lastDisplayedAnnouncements = new Dictionary<string, AnnouncementInfo>();
			if (response.IsSuccess)
			{
				this._lastDisplayedAnnouncements = response.Data;
			}
			this._announcementsContainerControl.FillAnnouncements(this._lastDisplayedAnnouncements, null);
			this.loadingPanel.HideLoadingImage();
		}
		
		private bool IsPassedFilterConditions(AnnouncementInfo announcement)
		{
			CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(announcement.Symbol);
			// An announcement passes only when its symbol resolves to a known company whose market
			// abbreviation equals the current WatchlistID.
			return companyInfo != null && !(companyInfo.Market.Abrv != this.WatchlistID);
		}
		
		public override bool NeedToShowPrintOptions()
		{
			return false;
		}
		
		private void PaginationBar_PageSelected(object sender, EventArgs e)
		{
			this.RefreshAnnouncements();
		}
		
		private void AnnouncementCenterScreen_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Unregisters first so the service stops pushing notifications to a closing screen.
			AnnouncementsService.Instance.UnRegisterSubscriber(this);
			clsProperties clsProperties = this.GetProperties();
			clsPropertiesReadWrite.WriteDefaultProperties(ref clsProperties);
			// Marks the stored defaults as needing to be saved, so the next new screen of this
			// type opens with this window's settings.
			this._properties.SetNeedSerializeDefaultProperties(true);
		}
		
		private void InitFlatToolbar()
		{
			if (GlobalFlags.IsArabic)
			{
				this._toolbar.RightToLeft = RightToLeft.Yes;
			}
			this._watchlistItemControl = new MarketsFlatAutoHideToolbarItemControl(this);
			this._watchlistItemControl.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			this._watchlistItemControl.ItemFont = Main.CurrentTheme.NormalFont;
			// Adds this handler to any handler already attached, instead of replacing it.
			this._watchlistItemControl.MarketSelected = (MarketsFlatAutoHideToolbarItemControl.DelegateMarketClicked)Delegate.Combine(this._watchlistItemControl.MarketSelected, new MarketsFlatAutoHideToolbarItemControl.DelegateMarketClicked(this.MarketsFlatAutoHideToolbarItemControl_MarketSelected));
			if (GlobalFlags.IsArabic)
			{
				this._watchlistItemControl.RightToLeft = RightToLeft.Yes;
			}
			this._toolbar.Controls.Add(this._watchlistItemControl);
		}
		
		private void MarketsFlatAutoHideToolbarItemControl_MarketSelected(string watchlistID)
		{
			// Goes back to page 1 before refreshing, so the new market's list opens at its first
			// page instead of the old page number.
			this._announcementsContainerControl.ctrlPaginationBar.ResetSelectedPageToFirstOne();
			this.WatchlistID = watchlistID;
			this._watchlistItemControl.UpdateMarketText(this.WatchlistID);
			base.UpdateWindowTitle();
			this.RefreshAnnouncements();
		}
		
		public void AnnouncementAdded(AnnouncementInfo announcementInfo)
		{
			// New announcements are inserted only while page 1 is shown and only if the ID is not
			// already cached; on other pages they are ignored until the next fetch.
			if (!(this._announcementsContainerControl.ctrlPaginationBar.SelectedPage != 1 || this._lastDisplayedAnnouncements.ContainsKey(announcementInfo.ID)))
			{
				if (this.IsPassedFilterConditions(announcementInfo))
				{
					this._lastDisplayedAnnouncements.Add(announcementInfo.ID, announcementInfo);
					// The new announcement is passed along with the full set so the container can
					// treat it separately from the rest.
					this._announcementsContainerControl.FillAnnouncements(this._lastDisplayedAnnouncements, announcementInfo);
				}
			}
		}
		
		public void AnnouncementDeleted(AnnouncementInfo announcementInfo)
		{
			// Only announcements on the current page are removed; the page is not refilled from
			// later pages, so it can hold fewer items until the next fetch.
			if (this._lastDisplayedAnnouncements.ContainsKey(announcementInfo.ID))
			{
				if (this.IsPassedFilterConditions(announcementInfo))
				{
					this._lastDisplayedAnnouncements.Remove(announcementInfo.ID);
					this._announcementsContainerControl.FillAnnouncements(this._lastDisplayedAnnouncements, null);
				}
			}
		}
		
		public void AnnouncementUpdated(AnnouncementInfo announcementInfo)
		{
			if (this._lastDisplayedAnnouncements.ContainsKey(announcementInfo.ID))
			{
				if (this.IsPassedFilterConditions(announcementInfo))
				{
					// Replaces the cached entry under the same ID and passes the changed item
					// along with the full set.
					this._lastDisplayedAnnouncements[announcementInfo.ID] = announcementInfo;
					this._announcementsContainerControl.FillAnnouncements(this._lastDisplayedAnnouncements, announcementInfo);
				}
			}
		}
		
		public void AnnouncementsDeleted()
		{
		}
		
		public void AnnoucemenentsViewed(string companySymbol)
		{
		}
		
		public void AnnoucementsRefresh()
		{
			// Redraws the list from data it already holds; unlike Reset, it does not request
			// anything from the service.
			this._announcementsContainerControl.Refresh();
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
		
		/// <summary>
		/// Fetches the currently selected page again for the current watchlist.
		/// </summary>
		public void Reset()
		{
			this.RefreshAnnouncements();
		}
		
		public void OnMarketOpenReset(string marketAbrv)
		{
		}
		
		public void NotesUpdated(string symbol)
		{
		}
		
		public string GetActiveSymbol()
		{
			// This screen has no single active symbol.
			return null;
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Hooks FormClosing, which is where the screen unregisters and saves its defaults, and
		/// sets the translated window text and the initial client size.
		/// </summary>
		private void InitializeComponent()
		{
			base.SuspendLayout();
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			this.FormClosing += new FormClosingEventHandler(this.AnnouncementCenterScreen_FormClosing);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(350, 637);
			this.components = new System.ComponentModel.Container();
			base.ShowInTaskbar = false;
			this.Text = TcTextTranslation.ArabizingFormText("Announcements Center", 3);
			base.ResumeLayout(false);
		}
	}
}
