/*
 * Responds to the chart control's callbacks: opening the indicator builder, announcement tooltips,
 * the chart properties dialog, drawing deletions that remove linked trend alerts, and smart-order
 * and alert tooltips. Several handlers check AuthorizationService and internet connectivity before
 * acting, and several log exceptions to ServerLogger instead of letting them escape. Property
 * changes go through HandlePropertiesChanged, which pushes them into tickerChartControl, notifies
 * the drawings, alerts and smart-order subscribers, then reloads chart data. OnMarketOpenReset
 * trims the cached bar arrays to a new start date and re-pushes history before any queued live
 * updates. Static members find ChartScreen instances in the main dock panel and the chart center.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ChartControl4;
using ChartControl4.Annotations;
using ChartControl4.Views.ToolTips;
using Common;
using Common.Market;
using Common.ServerLogger;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.ToolTips;
using TickerChartDocking.Docking;
using TickerChartInd;
using TickerChartLib;
using RalreVel.TickerDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using TickerChartLive_Properties;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.Announcements;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.ChartCenter.ChartCenterWithSynchronizedCharts;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.ChartPeriods;
using TickerChartLive.Services.CurrentMinuteDay;
using TickerChartLive.Services.FinancialStatements;
using TickerChartLive.Services.IndicatorBuilder;
using TickerChartLive.Services.Market;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.SmartOrder;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading;
using TickerChartLive.Views.Controls.CompanySummary;
using TickerChartLive.Views.Controls.Trading;
using TickerChartLive.Views.Dialogs.ChartProperties;
using TickerChartLive.Views.Dialogs.IndicatorBuilder;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Views.Screens.FinancialStatements.FinancialData;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using MiveDex;

namespace TickerChartLive.Views.Screens.Chart
{
	public partial class ChartScreen : TCDockContent, IChartDataSource, IScreen, IAlertsListeners, ICustomIndicators, IChartAnnouncementSubscriber, ICurrentMinuteDaySubscriber
	{
		#region Open Indicator Builder

		public void OpenIndicatorBuilderScreen(object sender, string selectedFormulaName = "", bool isNewFormula = false)
		{
            // The checks run in a fixed order: authorization first, then connectivity, and only
            // then logging and opening. A user without the feature sees the unauthorized message
            // even when offline.
            UnAuthorizedFeatureReason reason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.IndicatorBuilder, out reason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.IndicatorBuilder, this, reason);
                return;
            }

			if (!ApplicationStateService.Instance.IsConnectedToInternet)
			{
				MessageBoxService.ShowMessageBox(
					new ErrorMessageBoxParams(
						TcTextTranslation.ArabizingFormText("Attention"), "",
						TcTextTranslation.ArabizingFormText("Sorry, this service is not available.")), this);
				return;
			}

			// The action is logged only after both checks pass, so blocked attempts are not
			// logged.
			ServerLogger.Instance.LogAction(ServerLogMessageType.IndicatorBuilderActionFromChart, "", "");
			IndicatorBuilderDetails dialogParams = new IndicatorBuilderDetails();
			dialogParams.OwnerChart = this;
			dialogParams.SelectedFormulaName = selectedFormulaName;
			dialogParams.IsNewFormula = isNewFormula;
			// sender is cast with "as", so a sender that is not a Control is passed on as null.
			// The dialog details carry this screen as the owner chart, so the builder can refer
			// back to it.
			ZenraNixFormulasOperation.Instance.OpenIndicatorBuilder(sender as Control, dialogParams);
		}

		#endregion

		#region Chart Announcements

		private void ShowChartAnnouncementToolTipRequested(AnnotationOnChart annotationOnChart)
		{
			// An annotation on one plotted bar can stand for several news dates. All of them are
			// collected so the tooltip lists every announcement on that bar, not only the first.
			List<DateTime> announcementDates = tickerChartControl.Annotations.GetNewsDatesInAPlotDate(annotationOnChart.PlotDate);
			Views.Controls.Announcement.ChartAnnouncementsToolTip.Instance.TickAnnouncementNodes = ChartAnnouncementsService.Instance.GetCompanyAnnouncementsByDate(this.CompanySymbol, announcementDates);
			// The annotation's rectangle is in chart control coordinates and is converted to
			// screen coordinates, so the tooltip appears over the annotation icon.
			ToolTipService.Instance.Show(Views.Controls.Announcement.ChartAnnouncementsToolTip.Instance, this.tickerChartControl.ChartWinControl1, this.tickerChartControl.RectangleToScreen(annotationOnChart.Rect));
		}

		private void OpenAnnouncementDetailsDialog(string announcementId)
		{
			ChartAnnouncementsService.Instance.OpenAnnouncementDetailsDialog(this, announcementId);
		}

		/// <summary>
		/// In Corporate Actions Screen
		/// </summary>
		private void OpenCorporateActionsInFinancialScreen()
		{
			// Opens the company's financial data screen directly on the corporate actions view for
			// the current symbol.
			var financialStatementsClick = new CompanyFinancialDataScreenParams(CompanySymbol);
			financialStatementsClick.CompanyFinancialStatementType = CompanyFinancialStatementType.CorporateActions;
			DockableScreensService.Instance.OpenDockableWindow(financialStatementsClick);
		}

		#endregion

		#region Chart Alerts

		public void ChartControlDrawingClicked(ChartControlDrawingType clickedChartDrawingType)
		{
			// Only the four listed drawing types are handled; any other value falls through the
			// switch and does nothing.
			switch (clickedChartDrawingType)
			{
				case ChartControlDrawingType.Alerts:

					HandleAlertIconClicked();
					break;

				case ChartControlDrawingType.Drawings:

					HandleMyDrawingsIconClicked();
					break;

				case ChartControlDrawingType.Publish:
                    
					HandlePublishChartIconClicked();
					break;

				case ChartControlDrawingType.Trades:

					HandleMyTradesIconClicked();
					break;
			}
		}

		private void BeforeDrawAlertIconEvent(BeforeDrawAlertIconOnChartEventArgs e)
		{
			try
			{
				BeforeDrawAlertIconOnChartEventArgs currentEventArgs = e;
				// Without Alerts authorization the count is forced to 0, whatever alerts exist.
				// Otherwise it counts the alerts supported on this chart window, identified by
				// WindowGUID.
				currentEventArgs.NumberOfAlertsOnChart = AuthorizationService.Instance.IsAuthorized(FeatureType.Alerts) ? (AlertsService.Instance.Alerts.GetChartSupportedAlerts(WindowGUID).Count) : 0; 
				// The flag is derived from the count, so the two always agree; for example, 3
				// alerts gives true and 0 gives false.
				e.ChartContainsAlert = e.NumberOfAlertsOnChart > 0;
			}
			catch (Exception ex)
			{
				// A failure here is logged and swallowed so the chart's draw pass is not
				// interrupted; the event args keep whatever values they had.
				ServerLogger.Instance.LogError(ex);
			}
		}

		#endregion

		#region My Trades
		
		private void BeforeDrawMyTradesButtonEvent(BeforeDrawMyTradesOnChartEventArgs e)
		{
			e.IsConnectedWithBroker = BrokersController.IsConnectedWithBroker();
		}
		
		#endregion
		
		private void TickerChartChartControl1_MainSeriesDoubleClicked(object sender, EventArgs e)
		{
			OpenChartPropertiesDialog();
		}

		private void TickerChartChartControl1_OpenTradingProperties()
		{
			OpenChartPropertiesDialog(ChartScreenProperties.ChartTradingSettings);
		}

		private void OpenChartPropertiesDialog(string currentTab = "")
		{
			try
			{
				// The properties are cloned before the dialog opens, so the snapshot stays
				// unchanged by anything the dialog does and can be restored on cancel.
				clsChartControlProperties curChartProperties = (clsChartControlProperties)clsPropertiesReadWrite.CloneProperties(tickerChartControl.ChartControlProperties);
				ChartPropertiesDialog dlg = new ChartPropertiesDialog(this);
				dlg.CurrentTab = currentTab;
				bool dialogResult = dlg.ShowDialog(this) == DialogResult.OK;
				clsChartControlProperties newProps = dlg.ChartControlProperties;
				// The comparison runs whatever the dialog result is. On OK it decides whether to
				// apply the new set; on cancel it decides whether the snapshot must be re-applied.
				bool propertiesHasBeenChanged = !clsPropertiesReadWrite.IsEqualXML(curChartProperties, newProps);
				if (dialogResult)
				{
					if (propertiesHasBeenChanged)
					{
						// Applying first means the write-default step below saves the newly
						// accepted properties rather than the previous ones.
						HandlePropertiesChanged(newProps);
					}

					// is write default
					if (dlg.ApplyProperties == ApplyPropertiesTo.Default)
					{
						// The chart's live properties are written as the defaults, so this also
						// runs when nothing changed and saves the current set.
						clsProperties writeProp = tickerChartControl.ChartControlProperties;
						clsPropertiesReadWrite.WriteDefaultProperties(ref writeProp);
					}
				}
				else
				{
					if (propertiesHasBeenChanged)
					{
						// On cancel, a changed property set re-applies the snapshot taken before
						// the dialog opened, returning the chart to its earlier state.
						HandlePropertiesChanged(curChartProperties);
					}
				}
			}
			catch (Exception exc)
			{
				// Any failure, including in the dialog itself, is logged and the chart keeps
				// whatever properties were last applied.
				ServerLogger.Instance.LogError(exc);
			}
		}

		private void HandlePropertiesChanged(clsChartControlProperties properties)
		{
			// The new properties must be set on the control before the steps below, because each
			// of them reads from the chart's current state.
			tickerChartControl.ChartControlProperties = properties;
			companySummaryBarControl.Visible = properties.ShowCompanySummaryBar;
			
			// Subscribers are told about the change before annotations are re-plotted and
			// dependent overlays are refreshed.
			OnChartPropertiesUpdated(EventArgs.Empty);
			tickerChartControl.Annotations.PlotAnnotationToChart();

			// Drawings, alerts and smart orders each get their own notification with false as the
			// argument; each event is raised only when it has subscribers.
			if (DrawingsPropertiesChanged != null)
				DrawingsPropertiesChanged(this, false);

			if (AlertsOnChartPropertiesChangedEvent != null)
				AlertsOnChartPropertiesChangedEvent(this, false);

			if (SmartOrdersOnChartPropertiesChangedEvent != null)
				SmartOrdersOnChartPropertiesChangedEvent(this, false);

			// A full data update runs last, after every listener has seen the new properties.
			UpdateChartData();
		}

		private void YAxisPrePostLabel_Click()
		{
			OpenChartPropertiesDialog(ChartScreenProperties.ChartTradingSessionSettings);
		}

		#region Chart DrawingObject
		private void TechnicalDrawing_BeforeAllDrawingsDeleted(ObjectCollection baseObjects)
		{
			try
			{
				// Without Alerts authorization or a connection, deleting all drawings removes the
				// drawings and leaves their linked alerts untouched.
				if (AuthorizationService.Instance.IsAuthorized(FeatureType.Alerts) && ApplicationStateService.Instance.IsConnectedToInternet)
				{
					foreach (BaseObject curDrawing in baseObjects)
					{
						// Each drawing is checked on its own; only those tagged with an alert
						// trigger a delayed alert deletion.
						DeleteTrendAlertIfNeeded(curDrawing);
					}
				}
			}
			catch (Exception exc)
			{
				ServerLogger.Instance.LogError(exc);
			}
		}

		private void TechnicalDrawingAddEditAlertRequested(BaseObject baseObject)
		{
			try
			{
				AddEditAlert(baseObject);
			}
			catch (Exception exc)
			{
				ServerLogger.Instance.LogError(exc);
			}
		}
		
		private void TechnicalDrawing_AfterDelete(object sender, BaseObject baseObject)
		{
			try
			{
				// Only main-area drawings with a non-empty SynchronizeID are passed to the
				// synchronized-charts service; drawings on indicator areas or without an ID stay
				// local to this chart.
				if (baseObject.Area.IsMain && !string.IsNullOrEmpty(baseObject.SynchronizeID))
				{
					ChartCenterWithSynchronizedChartsService.TechnicalDrawingDeleted(this, baseObject);
				}

				// The synchronization step above runs whether or not alerts are authorized or the
				// app is online; only the alert cleanup is gated.
				if (AuthorizationService.Instance.IsAuthorized(FeatureType.Alerts) && ApplicationStateService.Instance.IsConnectedToInternet)
				{
					DeleteTrendAlertIfNeeded(baseObject);
				}				
			}
			catch (Exception exc)
			{
				ServerLogger.Instance.LogError(exc);
			}
		}

		public void DeleteTrendAlertIfNeeded(BaseObject baseObject)
		{
		    // Authorization is checked here too, so callers that skip their own check still cannot
		    // delete alerts without the feature.
		    if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Alerts))
		    {
                return;
		    }

			// The exact runtime type must be clsAlertInfo. A tag of a derived type fails this
			// test, and the drawing is treated as having no alert.
			if (baseObject.Tag == null || baseObject.Tag.GetType() != typeof(clsAlertInfo))
			{
				return;
			}

			string alertID = ((clsAlertInfo)(baseObject.Tag)).ID;
			// The alert is not removed at once; AlertsService is asked to delete it later by its
			// ID.
			AlertsService.Instance.DelayedDeleteForTrendAlert(alertID);
		}

		#endregion
		
		#region ChartPropertiesUpdated

		public static List<ChartScreen> ActiveInstances
		{
			get
			{
				// A new list is built on every read, so callers get a snapshot that does not track
				// screens opened or closed later.
				var ret = new List<ChartScreen>();

				foreach (IDockContent dockContent in TcAppSharedMethods.MainForm_DockPanel.Contents)
				{
					if (dockContent is ChartScreen)
						ret.Add((ChartScreen)dockContent);
				}

				// Chart-center screens are added only after the chart center has been created, and
				// they come after the main dock panel's screens in the list.
				if (ChartCenterScreen.IsInitialized)
				{
					foreach (IDockContent dockContent in ChartCenterScreen.Instance.DockPanel1.Contents)
					{
						if (dockContent is ChartScreen)
							ret.Add((ChartScreen)dockContent);
					}
				}

				return ret;
			}
		}

		/// <summary>
		/// Event is thrown when Chart Properties Screen is updated.
		/// </summary>
		public event EventHandler ChartPropertiesUpdated
		{
			// The event uses an explicit backing delegate so OnChartPropertiesUpdated can raise
			// it.
			add { _chartPropertiesUpdated += value; }
			remove { _chartPropertiesUpdated -= value; }
		}

		protected internal virtual void OnChartPropertiesUpdated(EventArgs args)
		{
			// Raised with this screen as sender; with no subscribers the delegate is null and
			// nothing happens.
			if (_chartPropertiesUpdated != null) _chartPropertiesUpdated(this, args);
		}
		#endregion

		#region CommonFunctions
		
		public virtual void PostUndo()
		{
			// Each edit command is forwarded to the chart control and skipped when the control
			// does not exist.
			if (tickerChartControl != null)
				tickerChartControl.Undo();
		}
		
		public virtual void PostRedo()
		{
			if (tickerChartControl != null)
				tickerChartControl.Redo();
		}

		public virtual void PostCopy()
		{
			if (tickerChartControl != null)
				tickerChartControl.Copy();
		}

		public virtual void PostPaste()
		{
			if (tickerChartControl != null)
				tickerChartControl.Paste();
		}
		#endregion
		
		public void OnMarketOpenReset(string marketAbrv)
		{
			// The reset applies only to a screen that shows a symbol whose company info is known
			// and whose market matches the one that opened.
			if (string.IsNullOrEmpty(CompanySymbol))
			{
				return;
			}

			CompanyRowInfo curCompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(this.CompanySymbol);
			if (curCompanyInfo == null)
			{
				return;
			}

			if (curCompanyInfo.Market.Abrv != marketAbrv)
			{
				return;
			}

			// The flag is cleared before the arrays are trimmed, marking the whole reload as in
			// progress until the finally block sets it again.
			_isHistoricalDataPushed = false;

			// The start date can be -1 when the period length is unknown. Then no stored date
			// matches and the else branch clears the history.
			int startDate = GetStartDateOnMarketOpen(curCompanyInfo.Market);
			// Only an exact match of the start date keeps old data. A start date that falls
			// between stored dates also takes the else branch.
			int startIndex = Array.FindIndex(_dates, x => x == startDate); //find exists date on copy old data
			if (startIndex != -1)
			{
				// The six arrays are assumed to be parallel and of equal length with _dates. A
				// shorter array makes its segment or its copy throw.
				ArraySegment<double> segment = new ArraySegment<double>(_opens, startIndex, _opens.Length - startIndex);
				ArraySegment<double> segment2 = new ArraySegment<double>(_highs, startIndex, _highs.Length - startIndex);
				ArraySegment<double> segment3 = new ArraySegment<double>(_lows, startIndex, _lows.Length - startIndex);
				ArraySegment<double> segment4 = new ArraySegment<double>(_closes, startIndex, _closes.Length - startIndex);
				ArraySegment<double> segment5 = new ArraySegment<double>(_volumes, startIndex, _volumes.Length - startIndex);
				ArraySegment<double> segment6 = new ArraySegment<double>(_dates, startIndex, _dates.Length - startIndex);

				// Each series is shifted to the front of its own array, and the array is then
				// trimmed to segment.Count. Example: with length 10 and startIndex 4, entries
				// 0..5 get the old 4..9 and the length becomes 6.
				Array.Copy(segment.Array, segment.Offset, _opens, 0, segment.Count);
				Array.Copy(segment2.Array, segment2.Offset, _highs, 0, segment2.Count);
				Array.Copy(segment3.Array, segment3.Offset, _lows, 0, segment3.Count);
				Array.Copy(segment4.Array, segment4.Offset, _closes, 0, segment4.Count);
				Array.Copy(segment5.Array, segment5.Offset, _volumes, 0, segment5.Count);
				Array.Copy(segment6.Array, segment6.Offset, _dates, 0, segment6.Count);
				Array.Resize(ref _opens, segment.Count);
				Array.Resize(ref _highs, segment2.Count);
				Array.Resize(ref _lows, segment3.Count);
				Array.Resize(ref _closes, segment4.Count);
				Array.Resize(ref _volumes, segment5.Count);
				Array.Resize(ref _dates, segment6.Count);
				
				// These values are read from the last slot of each trimmed array, which holds the
				// old last bar. On an empty array, Length - 1 is -1, so this line would throw.
				this._lastVolume = _volumes[_volumes.Length - 1];
				this._lastClose = _closes[_closes.Length - 1];
				_lastDate = _dates[_dates.Length - 1];
				this._lastHigh = _highs[_highs.Length - 1];
				this._lastOpen = _opens[_opens.Length - 1];
				this._lastLow = _lows[_lows.Length - 1];
			}
			else
			{
				// With no usable start date, every cached series is emptied and the last-bar
				// values reset to 0, so the push below reloads all history.
				_opens = new double[0];
				_highs = new double[0];
				_lows = new double[0];
				_closes = new double[0];
				_volumes = new double[0];
				_dates = new double[0];

				this._lastVolume = 0;
				this._lastClose = 0;
				_lastDate = 0;
				this._lastHigh = 0;
				this._lastOpen = 0;
				this._lastLow = 0;
			}

			try
			{
				// The push runs on the calling thread, and the finally block runs even if it
				// throws, so the flag is always reset.
				PushHistoricalDataOnThisThread();
			}
			finally
			{
				_isHistoricalDataPushed = true;
				// Queued live updates are pushed only after _isHistoricalDataPushed is true again, so they land on top
				// of the reloaded history rather than before it.
				PushPendingRealTimeUpdates();

				// Announcements and corporate actions are requested again after the reload, each
				// only when its display option is on; corporate actions also need AdjustData
				// enabled.
				if (tickerChartControl.ChartControlProperties.Chart_Options_ShowAnnouncementsAnnoutation)
					ChartAnnouncementsService.Instance.GetCompanyAnnouncements(this._companySymbol, this);

				if (clsChartGlobaleProperties.AdjustData && tickerChartControl.ChartControlProperties.Chart_Options_ShowAdjustmentMarks)
					ChartCorporateActionsService.Instance.GetCompanyCorporateActions(this._companySymbol, this);
			}
		}
		
		private int GetStartDateOnMarketOpen(MarketRowInfo curMarketInfo)
		{
			// change current open date:
			PeriodInfo pInfo = new PeriodInfo(tickerChartControl.TickerChartControl_Data.FixPeriodForNotTradingDays(PeriodInfo.Period), PeriodInfo.StartDate, PeriodInfo.EndDate); //for not trading day on weekly 5 == 8 etc.
			pInfo.UpdatePeriod(IntervalPeriodMapper.GetServerPeriod(pInfo, CompanyInterval, CompanyIntervalRepeat));
		    
			int periodInDays = IntervalPeriodMapper.GetPeriodInDays(pInfo, curMarketInfo.LastTradingDate);
			// The 730-day minimum applies to every period except five years, and to every interval
			// except minute; five-year and minute charts keep their own length.
			if (pInfo.Period != EnumPeriods._5Years && CompanyInterval != EnumIntervals.Min)
			{
				if (periodInDays < 730) //needed minimum two years for EMA
					periodInDays = 730;
			}

			int minIndex = -1;
			if (periodInDays > -1)
			{
				// The start is counted back from the market's last trading date. For example, last
				// date 10000 and 730 days give 10000 - 730 + 1 = 9271, so both end days are
				// included.
				minIndex = curMarketInfo.LastTradingDate - periodInDays + 1;
			}

			// A negative period length leaves the result at -1.
			return minIndex;
		}

        public void NotesUpdated(string symbol)
        {
        }

        #region ChartType

        public void UpdatePriceLineType(StockRenderType newStockRenderType)
        {
            // The new style is tested against five styles that need rebuilt bars, and below the
            // current style is tested against the same five.
            bool curTypeIsLineStatus = newStockRenderType == StockRenderType.Line;
            bool curTypeIsRangeStatus = newStockRenderType == StockRenderType.Range;
            bool curTypeIsPointFigureStatus = newStockRenderType == StockRenderType.PF;
            bool curTypeIsThreeLineBreakStatus = newStockRenderType == StockRenderType.ThreeLines;
            bool curTypeIsRangeCandlestickStatus = newStockRenderType == StockRenderType.RangeCandlestick;

            bool oldLineStatus = tickerChartControl.ChartControlProperties.Chart_PriceStyle_Type == StockRenderType.Line;
            bool oldRangeStatus = tickerChartControl.ChartControlProperties.Chart_PriceStyle_Type == StockRenderType.Range;
            bool oldPfStatus = tickerChartControl.ChartControlProperties.Chart_PriceStyle_Type == StockRenderType.PF;
            bool oldThreeLineBreakStatus    = tickerChartControl.ChartControlProperties.Chart_PriceStyle_Type == StockRenderType.ThreeLines;
            bool oldRangeCandlestickStatus = tickerChartControl.ChartControlProperties.Chart_PriceStyle_Type == StockRenderType.RangeCandlestick;
            
            // Line, range, point-and-figure, three-line-break, range-candlestick and Heikin-Ashi
            // styles change how the bars are built. Switching to or from any of them needs a full data refresh.
            // Other style changes only re-render from properties.
            if (curTypeIsLineStatus | curTypeIsRangeStatus | oldLineStatus | oldRangeStatus | oldPfStatus | curTypeIsPointFigureStatus | 
                oldThreeLineBreakStatus| curTypeIsThreeLineBreakStatus | oldRangeCandlestickStatus | curTypeIsRangeCandlestickStatus |
                newStockRenderType == StockRenderType.HeikinAshi | tickerChartControl.ChartControlProperties.Chart_PriceStyle_Type == StockRenderType.HeikinAshi)
            {
                // On the refresh path the new style goes to the chart data object, and
                // UpdateChartData rebuilds the bars from it.
                tickerChartControl.TickerChartControl_Data.Chart_PriceStyle_Type = newStockRenderType;
                UpdateChartData();
                return;
            }

            // On this path only the stored property changes, and the chart re-renders without
            // fetching data again.
            tickerChartControl.ChartControlProperties.Chart_PriceStyle_Type = newStockRenderType;
            tickerChartControl.ReloadChartProperties();
        }
        #endregion


        /// <summary>
        /// find last actve chart
        /// </summary>
        public static ChartScreen ActiveChartScreen
        {
            get
            {
                ChartScreen curChart = null;

                // The chart center counts as active only when it exists, is visible and is the
                // application's active form.
                bool isChartCenterActive = ChartCenterScreen.IsInitialized && ChartCenterScreen.Instance.Visible && Form.ActiveForm != null && Form.ActiveForm.Equals(ChartCenterScreen.Instance);
                bool isChartCenterInitialized = ChartCenterScreen.IsInitialized && ChartCenterScreen.Instance.Visible;

                if (!isChartCenterActive)
                {
                    // When the chart center is not the active form, the main dock panel's active
                    // chart is preferred. The chart center's active chart is used only if the main
                    // panel has none and the chart center is visible.
                    curChart = TcAppSharedMethods.MainForm_DockPanel.ActiveContent as ChartScreen;
                    if (curChart == null && isChartCenterInitialized && (ChartCenterScreen.Instance.DockPanel1.ActiveContent as ChartScreen) != null)
                    {
                        curChart = ChartCenterScreen.Instance.DockPanel1.ActiveContent as ChartScreen;
                    }
                }
                else if (ChartCenterScreen.Instance.DockPanel1.ActiveContent != null && ChartCenterScreen.Instance.DockPanel1.ActiveContent is ChartScreen)
                {
                    // When the chart center is the active form, only its dock panel is consulted;
                    // a chart active in the main panel is ignored.
                    curChart = ChartCenterScreen.Instance.DockPanel1.ActiveContent as ChartScreen;
                }

                // Null when neither panel's active content is a ChartScreen.
                return curChart;
            }

        }

        #region Interface IChartScreen-> for MyPortfolioToolTip
        public string GetActiveSymbol()
        {
            return CompanySymbol;
        }

        private string GetDefaultIndicatorName()
        {
            // VOLUME is used when the last mouse-down was not on a selectable indicator area, for
            // example on the main price area or outside any area.
            string curFormulaName = "VOLUME";

            if (tickerChartControl.ChartWinControl1.MouseDownInfo.Area != null &&  tickerChartControl.ChartWinControl1.MouseDownInfo.Area.Selectable &&
                  tickerChartControl.ChartWinControl1.MouseDownInfo.Area != tickerChartControl.ChartWinControl1.Chart.MainArea)
            {
                // The name comes from the area's main formula and is upper-cased. For example,
                // "Custom RSI" becomes "CUSTOM RSI" and then "RSI".
                curFormulaName = tickerChartControl.ChartWinControl1.MouseDownInfo.Area.MainFormula.ParentFormula.FormulaName.ToUpper();
                if (curFormulaName.StartsWith("CUSTOM "))
                {
                    // Replace removes every occurrence of "CUSTOM ", not only the leading one.
                    curFormulaName = curFormulaName.Replace("CUSTOM ", "");
                }
            }

            return curFormulaName;
        }

        public Dictionary<string, List<string>> GetChartIndicators()
        {
            // Keys are upper-cased formula names with "CUSTOM " removed; each value lists that
            // formula's distinct line titles.
            Dictionary<string, List<string>> chartIndicators = new Dictionary<string, List<string>>();
            // Loop the areas the same way that ChartRenderer.RenderNames draws the indicator titles 
            // This should ensure the keys match the dictionary that this chart is using
            // i.e. The user would be able to select which indicator in the InstrumentView menu to apply to the instrument
            foreach (FormulaArea curArea in tickerChartControl.ChartWinControl1.Chart.Areas)
            {
                for (int pkgIdx = 0; pkgIdx < curArea.Packages.Count; pkgIdx++)
                {
                    FormulaPackage curPackage = curArea.Packages[pkgIdx];
                    for (int folIdx = 0; folIdx < curPackage.Count; folIdx++)
                    {
                        FormulaData curFormula = curPackage[folIdx];
                        // Ignore stock formulas - they don't have another plot to apply themselves to
                        if (curFormula.IsStock)
                        {
                            // A stock formula ends the scan of the whole package, so formulas
                            // after it in the same package are not listed.
                            break;
                        }
                        // Ignore user linecolor sets - you can't apply those either
                        if (curFormula.FormulaType == FormulaType.LineColorSet)
                        {
                            continue;
                        }
                        FormulaBase curBase = curFormula.ParentFormula;
                        string mainTitle = curBase.FormulaName.ToUpper();
                        string lowerTitle = curFormula.Name.ToUpper();
                        // A package with a single formula is titled by its type name instead of
                        // its line name. For example, one formula of type "Custom MACD" is listed
                        // as "MACD".
                        if (curPackage.Count == 1)
                        {
                            string typename = curBase.TypeName.ToUpper();
                            // Mimic ChartRenderer.RenderNames and prevent "Custom " from being added in the display name
                            if (typename.StartsWith("CUSTOM "))
                            {
                                typename = typename.Replace("CUSTOM ", "");
                            }
                            lowerTitle = typename;
                        }
                        // And now mimic here

                        if (mainTitle.StartsWith("CUSTOM "))
                        {
                            mainTitle = mainTitle.Replace("CUSTOM ", "");
                        }
                        // Formulas that share a main title are merged under one key, and duplicate
                        // line titles are added only once.
                        if (!chartIndicators.ContainsKey(mainTitle))
                        {
                            chartIndicators.Add(mainTitle, new List<string>());
                        }
                        if (!chartIndicators[mainTitle].Contains(lowerTitle))
                        {
                            chartIndicators[mainTitle].Add(lowerTitle);
                        }
                    }
                }
            }
            return chartIndicators;
        }

        #endregion

        public void PopulateAlerts()
        {
            // Refreshing alerts on this screen means refreshing the trend-line drawings' alert
            // status on the chart.
            UpdateTrendLineStatusOnChart();
        }

        public void ShowLoadingImage()
        {
        }

        public void HideLoadingImage()
        {
        }
        
        #region Smart Orders

        public void TechnicalDrawingSmartOrder(clsAlertInfo alertInfo, TechnicalDrawingSmartOrderEventArgs eventArgs)
        {
            // The event args carry the answer back to the drawing, which can then offer a smart
            // order only for allowed alerts.
            eventArgs.IsAllowedToHaveSmartOrder = SmartOrdersService.Instance.IsAlertAllowedToHaveSmartOrder(alertInfo);
        }

        public void ShowAddEditSmartOrder(clsAlertInfo alertInfo)
        {
            UnAuthorizedFeatureReason reason;
            // Authorization is checked before broker login, so an unauthorized user gets the
            // feature message rather than the login prompt.
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.SmartOrders, out reason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.SmartOrders, this, reason);
                return;
            }

            if (!BrokersController.IsLoggedIn())
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Attention"), "", TcTextTranslation.ArabizingFormText("you must be logged to your trading account.")), this);
                return;
            }

            BrokersController.OpenSmartOrderScreen(this, alertInfo);
        }

        #endregion

        private void ChartTechnicalDrawing_ShowObjectToolTipRequested(BaseObject hoveredObject)
        {
            // When offline, a hover request shows an error message box instead of a tooltip.
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Attention"), "", TcTextTranslation.ArabizingFormText("Sorry, this service is not available.")), this);
                return;
            }

            // Only drawings whose tag is exactly a clsAlertInfo get a tooltip; other drawings
            // return silently.
            if (hoveredObject.Tag == null || hoveredObject.Tag.GetType() != typeof(clsAlertInfo))
            {
                return;
            }

            clsAlertInfo curAlertInfo = (clsAlertInfo)(hoveredObject.Tag);
            // A linked smart order adds its translated side and quantity after the alert message;
            // without one, the tooltip shows the message alone.
            clsSmartOrderInfo relatedSmartOrder = SmartOrdersService.Instance.GetSmartOrderByAlertId(curAlertInfo.ID);
            string toolTipText;
            if (relatedSmartOrder != null)
            {
                string orderStr = string.Format(TcTextTranslation.ArabizingFormText(" ({0} {1})"), SmartOrdersService.TranslateSmartOrderSide(relatedSmartOrder.OrderSide), relatedSmartOrder.Quantity);
                // The combined text is passed through the right-to-left helper with the Arabic
                // flag, so mixed text keeps its order in the Arabic interface.
                toolTipText = TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic, string.Format(TcTextTranslation.ArabizingFormText("{0} (Smart Order{1})"), curAlertInfo.Message, orderStr));
            }
            else
            {
                toolTipText = string.Format(TcTextTranslation.ArabizingFormText("{0}"), curAlertInfo.Message);
            }

            BaseObjectImageToolTip.Instance.ToolTipText = toolTipText;

            // The tooltip is placed at the chart's context-menu position, converted from control
            // coordinates to screen coordinates.
            ToolTipService.Instance.Show(BaseObjectImageToolTip.Instance, this.tickerChartControl.ChartWinControl1, this.tickerChartControl.PointToScreen(this.tickerChartControl.ChartContextMenuPosition));
        }

        public void ChartTechnicalDrawing_HideObjectToolTipRequested()
        {
            // Hide is called only while the drawing tooltip is visible, so a hide request with no
            // tooltip shown does nothing.
            if (ToolTipService.Instance.IsToolTipVisible(ToolTipType.BaseObjectImageTooTip))
            {
                ToolTipService.Instance.Hide(ToolTipType.BaseObjectImageTooTip);
            }
        }
	}	
}
