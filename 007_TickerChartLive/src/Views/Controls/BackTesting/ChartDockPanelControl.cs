/*
 * Hosts the strategy back-testing chart area: a docking panel with a toolbar on top, a companies
 * watchlist docked at the left (at the right when Arabic is active) and one to four strategy chart
 * screens as documents. Toolbar and watchlist events are applied to the charts in fChartScreens,
 * changing symbol, interval or period and reloading chart data and reports. GetProperties saves
 * the dock layout together with per-chart, toolbar and watchlist settings. SetProperties restores
 * that state by rebuilding charts through GetContentFromPersistString and then calling
 * ApplyPropertiesToScreens, while LoadDefaultPage builds a fresh layout from default properties.
 * The panel registers as a watchlist subscriber of the back-testing operation when constructed and
 * unregisters when disposed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using FenvoVo.Menu.Toolbar;
using TickerChartDocking.Docking;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.ChartPeriods;
using TickerChartLive.Services.DockContentCreator;
using TickerChartLive.Views.Dialogs.BackTesting;
using TickerChartLive.Views.Screens.StrategyBackTesting;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.BackTesting
{
	public class ChartDockPanelControl : DockPanel, IStrategyBackTesting_Watchlist
	{
		#region "Attributes"

		/// <summary>
		/// The "Design" toolbar item inserted at the front of the toolbar; clicking it opens the
		/// chart layout dialog.
		/// </summary>
		internal FlatToolbarItem Tooltip_MBI;
		public StrategyBackTestingWatchlistDialog Watchlist;

		/// <summary>
		/// Current saved state of the panel. It is replaced by SetProperties and LoadDefaultPage
		/// and updated in place by GetProperties and the layout dialog.
		/// </summary>
		private clsBackTesting_DockPanel_Chart_Properties fProperties;
		/// <summary>
		/// Callback handed to LoadFromXml so each persisted content string is turned back into a
		/// screen.
		/// </summary>
		private DeserializeDockContent deserializeDock;
		internal BackTestingDockPanelToolBarControl CustomToolbar1;
		/// <summary>
		/// Strategy chart screens that toolbar and watchlist changes are applied to. It is rebuilt
		/// by LoadDesign and, during layout restore, refilled by GetContentFromPersistString.
		/// </summary>
		internal List<ChartLiveBackTestingStrategyChartScreen> fChartScreens = new List<ChartLiveBackTestingStrategyChartScreen>();
		/// <summary>
		/// Kept in step with the active document by DockPanel1_ActiveDocumentChanged. Its
		/// StrategyId is passed to the performance dialogs.
		/// </summary>
		internal ChartLiveBackTestingStrategyChartScreen ActiveStrategyChartScreen;

		#endregion

		/// <summary>
		/// Width of the watchlist's side dock portion. It uses the right portion when Arabic is
		/// active and the left portion otherwise, matching the side BuildWatchlist docks the
		/// watchlist on.
		/// </summary>
		public int WatchListWidth
		{
			get
			{
				if (Common.GlobalFlags.IsArabic)
				{
					return (int)this.DockRightPortion;
				}
				else
				{
					return (int)this.DockLeftPortion;
				}
			}
			set
			{
				if (Common.GlobalFlags.IsArabic)
				{
					this.DockRightPortion = value;
				}
				else
				{
					this.DockLeftPortion = value;
				}
			}
		}
        public ChartDockPanelControl(DockPanelType dockPanelType) : base(dockPanelType)
		{
			// Any exception here is only logged, so a failure leaves a partly built panel instead
			// of failing construction.
			try
			{
				ActiveDocumentChanged += DockPanel1_ActiveDocumentChanged;

				deserializeDock = new DeserializeDockContent(GetContentFromPersistString);

				CustomToolbar1 = new BackTestingDockPanelToolBarControl();
				CustomToolbar1.Dock = DockStyle.Top;
				CustomToolbar1.VideoTutorialTag.Url = Common.VideoTutorialID.BackTestingWindow;

				CustomToolbar1.Location = new System.Drawing.Point(0, 0);
				CustomToolbar1.Name = "CustomToolbar1";
				CustomToolbar1.Padding = new Padding(5);
				CustomToolbar1.Size = new System.Drawing.Size(794, 30);
				CustomToolbar1.TabIndex = 16;
				CustomToolbar1.TabStop = true;
				CustomToolbar1.RightToLeft = Common.GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;

				CustomToolbar1.IntervalChanged += new BackTestingDockPanelToolBarControl.IntervalFlatToolbarItem_IntervalChangedEventHandler(IntervalChanged);
				CustomToolbar1.PeriodChanged += new EventHandler(Period_MBI_SelectedValueChanged);

                CustomToolbar1.SimpleToolbarTag.Visible = CustomToolbar1.MenuToolbarTag.Visible = false;

				CustomToolbar1.RefreshRequested += new EventHandler(CustomToolbar1_RefreshRequested);
				CustomToolbar1.MyAutoComplete.ItemSelected += new FenvoVo.CustomControls.CustomAutoCompleteTextBoxHost.ItemSelectedEventHandler(AutoComplete_ItemSelected);
				CustomToolbar1.MyWatchlistsMenu.WatchlistSelected += HandleWatchlistSelected;

				// The Design item is inserted at index 0 and the separator at index 1, which puts
				// both ahead of the toolbar's existing items.
				Tooltip_MBI = CustomToolbar1.InsertMenuItem(0, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Design", 13), "", ObtaRia.Main.CurrentTheme.MyScreen_DesignImage, null, AutoHideToolBar_Design_ItemClick);
				CustomToolbar1.InsertSeparator(1);

				ActiveAutoHideContent = null;
				this.Dock = DockStyle.Fill;
				this.DockPaddingLeft = 0;
				this.DockPaddingRight = 0;
				this.Padding = new Padding(0, 4, 0, 4);

				// Follows the application-wide auto-hide toolbar visibility setting rather than a
				// per-panel value.
				ToolbarVisibility = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.AutoHideToolbar_Visibility;

				this.DockBackColor = ObtaRia.Main.CurrentTheme.DockPanelBackColor;
				this.DockInternalBorderColor = ObtaRia.Main.CurrentTheme.DockPanelInternalBorderColor;
				this.DocumentStyle = DocumentStyle.DockingWindow;
				this.Controls.Add(CustomToolbar1);

				// Registration is undone in OnDisposed, so the operation does not keep notifying a
				// disposed panel.
				cls_StrategyBackTesting_Operation.Instance.RegisterWatchlistSubscriber(this);

				Disposed += OnDisposed;
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}

		private void OnDisposed(object sender, EventArgs eventArgs)
		{
			TickerChartLive.Services.BackTesting.cls_StrategyBackTesting_Operation.Instance.RemoveWatchlistSubscriber(this);
		}

		public TickerChartLive_Properties.clsProperties Properties
		{
			get { return GetProperties(); }
			// The cast sits outside SetProperties' try block, so passing any other clsProperties
			// type throws to the caller instead of being logged.
			set { SetProperties((clsBackTesting_DockPanel_Chart_Properties)value); }
		}
		private clsBackTesting_DockPanel_Chart_Properties GetProperties()
		{
			try
			{
				// Writes into the existing fProperties object and returns it, so a caller holds
				// the same instance that later calls keep updating.
				fProperties.PageLayout = SaveAsXml();

				fProperties.ChartProperties = new List<clsProperties>();
				// Only contents implementing IScreen are saved. Each screen's tab settings are
				// first written into its own properties object, then that object is stored with
				// its WindowGUID for GetContentFromPersistString to match on restore.
				foreach (IDockContent iscreen in this.Contents)
				{
					if (iscreen is TickerChartLive.Services.Screens.IScreen)
					{
						((TCDockContent)iscreen).GetTabProperties((clsTabProperties)((TickerChartLive.Services.Screens.IScreen)iscreen).Properties);
						fProperties.ChartProperties.Add(((TickerChartLive.Services.Screens.IScreen)iscreen).Properties);
					}
				}

                fProperties.Interval = CustomToolbar1.Interval;
                fProperties.Period = CustomToolbar1.Period;

				fProperties.WatchlistId = CustomToolbar1.WatchlistId;
				fProperties.SectorId = CustomToolbar1.SectorId;

				// Visibility counts only as DockLeft or DockRight. An auto-hidden watchlist is
				// saved as hidden, and BuildWatchlist then shows it auto-hidden on restore.
				fProperties.IsCompaniesWatchlistVisible = false;
				if ((Watchlist != null))
				{
					// The width is saved whenever a watchlist object exists, even if it has been
					// disposed.
					fProperties.CompaniesWatchListWidth = WatchListWidth;
					if (!Watchlist.IsDisposed)
					{
                        fProperties.IsCompaniesWatchlistVisible = Watchlist.DockState == DockState.DockLeft | Watchlist.DockState == DockState.DockRight;
						fProperties.Symbol = Watchlist.SelectedSymbol;
					}
				}

			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
			return fProperties;
		}

		private void SetProperties(clsBackTesting_DockPanel_Chart_Properties lProperties)
		{
			try
			{
				// Theme colours in the incoming properties are adjusted only when the saved screen
				// theme differs from the current application theme.
				if (ApplicationStateService.Instance.ApplicationProperties.ScreenTheme != ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentTheme)
				{
					lProperties.SetThemeColors();
				}
				fProperties = lProperties;

				// Iterates over an ArrayList copy because closing a content removes it from
				// Contents during the loop.
				foreach (TCDockContent item in new ArrayList(this.Contents))
				{
					if (item is ChartLiveBackTestingStrategyChartScreen)
					{
						((ChartLiveBackTestingStrategyChartScreen)item).InternalClose();
					}
					else
					{
						item.DockHandler.Close();
					}
				}
				// Cleared before LoadFromXml, because GetContentFromPersistString adds each
				// restored chart back into this list.
				fChartScreens = new List<ChartLiveBackTestingStrategyChartScreen>();

				// A blank or whitespace-only layout skips restoring, leaving no chart screens,
				// while the watchlist and toolbar are still set up by ApplyPropertiesToScreens.
				if (!string.IsNullOrEmpty(fProperties.PageLayout.Trim()))
				{
					LoadFromXml(fProperties.PageLayout, deserializeDock);
				}

				ApplyPropertiesToScreens();
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);

			}
		}

		private IDockContent GetContentFromPersistString(string persistString)
		{
			try
			{
				// Persisted strings are expected as two parts, a content key and a window GUID.
				// For example, "Key|G1" gives the key "Key" and the GUID "G1". Any other number of
				// parts returns null, so that content is not restored.
				string[] parsedStrings = persistString.Split('|');

				if (parsedStrings.Length != 2)
				{
					return null;
				}

				string mainPersistString = parsedStrings[0];

				TCDockContent screen = DockContentCreationHelper.Instance.GetDockContent(mainPersistString);
				screen.DockAreas = DockAreas.Document;
				((TickerChartLive.Services.Screens.IScreen)screen).WindowGUID = parsedStrings[1];

				// The screen is configured and added to fChartScreens only when a saved
				// ChartProperties entry has the same WindowGUID. Without a match the screen is
				// still returned and docked, but toolbar changes will not reach it.
				for (int i = 0; i <= fProperties.ChartProperties.Count - 1; i++)
				{
					if (parsedStrings[1] == fProperties.ChartProperties[i].WindowGUID)
					{
						screen.SetTabProperties((clsTabProperties)fProperties.ChartProperties[i]);
						((TickerChartLive.Services.Screens.IScreen)screen).Properties = fProperties.ChartProperties[i];

						screen.AutoLinkButtonVisible = false;
						screen.CloseButtonVisible = false;
						screen.DockAreas = DockAreas.Document;

						// The cast throws, and the catch returns null, if the content created for
						// the key is not a strategy chart screen.
						fChartScreens.Add((ChartLiveBackTestingStrategyChartScreen)screen);
						break;
					}
				}
				return screen;
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
			return null;
		}
		public void LoadDefaultPage()
		{
			try
			{
				// Starts from an empty panel and default properties, then builds the charts from
				// the default layout before the watchlist exists.
				ClearContents();
				fProperties = (clsBackTesting_DockPanel_Chart_Properties)TickerChartLive_Properties.clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsBackTesting_DockPanel_Chart_Properties));

				LoadDesign(fProperties.StrategyChartLayout);
				ApplyPropertiesToScreens();
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}
		/// <summary>
		/// BuildWatchlist must run first because the rest of this method dereferences Watchlist.
		/// Interval is set before ReFillPeriods, which reads it back from the toolbar.
		/// </summary>
		private void ApplyPropertiesToScreens()
		{
			BuildWatchlist(fProperties.IsCompaniesWatchlistVisible, fProperties.CompaniesWatchListWidth, fProperties.WatchlistId, fProperties.SectorId);
			Watchlist.SelectedSymbol = fProperties.Symbol;

			CustomToolbar1.Interval = fProperties.Interval;
			CustomToolbar1.Period = fProperties.Period;

			CustomToolbar1.ReFillPeriods(CustomToolbar1.Interval);

			CustomToolbar1.SectorId = fProperties.SectorId;
			CustomToolbar1.WatchlistId = fProperties.WatchlistId;

            // Converts the saved interval name into an interval and a repeat count, applied to
            // every chart together with the saved period.
            IntervalInfo tmpIntervalInfo = cls_StrategyBackTesting_Operation.StringToInterval(fProperties.Interval);

			foreach (ChartLiveBackTestingStrategyChartScreen chart in fChartScreens)
			{
				chart.CompanyInterval = tmpIntervalInfo.Interval;
				chart.CompanyIntervalRepeat = tmpIntervalInfo.IntervalRepeat;
				chart.PeriodInfo = new PeriodInfo(fProperties.Period);
			}

			Watchlist.SectorID = fProperties.SectorId;
			Watchlist.WatchlistID = fProperties.WatchlistId;
		}

		/// <summary>
		/// Resets the watchlist and reloads the report of every chart in fChartScreens without
		/// changing their interval, period or symbol.
		/// </summary>
		public void Reset()
		{
			try
			{
				Watchlist.Reset();
				foreach (ChartLiveBackTestingStrategyChartScreen chart in fChartScreens)
				{
					chart.LoadReport();
				}



			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}
		public void BuildWatchlist(bool isVisible, int chartWatchListWidth, string watchListId, string sectorId)
		{
			try
			{
				// Any existing watchlist is closed first, so only one watchlist is docked at a
				// time.
				if ((Watchlist != null))
				{
					Watchlist.DockHandler.Close();
				}
				Watchlist = new StrategyBackTestingWatchlistDialog();

				Watchlist.CompanyChanged += Watchlist_CompanyChanged;
                Watchlist.DockAreas = DockAreas.DockLeft | DockAreas.DockRight;
				Watchlist.AllowEndUserDocking = false;
				Watchlist.DockHandler.Focusable = false;
				Watchlist.LoadWatchlistCompaniesList(watchListId, sectorId);
                Watchlist.ShowStrategiesPerformanceRequested += new StrategyBackTestingWatchlistDialog.ShowStrategiesPerformanceRequestedEventHandler(Watchlist_ShowStrategyPerformanceRequested);
                Watchlist.ShowCompanyPerformanceRequested += new StrategyBackTestingWatchlistDialog.ShowCompanyPerformanceRequestedEventHandler(Watchlist_ShowCompanyPerformanceRequested);

				if (Common.GlobalFlags.IsArabic)
				{
					// A hidden watchlist is shown in the auto-hide state on the same side instead
					// of not being shown at all.
					Watchlist.Show(this, !isVisible ? DockState.DockRightAutoHide : DockState.DockRight);
				}
				else
				{
					Watchlist.Show(this, !isVisible ? DockState.DockLeftAutoHide : DockState.DockLeft);
				}

				// The width is applied after Show, once the watchlist occupies the dock portion
				// that WatchListWidth maps to.
				WatchListWidth = chartWatchListWidth;
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}
        /// <summary>
        /// Syncs the toolbar search box to the symbol chosen in the watchlist, then pushes the
        /// symbol to the charts in list order and reloads their reports.
        /// </summary>
        void Watchlist_CompanyChanged(string symbol)
		{
			try
			{
				CustomToolbar1.MyAutoComplete.SetSelectedItem(symbol);
                foreach (ChartLiveBackTestingStrategyChartScreen chartScreen in fChartScreens)
				{
					// The loop stops at the first chart whose symbol already equals the new one,
					// so that chart and any charts after it keep their current data.
					if ((chartScreen.CompanySymbol == symbol))
                    {
                        break;
                    }
                    chartScreen.CompanySymbol = symbol;
					chartScreen.LoadReport();
				}
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);

			}
		}
        void Watchlist_ShowStrategyPerformanceRequested(string watchlistId, string sectorId, string symbol)
        {
            StrategyBackTestingDialog.ShowStrategyPerformance(watchlistId, sectorId, symbol, CustomToolbar1.Interval, CustomToolbar1.StrategyWatchlistId, ActiveStrategyChartScreen.StrategyId);
        }
        void Watchlist_ShowCompanyPerformanceRequested(string watchlistId, string sectorId, string symbol)
        {
            StrategyBackTestingDialog.ShowCompanyPerformance(watchlistId, sectorId, symbol, CustomToolbar1.Interval, CustomToolbar1.StrategyWatchlistId, ActiveStrategyChartScreen.StrategyId);
        }
		/// <summary>
		/// Sets the watchlist ID, mirrors it on the toolbar, then reloads companies using the new
		/// watchlist ID and the current sector.
		/// </summary>
		private void HandleWatchlistSelected(string watchlistId)
		{
			Watchlist.WatchlistID = watchlistId;

			CustomToolbar1.WatchlistId = Watchlist.WatchlistID;

			Watchlist.LoadWatchlistCompaniesList(Watchlist.WatchlistID, Watchlist.SectorID);
		}

		#region TOOLBAR events
		private void CustomToolbar1_RefreshRequested(object sender, EventArgs eventArgs)
		{
            Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.StrategyBacktesting_Refresh_ClickAction, "", "");
			Reset();
		}
		/// <summary>
		/// Refills the toolbar's period list for the new interval, then reloads only charts whose
		/// interval or repeat count differ. For example, if every chart already matches the parsed
		/// interval, no chart is emptied or reloaded.
		/// </summary>
		private void IntervalChanged(string intervalName)
		{
			try
			{
				Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.StrategyBacktesting_period_interval_ClickAction, intervalName, "");
                IntervalInfo tmpIntervalInfo = cls_StrategyBackTesting_Operation.StringToInterval(intervalName);

				CustomToolbar1.ReFillPeriods(intervalName);
				foreach (ChartLiveBackTestingStrategyChartScreen chart in fChartScreens)
				{
                    if ((chart.CompanyInterval != tmpIntervalInfo.Interval || chart.CompanyIntervalRepeat != tmpIntervalInfo.IntervalRepeat))
					{
						// Each changed chart is emptied before the new settings are applied. It
						// then gets the toolbar's period, which is read after ReFillPeriods has
						// run.
						chart.EmptyScreen(string.Empty);

                        chart.CompanyInterval = tmpIntervalInfo.Interval;
                        chart.CompanyIntervalRepeat = tmpIntervalInfo.IntervalRepeat;
						chart.PeriodInfo = new PeriodInfo(CustomToolbar1.Period);
						chart.UpdateChartData();
						chart.tickerChartControl.TickerChartControl_Zoom.ResetZoom();
					}

				}

			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);

			}
		}
		private void Period_MBI_SelectedValueChanged(object sender, EventArgs e)
		{
			try
			{
                // The sender must be a FlatToolbarSubItem whose Tag holds an EnumPeriods value.
                // Otherwise the cast throws and the error is only logged.
                EnumPeriods enumPeriods = (EnumPeriods)((FlatToolbarSubItem)sender).Tag;
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.StrategyBacktesting_Period_ClickAction, enumPeriods.ToString(), "");
                // Unlike an interval change, a period change reloads every chart, then resets its
                // zoom and reloads its report.
                foreach (ChartLiveBackTestingStrategyChartScreen chart in fChartScreens)
				{
                    chart.PeriodInfo = new PeriodInfo(enumPeriods);
					chart.UpdateChartData();
					chart.tickerChartControl.TickerChartControl_Zoom.ResetZoom();
					chart.LoadReport();
				}

			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}

		}
		/// <summary>
		/// Selecting a company in the toolbar search box changes the watchlist's selection, which
		/// then drives the chart update.
		/// </summary>
		private void AutoComplete_ItemSelected(Common.Market.CompanyRowInfo company)
		{
			Watchlist.SelectedSymbol = company.Symbol;
		}
		private void AutoHideToolBar_Design_ItemClick(object sender, EventArgs e)
		{
			try
			{
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.StrategyBacktesting_ChartLayout_ClickAction, "", "");
				// The dialog opens preselected on the current layout, and fProperties changes only
				// when the user confirms with OK.
				StrategyBackTestingStrategyChartPropertiesDialog lForm = new StrategyBackTestingStrategyChartPropertiesDialog(fProperties.StrategyChartLayout);
				lForm.StartPosition = FormStartPosition.CenterParent;
				if (lForm.ShowDialog(this) == DialogResult.OK)
				{
                    Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.StrategyBacktesting_LayoutType_ClickAction, lForm.LayoutType.ToString(), "");
					fProperties.StrategyChartLayout = lForm.LayoutType;
					LoadDesign(fProperties.StrategyChartLayout);

					// Reset runs after LoadDesign so the newly created charts load their reports.
					Reset();
				}

			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}
		private void LoadDesign(StrategyChartLayoutType strategyChartLayout)
		{
			// Walks Contents backwards because closing a chart removes it from the collection.
			// Only strategy chart screens are closed, and the watchlist stays.
			int i = this.Contents.Count - 1;
			while (i >= 0)
			{
				if ((this.Contents[i].GetType() == typeof(ChartLiveBackTestingStrategyChartScreen)))
					((ChartLiveBackTestingStrategyChartScreen)this.Contents[i]).DockHandler.Close();
				i -= 1;
			}
            IntervalInfo tmpIntervalInfo = cls_StrategyBackTesting_Operation.StringToInterval(CustomToolbar1.Interval);

			// Four charts are always created with the toolbar's interval, period and current
			// symbol. Only the ones the chosen layout shows are docked and added to fChartScreens.
			ChartLiveBackTestingStrategyChartScreen chart1 = CreateChart(tmpIntervalInfo);
			ChartLiveBackTestingStrategyChartScreen chart2 = CreateChart(tmpIntervalInfo);
			ChartLiveBackTestingStrategyChartScreen chart3 = CreateChart(tmpIntervalInfo);
			ChartLiveBackTestingStrategyChartScreen chart4 = CreateChart(tmpIntervalInfo);

			fChartScreens = new List<ChartLiveBackTestingStrategyChartScreen>();
			switch (strategyChartLayout)
			{
				case StrategyChartLayoutType.SingleChart:
					chart1.Show(this, DockState.Document);
					fChartScreens.Add(chart1);
					break;
				case StrategyChartLayoutType.TwoChartVertical1:
					chart1.Show(this, DockState.Document);
					// Splits the document pane in two, with chart2 docked below chart1. This
					// layout also loads chart2's data straight away.
					chart2.Show(chart1.Pane, DockAlignment.Bottom, 0.5);
					chart2.UpdateChartData();
					fChartScreens.Add(chart1);
					fChartScreens.Add(chart2);
					break;
				case StrategyChartLayoutType.TwoChartHorizontal:
					chart1.Show(this, DockState.Document);
					chart2.Show(chart1.Pane, DockAlignment.Left, 0.5);
					fChartScreens.Add(chart1);
					fChartScreens.Add(chart2);
					break;
				case StrategyChartLayoutType.ThreeChartHorizontal:
					chart1.Show(this, DockState.Document);
					chart2.Show(chart1.Pane, DockAlignment.Left, 0.5);
					chart3.Show(chart2.Pane, DockAlignment.Bottom, 0.5);
					fChartScreens.Add(chart1);
					fChartScreens.Add(chart2);
					fChartScreens.Add(chart3);
					break;
				case StrategyChartLayoutType.ThreeChartVertical1:
					chart1.Show(this, DockState.Document);
					// Splitting 0.66 below chart1, then 0.5 of that below chart2, gives three rows
					// of about a third each when the proportion is the share given to the new
					// pane.
					chart2.Show(chart1.Pane, DockAlignment.Bottom, 0.66);
					chart3.Show(chart2.Pane, DockAlignment.Bottom, 0.5);
					fChartScreens.Add(chart1);
					fChartScreens.Add(chart2);
					fChartScreens.Add(chart3);
					break;
				case StrategyChartLayoutType.FourChartVertical2:
					chart1.Show(this, DockState.Document);
					chart2.Show(chart1.Pane, DockAlignment.Left, 0.5);
					// Produces a two-by-two grid: chart2 goes to the left of chart1, then chart3
					// and chart4 go below chart1 and chart2 respectively.
					chart3.Show(chart1.Pane, DockAlignment.Bottom, 0.5);
					chart4.Show(chart2.Pane, DockAlignment.Bottom, 0.5);
					fChartScreens.Add(chart1);
					fChartScreens.Add(chart2);
					fChartScreens.Add(chart3);
					fChartScreens.Add(chart4);
					break;
			}
			// Selects chart1 for every layout. A layout value not handled by the switch leaves
			// fChartScreens empty with no chart docked.
			chart1.Select();
		}
        private ChartLiveBackTestingStrategyChartScreen CreateChart(IntervalInfo tmpIntervalInfo)
        {
            ChartLiveBackTestingStrategyChartScreen chart = new ChartLiveBackTestingStrategyChartScreen();
            chart.AutoLinkButtonVisible = false;
            chart.CloseButtonVisible = false;
            chart.DockAreas = DockAreas.Document;

            chart.CompanyInterval = tmpIntervalInfo.Interval;
            chart.CompanyIntervalRepeat = tmpIntervalInfo.IntervalRepeat;
            chart.PeriodInfo = new PeriodInfo(CustomToolbar1.Period);
            // The symbol is null when no watchlist exists yet, as when LoadDefaultPage builds
            // charts before ApplyPropertiesToScreens creates the watchlist.
            chart.CompanySymbol = Watchlist?.SelectedSymbol;
            return chart;
        }
		public void ReFillMarkets()
		{
			try
			{
				// With no watchlist chosen, the first entry of the toolbar's watchlists menu is
				// used, read from that item's Tag.
				if ((string.IsNullOrEmpty(Watchlist.WatchlistID ))&&( CustomToolbar1.MyWatchlistsMenu.MenuItems.Count() > 0))
				{
                    Watchlist.WatchlistID = Common.ConversionUtils.ToString(CustomToolbar1.MyWatchlistsMenu.MenuItems.getAt(0).Tag);
				}

				CustomToolbar1.WatchlistId = Watchlist.WatchlistID;
				CustomToolbar1.SectorId = Watchlist.SectorID;

				Watchlist.LoadWatchlistCompaniesList(Watchlist.WatchlistID, Watchlist.SectorID);

			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}
		/// <summary>
		/// Keeps ActiveStrategyChartScreen in step with the docking panel's active document.
		/// </summary>
		private void DockPanel1_ActiveDocumentChanged(object sender, EventArgs e)
		{
			try
			{
				if ((ActiveDocument == null || Contents.Count == 0))
				{
					ActiveStrategyChartScreen = null;
				}
                else if ((ActiveDocument.GetType() == typeof(ChartLiveBackTestingStrategyChartScreen)))
                {
                    ActiveStrategyChartScreen = ActiveDocument as ChartLiveBackTestingStrategyChartScreen;
                }
                else
                {
                    // When the active document is not a strategy chart, this activates the first
                    // content that is docked as a document or is not a strategy chart.
                    // ActiveStrategyChartScreen becomes that content, or null when it is not a
                    // strategy chart.
                    foreach (TCDockContent dc in this.Contents)
                    {
                        if ((dc.DockState == DockState.Document | !(dc is ChartLiveBackTestingStrategyChartScreen)))
                        {
                            dc.DockHandler.Activate();
                            ActiveStrategyChartScreen = dc as ChartLiveBackTestingStrategyChartScreen;
                            return;
                        }
                    }
                    ActiveStrategyChartScreen = null;
                }
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}
		#endregion
	}
}
