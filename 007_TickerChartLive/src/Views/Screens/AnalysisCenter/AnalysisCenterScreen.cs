/*
 * Shows a dockable list of community analysis posts for one market, either from all analysts or
 * from one chosen analyst, with a toolbar for market, analyst and refresh, plus a sort control and
 * a pagination bar. Choosing a market sets WatchListID, which asks the analysis service for that
 * market's analysts; FillAnalysts rebuilds the analyst menu and then calls SetWatchList, which
 * requests one page of posts whose result arrives in PublishBulkRealTimeData. Changing the
 * analyst, sort order, page or pressing refresh goes straight to SetWatchList. Real-time pushes
 * edit the cached _lstAnalysis and redraw it, and the screen registers for them on Load and
 * unregisters on Dispose. On closing, the current settings are written back as the default
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls;
using FenvoVo.Menu;
using FenvoVo.Menu.Toolbar;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.Community.Analysis;
using TickerChartLive.Views.Controls.Watchlist;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using ObtaRia;

namespace TickerChartLive.Views.Screens.AnalysisCenter
{
	/// <summary> Analysis Center Screen. </summary>
	public class AnalysisCenterScreen :  TCDockContent, IScreen, IAnalysisSubscriber
	{
		/// <summary>
		/// Passed as the first format argument of the publisher profile link in
		/// PaginationBar_SeeMoreClicked.
		/// </summary>
		private const string OLK_PROJECT_ID_ANALYST = "E2nC8PpKP8o65vWcXXrnNZ5dn9lqHL+n";
		/// <summary>
		/// Sentinel for "all analysts": when SelectedAnalyst equals it, SetWatchList requests
		/// market-wide analysis, IsPassCondition skips the author check, and it is the Tag of the
		/// "All Analysts" menu item and the first argument of the market page link.
		/// </summary>
		private const string OLK_PROJECT_ID_MARKET  = TickerChartLib.LorriLix.AllAnalyst;
		/// <summary>
		/// Backing field for WatchListID; Reset writes it directly so that HandleWatchlistChanged
		/// runs only once.
		/// </summary>
		private string _watchListID;
		/// <summary>
		/// Holds an analyst nick name, taken from a menu item's Tag, or the all-analysts sentinel.
		/// </summary>
		private string _selectedAnalyst;
		private TickerChartLive_Properties.AnalysisOrderBy _orderBy;
		/// <summary>
		/// Created from the saved defaults in the constructor; GetProperties writes the live state
		/// into this same instance and returns it.
		/// </summary>
		private TickerChartLive_Properties.clsAnalysisCenterProperties _properties;
		private CustomGroupBox _groupBox;
		private SortByControl _sortByControl;
		private AnalysisContainerControl _analysisContainer;
		internal CustomAutoHideToolbar _flatToolbar;
		private MarketsFlatAutoHideToolbarItemControl _marketsToolbarItem;
		private FlatAutoHideToolbarSeprator _seprator_1;
		private FlatAutoHideToolbarItem _analystsToolbarItem;
		private FlatAutoHideToolbarItem _refreshToolbarItem;
		/// <summary>
		/// The posts currently shown: replaced by each bulk result and edited in place by real-time
		/// pushes; never null, because the constructor creates it before any callback can arrive.
		/// </summary>
		private List<AnalysisInfo> _lstAnalysis;
		private System.ComponentModel.IContainer components;

		public override ScreenType Type
		{
			get
			{
				return ScreenType.AnalysisCenter;
			}
		}

		public override Size DefaultSize
		{
			get
			{
				return new Size(1020, 750);
			}
		}

		/// <summary>
		/// Reads the saved properties rather than _watchListID, so after a market change it returns
		/// the old value until GetProperties copies the field back.
		/// </summary>
		public override string GetWatchlistID()
		{
			return _properties.WatchlistID;
		}

		/// <summary>
		/// Gets the value that indicate if the specific features of the screen are authorized, to be used for the dockable feature.<br />
		/// If the screen has specific features (e.g, Financial Modeling and Technical Analysis) check if the user is authorized for it.<br />
		/// If this value equals to False, the base method CanOpenScreenWindow should return False.
		/// </summary>
		protected override bool IsScreenSpecificFeaturesAreAuthorized
		{
			get
			{
				// Both checks must pass: the user needs the community feature, and the number of
				// open screens of this type must be within the limit.
				if (!Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.CommunityPortal))
					return false;

				if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(this.Type))
					return false;

				return true;
			}
		}

		/// <summary> Gets window title info. </summary>
		/// <returns> The window title info. </returns>
		public override TickerChartDocking.Docking.IWindowTitleInfo GetWindowTitleInfo()
		{
			// A custom title wins; the default title is built only when the custom text is null or
			// empty.
			var _windowTitleInfo = new WindowTitleInfo { Title = new TickerChartDocking.Docking.WindowTitleTextItem(CustomTitle) };

			if (string.IsNullOrEmpty(_windowTitleInfo.Title.Text))
			{
				var _title = TcTextTranslation.ArabizingFormText("Analysis Center", 0);

				// Each known toolbar label is appended in brackets, giving for example "Analysis
				// Center (market) (Analyst: name)".
				if (this._marketsToolbarItem.ItemText != null)
					_title = string.Format("{0} ({1})", _title, this._marketsToolbarItem.ItemText);

				if (this._analystsToolbarItem.ItemText != null)
					_title = string.Format("{0} ({1})", _title, this._analystsToolbarItem.ItemText);

				_windowTitleInfo.Title = new TickerChartDocking.Docking.WindowTitleTextItem(_title);
			}

			return _windowTitleInfo;
		}

		protected override string GetPersistString()
		{
			// Gives the type's full name, a comma and the window GUID, so each saved layout entry
			// identifies both the screen class and its window.
			return this.GetType().ToString() + "," + WindowGUID;
		}

		#region ===| Properties |===

		/// <summary> Gets or sets the selected watchlist id. </summary>
		/// <value> The watch list id. </value>
		public string WatchListID
		{
			get
			{
				return this._watchListID;
			}
			set
			{
				this._watchListID = value;
				// Every assignment, including one with an unchanged value, reloads the analyst
				// list; the posts are then reloaded from FillAnalysts when that list arrives.
				this.HandleWatchlistChanged();
			}
		}

		/// <summary> Gets or sets the name of the selected analyst. </summary>
		/// <value> The name of the selected analyst. </value>
		public string SelectedAnalyst
		{
			get
			{
				return this._selectedAnalyst;
			}
			set
			{
				this._selectedAnalyst = value;
				// Reloads the posts immediately, using the current watchlist, sort order and page.
				this.SetWatchList();
			}
		}

		/// <summary> Gets or sets the order by. </summary>
		/// <value> The order by. </value>
		public TickerChartLive_Properties.AnalysisOrderBy OrderBy
		{
			get
			{
				return this._orderBy;
			}
			set
			{
				this._orderBy = value;
				// Reloads the posts immediately with the new order.
				this.SetWatchList();
			}
		}

		public TickerChartLive_Properties.clsProperties Properties
		{
			get
			{
				return this.GetProperties();
			}
			set
			{
				// The cast throws InvalidCastException if a properties object of another type is
				// passed.
				this.SetProperties((TickerChartLive_Properties.clsAnalysisCenterProperties) value);
			}
		}

		/// <summary> Sets the properties. </summary>
		/// <param name="properties"> The properties. </param>
		private void SetProperties(TickerChartLive_Properties.clsAnalysisCenterProperties properties)
		{
			this._properties = properties;

			// When floating, the saved size is applied to the grandparent control rather than to
			// this screen.
			if (IsFloat)
				this.Parent.Parent.Size = this._properties.ScreenSize;

			this.SetTabProperties(this._properties);

			// The order is written to the field, not the property, so it does not start a request
			// of its own.
			this._orderBy = this._properties.OrderBy;
			this._sortByControl.SetOrderBy(this._orderBy);

			base.AutoLink = this._properties.AutoLink;
			// The analyst is set before the watchlist so that FillAnalysts, reached through the
			// WatchListID setter, can match it and label the menu; the setter also sends a request
			// for the old watchlist that the later reload supersedes.
			this.SelectedAnalyst = this._properties.AnalystId;
			this.WatchListID = this._properties.WatchlistID;
		}

		/// <summary> Gets the properties. </summary>
		/// <returns> The properties. </returns>
		private TickerChartLive_Properties.clsAnalysisCenterProperties GetProperties()
		{
			this._properties.WindowGUID = this.WindowGUID;

			// Mirrors SetProperties: the size is read from the grandparent only while the screen
			// floats.
			if (this.IsFloat)
				this._properties.ScreenSize = this.Parent.Parent.Size;

			this.GetTabProperties(this._properties);
			this._properties.AnalystId = this.SelectedAnalyst;
			this._properties.AutoLink = base.AutoLink;
			this._properties.OrderBy = this._orderBy;
			this._properties.WatchlistID = this.WatchListID;

			return this._properties;
		}
		#endregion

		/// <summary> Initializes a new instance of the <see cref="AnalysisCenterScreen"/> class. </summary>
		public AnalysisCenterScreen()
		{
			// Start as "all analysts"; LoadFlatToolbarDefaults later replaces this with the saved
			// analyst id.
			this._selectedAnalyst = OLK_PROJECT_ID_MARKET;
			this._lstAnalysis = new List<AnalysisInfo>();
			this.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;

			this.InitializeComponent();

			this.InitDesigner();
			// Defaults are read after the controls exist and before the toolbar defaults, which
			// need both the markets item and these properties.
			this._properties = (TickerChartLive_Properties.clsAnalysisCenterProperties) TickerChartLive_Properties.clsPropertiesReadWrite.ReadDefaultProperties(typeof(TickerChartLive_Properties.clsAnalysisCenterProperties));

			this.SetControlsDirection();
			this.SetControlsText();
			this.UpdateLocation();
			this.InitFlatToolbar();
			this.Toolbar = this._flatToolbar;
			// Sets the fields without their setters, so no request is sent until the WatchListID
			// assignment below starts the first load.
			this.LoadFlatToolbarDefaults();

			this.WatchListID = this._properties.WatchlistID;

			// Handlers are attached last, so registering for pushes happens only when the form
			// loads.
			this.Load += this.AnalysisCenterScreen_Load;
			this.FormClosing += this.AnalysisCenterScreen_Closing;
			this.Disposed += this.AnalysisCenterScreen_Disposed;
		}

		private void SetWatchList()
		{
			// Returns early when the screen has been disposed, because this method also runs from
			// service callbacks.
			if (IsDisposed)
				return;

			this._analysisContainer.ClearControls();
			// The market label, its Tag and the window title are refreshed before the request, so
			// they reflect the new choice while loading.
			this._marketsToolbarItem.UpdateMarketText(this.WatchListID);
			this._marketsToolbarItem.Tag = this.WatchListID;
			this.UpdateWindowTitle();

			this._analysisContainer.ShowLoadingImage();

			// The service works with market ids, so the watchlist abbreviation is mapped first.
			var _market_id = MarketsInfoService.Instance.MarketIDByAbrv(this.WatchListID);
			// The date order (LatestToOld) maps to descending; popularity sends "ASC".
			var _orderBy = ((OrderBy == TickerChartLive_Properties.AnalysisOrderBy.LatestToOld) ? "DESC" : "ASC");
			// Callers that reset the pagination bar before reaching here (refresh, sort change,
			// market selection) request the first page; a page click requests the page chosen.
			var _page = this._analysisContainer.paginationBar.SelectedPage;

			// The sentinel selects the market-wide query; any other value is sent as the analyst
			// identifier, and both paths deliver their result to PublishBulkRealTimeData.
			if (this.SelectedAnalyst == OLK_PROJECT_ID_MARKET)
				TickerChartLive.Services.Community.Analysis.AnalysisService.Instance.GetMarketAnalysis(_market_id, _orderBy, _page, PublishBulkRealTimeData);
			else
				TickerChartLive.Services.Community.Analysis.AnalysisService.Instance.GetAnalystAnalysis(SelectedAnalyst, _orderBy, _page, PublishBulkRealTimeData);
		}

		private void HandleWatchlistChanged()
		{
			// The loading image shown here is hidden by FillAnalysts when the list arrives.
			this._analysisContainer.ShowLoadingImage();
			
			var _market_id = MarketsInfoService.Instance.MarketIDByAbrv(this.WatchListID);
			TickerChartLive.Services.Community.Analysis.AnalysisService.Instance.GetAnalystsList(_market_id, this.FillAnalysts);
		}

		private void PublishBulkRealTimeData(List<TickerChartLive.Services.Community.Analysis.AnalysisInfo> lstAnalysis)
		{
			try
			{
				// Results that arrive before the window handle exists, or after it is gone, are
				// dropped and the cache keeps its old content.
				if (IsHandleCreated == false)
					return;

				this._analysisContainer.ShowLoadingImage();

				// The list object itself is cached, not a copy, so push handlers later edit the
				// same list that was filled.
				this._lstAnalysis = lstAnalysis;
				this._analysisContainer.FillAnalysis(this._lstAnalysis);
			}
			finally
			{
				// Runs even when filling throws, so the loading image never stays on while the
				// handle exists.
				if (IsHandleCreated)
					this._analysisContainer.HideLoadingImage();
			}
		}

		/// <summary>
		/// Decides whether a pushed post belongs on the current page: its symbol must be a known
		/// company, that company's market abbreviation must equal WatchListID, and unless the
		/// sentinel is selected its author nick name must equal SelectedAnalyst. For example, with
		/// the sentinel selected, any post on a symbol of the shown market passes.
		/// </summary>
		private bool IsPassCondition(AnalysisInfo analysisInfo)
		{
			var _companyInfo = TickerChartLive.Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(analysisInfo.CompanyInfo.Symbol);
			if (_companyInfo == null)
				return false;

			if (WatchListID != _companyInfo.Market.Abrv)
				return false;

			if (SelectedAnalyst != OLK_PROJECT_ID_MARKET && analysisInfo.AuthorNickName != SelectedAnalyst)
				return false;

			return true;
		}

		private void FillAnalysts(List<TickerChartLive.Services.Community.Analysis.AnalystInfo> lstAnalysts)
		{
			// Drops the list when the window handle does not exist, and in that case no post
			// reload follows either.
			if (IsHandleCreated == false)
				return;

			this._analysisContainer.HideLoadingImage();

			// The popup is closed before its items are cleared, so it never shows a half-built
			// menu.
			this._analystsToolbarItem.HidePopupMenu();
			this._analystsToolbarItem.MenuItems.Clear();

			// The first item is always "All Analysts", tagged with the sentinel.
			var _MBI = new FlatToolbarSubItem();
			_MBI.RightToLeft = this._analystsToolbarItem.RightToLeft;
			_MBI.ItemText = TcTextTranslation.ArabizingFormText("All Analysts", 4);
			_MBI.Tag = OLK_PROJECT_ID_MARKET;
			_MBI.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			_MBI.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
			_MBI.ItemImage = default(Image);
			_MBI.ItemHoverImage = default(Image);
			_MBI.Click += this.Analyst_MBI_SelectedValueChanged;
			this._analystsToolbarItem.MenuItems.Add(_MBI);

			// With zero or one analyst no separator is added; with two or more it sits between
			// "All Analysts" and the names.
			if (lstAnalysts.Count > 1)
				this._analystsToolbarItem.AddSeparator();

			var _selectedAnalyst = default(AnalystInfo);
			foreach (var _analysts in lstAnalysts)
			{
				var _MBI_analyst = new FlatToolbarSubItem();
				_MBI_analyst.RightToLeft = this._analystsToolbarItem.RightToLeft;
				_MBI_analyst.ItemText = _analysts.Name;
				// The nick name, not the display name, is the Tag, so SelectedAnalyst and the
				// comparison below work on nick names.
				_MBI_analyst.Tag = _analysts.NickName;
				_MBI_analyst.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
				_MBI_analyst.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
				_MBI_analyst.ItemImage = default(Image);
				_MBI_analyst.ItemHoverImage = default(Image);
				_MBI_analyst.Click += this.Analyst_MBI_SelectedValueChanged;
				this._analystsToolbarItem.MenuItems.Add(_MBI_analyst);

				if (_analysts.NickName == SelectedAnalyst)
					_selectedAnalyst = _analysts;
			}

			// When the selected analyst is absent from the new list, only the label falls back to
			// "All Analysts"; SelectedAnalyst keeps its value.
			if (_selectedAnalyst == null)
				this._analystsToolbarItem.ItemText = _MBI.ItemText;
			else
				this._analystsToolbarItem.ItemText = TcTextTranslation.ArabizingFormText("Analyst", 2) + @": " + _selectedAnalyst.Name;

			// Loads the posts only after the menu is rebuilt, so every market change ends in a
			// fresh page request.
			this.SetWatchList();
		}

		private void UpdateSortByControlLocation()
		{
			// Aligns the sort control's right edge with the end of the container's tickets: X =
			// container X + TicketsEndLocationX − control width.
			var _sortBy_location = new Point(this._analysisContainer.Location.X + this._analysisContainer.TicketsEndLocationX - this._sortByControl.Width, this._sortByControl.Location.Y);
			if (Common.GlobalFlags.IsArabic)
				_sortBy_location = new Point(this._groupBox.Width - this._sortByControl.Size.Width - _sortBy_location.X, _sortBy_location.Y);

			this._sortByControl.Location = _sortBy_location;
		}


		#region ===| InitDesigner |===
		/// <summary> Initialize Designer. </summary>
		private void InitDesigner()
		{
			this._groupBox = new CustomGroupBox();
			this._sortByControl = new SortByControl();
			this._analysisContainer = new AnalysisContainerControl();
			this._flatToolbar = new CustomAutoHideToolbar();

			// Layout is suspended so that the bounds set below do not trigger relayout for each
			// control.
			this.SuspendLayout();

			this._flatToolbar.Dock = DockStyle.Top;
			this._flatToolbar.Location = new Point(0, 0);
			this._flatToolbar.Padding = new Padding(5);
			this._flatToolbar.Size = new Size(866, 30);
			this._flatToolbar.TabStop = true;

			this._groupBox.Dock = DockStyle.Fill;
			this._groupBox.ShowBorder = false;
			this._groupBox.BackColor = Color.Transparent;
			this._groupBox.SizeChanged += this.GroupBox_SizeChanged;

			// This uses the group box's width at creation time; GroupBox_SizeChanged recomputes
			// the position once the real size is known.
			this._sortByControl.Location = new Point((this._groupBox.Width - this._sortByControl.Width - 5), 10);
			this._sortByControl.SortByChangedEventHandler += this.SortByChangedEventHandler;

			this._analysisContainer.Location = new Point(4, this._sortByControl.Bottom + 4);
			this._analysisContainer.Size = new Size((this._groupBox.Width - 8), (this._groupBox.Height - this._analysisContainer.Top - 6));
			// Anchoring on all four sides makes the container stretch with the group box while
			// keeping its margins.
			this._analysisContainer.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this._analysisContainer.paginationBar.PageSelectedEventHandler += this.PaginationBar_PageSelected;
			this._analysisContainer.paginationBar.SeeMoreClickedEventHandler += this.PaginationBar_SeeMoreClicked;
			this._analysisContainer.AnalysisLocationUpdated += this.AnalysisContainer_AnalysisLocationUpdated;

			this._groupBox.Controls.Add(this._sortByControl);
			this._groupBox.Controls.Add(this._analysisContainer);

			this.Controls.Add(this._groupBox);
			// The top-docked toolbar is added after the fill-docked group box, so WinForms docks
			// the toolbar first and the group box fills only the remaining area.
			this.Controls.Add(this._flatToolbar);
			this.ResumeLayout(false);
		}
		#endregion ===| InitDesigner |===

		#region ===| Controls |===
		/// <summary> Sets the RightToLeft property of controls. </summary>
		private void SetControlsDirection()
		{
			// Only the right-to-left language flag flips the form's direction; otherwise the
			// default is kept.
			if (Common.GlobalFlags.IsArabic != true)
				return;

			this.RightToLeft = RightToLeft.Yes;
		}

		/// <summary> Sets the Controls Text. </summary>
		private void SetControlsText()
		{
			this.Text = TcTextTranslation.ArabizingFormText("Analysis Center", 0);
		}

		/// <summary> Updates controls locations and visibilities. </summary>
		private void UpdateLocation()
		{
			// Mirrors the sort control's initial X for right-to-left layout, using the same
			// formula as UpdateSortByControlLocation.
			if (Common.GlobalFlags.IsArabic)
				this._sortByControl.Location = new Point(this._groupBox.Width - this._sortByControl.Size.Width - this._sortByControl.Location.X, this._sortByControl.Location.Y);
		}

		private void InitFlatToolbar()
		{
			if (Common.GlobalFlags.IsArabic)
				this._flatToolbar.RightToLeft = RightToLeft.Yes;


			// add markets flat menu toolbar
			this._marketsToolbarItem = new MarketsFlatAutoHideToolbarItemControl(this);
			// A market picked from this item reaches HandleWatchlistSelected, which resets paging
			// before changing the watchlist.
			this._marketsToolbarItem.MarketSelected += this.HandleWatchlistSelected;
			this._flatToolbar.Controls.Add(this._marketsToolbarItem);


			// separator							
			this._seprator_1 = new FlatAutoHideToolbarSeprator();
			this._flatToolbar.Controls.Add(this._seprator_1);


			// sort by
			this._analystsToolbarItem = new FlatAutoHideToolbarItem();
			// Starts with the "Sort By" text, but FillAnalysts fills this item's menu with
			// analysts and replaces the label.
			this._analystsToolbarItem.ItemText = TcTextTranslation.ArabizingFormText("Sort By", 2);
			this._analystsToolbarItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			this._analystsToolbarItem.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
			this._analystsToolbarItem.ItemImage = default(Image);

			if (Common.GlobalFlags.IsArabic)
				this._analystsToolbarItem.RightToLeft = System.Windows.Forms.RightToLeft.Yes;

			this._flatToolbar.Controls.Add(this._analystsToolbarItem);


			// separator							
			var _seprator_2 = new FlatAutoHideToolbarSeprator();
			this._flatToolbar.Controls.Add(_seprator_2);


			// refresh				
			this._refreshToolbarItem = new FlatAutoHideToolbarItem();
			this._refreshToolbarItem.ItemText = TcTextTranslation.ArabizingFormText("Refresh", 8);
			this._refreshToolbarItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			this._refreshToolbarItem.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
			this._refreshToolbarItem.ItemImage = ObtaRia.Main.CurrentTheme.AlertsCenter_Refresh;
			// Refresh resets to the first page and reloads the posts, without reloading the
			// analyst list.
			this._refreshToolbarItem.Click += this.Refresh_Click;

			if (Common.GlobalFlags.IsArabic)
				this._refreshToolbarItem.RightToLeft = System.Windows.Forms.RightToLeft.Yes;

			this._flatToolbar.Controls.Add(this._refreshToolbarItem);
		}

		private void LoadFlatToolbarDefaults()
		{
			this._orderBy = this._properties.OrderBy;
			this._sortByControl.SetOrderBy(this._orderBy);

			this._selectedAnalyst = this._properties.AnalystId;

			// Keeps the saved watchlist when the markets menu still offers it.
			if (this._marketsToolbarItem.IsSelectedMarketAlreadyExist(this._properties.WatchlistID))
				return;

			// Otherwise it falls back to the first market's Tag, or to an empty string when the
			// menu is empty.
			this._properties.WatchlistID = ((this._marketsToolbarItem.MenuItems.Count > 0) ? Common.ConversionUtils.ToString(this._marketsToolbarItem.MenuItems[0].Tag) : "");
		}
		#endregion ===| Controls |===


		private void HandleWatchlistSelected(string watchlistId)
		{
			// The page is reset before WatchListID changes, so the reload started through
			// FillAnalysts requests the first page.
			this._analysisContainer.paginationBar.ResetSelectedPageToFirstOne();
			this.WatchListID = watchlistId;
		}

		#region ===| Events |===

		private void Analyst_MBI_SelectedValueChanged(object sender, EventArgs e)
		{
			// The setter reloads the posts before the label and the page are updated below.
			this.SelectedAnalyst = Common.ConversionUtils.ToString(((FlatToolbarSubItem) sender).Tag);

			// The all-analysts item shows its plain text; any other item is shown as "Analyst:
			// name".
			if (this.SelectedAnalyst == OLK_PROJECT_ID_MARKET)
				this._analystsToolbarItem.ItemText = ((FlatToolbarSubItem) sender).Text;
			else
				this._analystsToolbarItem.ItemText = TcTextTranslation.ArabizingFormText("Analyst", 2) + @": " + ((FlatToolbarSubItem) sender).Text;

			this._analysisContainer.paginationBar.ResetSelectedPageToFirstOne();
			this.UpdateWindowTitle();
		}

		private void Refresh_Click(object sender, EventArgs e)
		{
			this._analysisContainer.paginationBar.ResetSelectedPageToFirstOne();
			this.SetWatchList();
		}

		private void GroupBox_SizeChanged(object sender, EventArgs eventArgs)
		{
			this.UpdateSortByControlLocation();
		}

		private void AnalysisCenterScreen_Load(object sender, EventArgs eventArgs)
		{
			// Pairs with the removal on Dispose; push callbacks reach this screen only between the
			// two.
			AnalysisService.Instance.RegisterSubscriber(this);
		}

		private void AnalysisCenterScreen_Disposed(object sender, EventArgs eventArgs)
		{
			AnalysisService.Instance.RemoveSubscriber(this);
		}

		/// <summary> Sort by event handler. </summary>
		/// <param name="sender"> Source of the event. </param>
		/// <param name="e">      Event information to send to registered event handlers. </param>
		private void SortByChangedEventHandler(object sender, EventArgs e)
		{
			this._analysisContainer.paginationBar.ResetSelectedPageToFirstOne();
			// The page is reset before the property is set, because the setter reloads immediately
			// and would otherwise request the current page.
			this.OrderBy = this._sortByControl.OrderBy;
			// Logs the new order's enum name as a form property change.
			Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.ModifyFormProperty, this.OrderBy.ToString(), "");
		}

		/// <summary> Pagination bar page selected event. </summary>
		/// <param name="sender"> Source of the event. </param>
		/// <param name="e"> Event information to send to registered event handlers. </param>
		private void PaginationBar_PageSelected(object sender, EventArgs e)
		{
			this.SetWatchList();
		}

		/// <summary> Pagination bar see more clicked. </summary>
		/// <param name="sender"> Source of the event. </param>
		/// <param name="e">      Event information to send to registered event handlers. </param>
		private void PaginationBar_SeeMoreClicked(object sender, EventArgs e)
		{
			try
			{
				// For one analyst, the publisher profile link is built from the analyst constant
				// and the nick name; otherwise the market page link is built from the sentinel and
				// the market id.
				if (this.SelectedAnalyst != OLK_PROJECT_ID_MARKET)
				{
					var _link = string.Format(Common.AppConfiguration.GetInstance.Links.Link_Community_Portal_PublisherProfile, OLK_PROJECT_ID_ANALYST, SelectedAnalyst);
					TickerChartLive.Services.Community.Analysis.AnalysisService.Instance.PrepareLinkToOpenCommunityPortalOnNewThread(_link);
				}
				else
				{
					var _marketId = TickerChartLive.Services.Markets.MarketsInfoService.Instance.MarketIDByAbrv(this.WatchListID);
					var _link = string.Format(Common.AppConfiguration.GetInstance.Links.Link_Community_Portal_MarketPage, OLK_PROJECT_ID_MARKET, _marketId);
					TickerChartLive.Services.Community.Analysis.AnalysisService.Instance.PrepareLinkToOpenCommunityPortalOnNewThread(_link);
				} 
				

			}
			catch (Exception ex)
			{
				// Errors while building or opening the link are logged and not rethrown, so the
				// click never ends the screen.
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}

		private void AnalysisContainer_AnalysisLocationUpdated(object sender, EventArgs e)
		{
			this.UpdateSortByControlLocation();
		}

		/// <summary> Analysis center screen closing. </summary>
		/// <param name="sender"> Source of the event. </param>
		/// <param name="e">      Cancel event information. </param>
		private void AnalysisCenterScreen_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Saves the current state as the default properties for new screens and marks the
			// defaults for serialization.
			TickerChartLive_Properties.clsProperties _props = this.GetProperties();
			TickerChartLive_Properties.clsPropertiesReadWrite.WriteDefaultProperties(ref _props);
			this._properties.SetNeedSerializeDefaultProperties(true);
		}
		#endregion ===| Events |===


		#region ===| IScreen |===
		/// <summary> Prints the screen. </summary>
		public void PrintScreen()
		{
		}

		/// <summary> Print preview screen. </summary>
		public void PrintPreviewScreen()
		{
		}

		/// <summary> Notify user interface for the new value of the auto link symbol. </summary>
		/// <param name="symbol"> The Symbol. </param>
		public void UpdateAutoLinkScreen(string symbol)
		{
		}

		/// <summary> Reset. </summary>
		public void Reset()
		{
			// Falls back to the first market's Tag, or an empty string, when the current watchlist
			// is no longer in the markets menu; the field is written directly so
			// HandleWatchlistChanged runs only once, below.
			if (this._marketsToolbarItem.IsSelectedMarketAlreadyExist(this.WatchListID) != true)            
                this._watchListID = ((this._marketsToolbarItem.MenuItems.Count > 0) ? Common.ConversionUtils.ToString(this._marketsToolbarItem.MenuItems[0].Tag) : "");


			// handle watchlist changed								
			this.HandleWatchlistChanged();
		}

		public void OnMarketOpenReset(string marketAbrv)
		{
		}

		public void NotesUpdated(string symbol)
		{
		}

		public string GetActiveSymbol()
		{
			// Returns the symbol of the analysis currently selected in the container.
			return this._analysisContainer.SelectedAnalysis.GetCompanySymbol();
		}
		#endregion ===| IScreen |===


		#region ===| AnalysisPush |===
		public void HandleAnalysisPushRealTime(TickerChartLive.Services.Community.Analysis.AnalysisInfo analysisInfo, bool isNew, bool isEdited, bool isDeleted)
		{
			// Posts are matched by Name, so a push identifies an existing entry by its name only.
			var _analysisIndex = this.GetAnalysisIndexByName(analysisInfo.Name);

			// Deletions skip IsPassCondition: a post with a known name is removed and the list
			// redrawn, and an unknown name changes nothing.
			if (isDeleted)
			{
				if (_analysisIndex > -1)
				{
					this._lstAnalysis.RemoveAt(_analysisIndex);
					this.PublishBulkRealTimeData(this._lstAnalysis);
				}

				return;
			}


			// check if pass selected condition 
			if (this.IsPassCondition(analysisInfo) == false)
				return;

			if (isNew)
			{
				// A new post whose name is already listed is ignored, which keeps duplicate pushes
				// out.
				if (_analysisIndex > -1)
					return;

				this._lstAnalysis.Insert(0, analysisInfo);
			}
			else if (isEdited)
			{
				// An edited post is removed and reinserted at index 0, so it moves to the top
				// whatever the sort order; an edit for an unlisted name is inserted as well.
				if (_analysisIndex > -1)
					this._lstAnalysis.RemoveAt(_analysisIndex);

				this._lstAnalysis.Insert(0, analysisInfo);
			}

			// When neither flag is set, the unchanged list is still redrawn.
			this.PublishBulkRealTimeData(this._lstAnalysis);
		}

		public void AnalysisStateUpdated(TickerChartLive.Services.Community.Analysis.AnalysisInfo analysisInfo)
		{
			// Updates only the displayed item's state; the cached _lstAnalysis is not changed.
			this._analysisContainer.UpdateAnalysisInfo(analysisInfo);
		}

		private int GetAnalysisIndexByName(string analysisName)
		{
			// Linear search that returns the first entry with that name, or -1 when none matches,
			// including on an empty list.
			for (var _loop = 0; _loop < _lstAnalysis.Count; _loop++)
			{
				if (_lstAnalysis[_loop].Name == analysisName)
					return _loop;
			}

			return -1;
		}
		#endregion ===| AnalysisPush |===


		#region ===| Component Designer generated code |===
		/// <summary> 	Clean up any resources being used. </summary>
		/// <param name="disposing"> true if managed resources should be disposed; otherwise, false. </param>
		protected override void Dispose(bool disposing)
		{
			// Only managed resources are released, and only on an explicit Dispose.
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}

			base.Dispose(disposing);
		}
		#endregion ===| Component Designer generated code |===

		/// <summary> Initializes the component. </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(950, 474);
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.components = new System.ComponentModel.Container();
			this.Text = "Analysis Center";
		}
	}
}
