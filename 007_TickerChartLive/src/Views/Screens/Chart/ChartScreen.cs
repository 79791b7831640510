/*
 * Loads a symbol's historical bars into a docked chart, then streams live minute or day updates
 * into it, and handles the screen's registration, closing and disposal.
 * SubscribeAndGetHistoricalData resets the shared buffers and flags, subscribes to live topics and
 * copies the fetched history into the _opens/_highs/_lows/_closes/_volumes/_dates arrays.
 * PushHistoricalData posts the bars to the UI thread. PushCurrentMinuteDayUpdates turns each
 * streamed message into DataPackets and holds them in _DataPackets until both history and a
 * snapshot are in place; AddNewRealTimePacket then merges each packet with the last known values
 * before handing it to the chart. Closing asks for confirmation, may delete pending alerts, saves
 * drawings and disposes the screen.
 */
namespace TickerChartLive.Views.Screens.Chart {
	
	using Common;
	using Common.ServerLogger;
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;
	using FenvoVo.Forms.MessageBox.Service;
	using TickerChartLib.DataProvider;
	using TickerChartLive.Services.Alerts;
	using TickerChartLive.Services.Announcements;
	using TickerChartLive.Services.ApplicationProperties;
	using TickerChartLive.Services.AuthorizedFeatures;
	using TickerChartLive.Services.CurrentMinuteDay;
	using TickerChartLive.Services.Database;
	using TickerChartLive.Services.IndicatorBuilder;
	using TickerChartLive.Services.SnapShots;
	using TickerChartLive.Services.TextTranslation;
	using TickerChartLive.Services.WorkSpace;
	using TickerChartLive.Views.Dialogs.Alerts;
	using TickerChartLive.Views.Screens.TickerChartDockContent;
	using TickerChartLive_Properties;
	
	public partial class ChartScreen : TCDockContent, ChartControl4.IChartDataSource, TickerChartLive.Services.Screens.IScreen, IAlertsListeners, ICustomIndicators, IChartAnnouncementSubscriber, ICurrentMinuteDaySubscriber {
		
		/// <summary>
		/// Filters an indicator list, matching the name before the first '(' against
		/// NotToBeAddedList case-insensitively, and adds each remaining entry once. Each TC entry
		/// also adds an mOuvertFermeDebut line for its number, and that added line skips the
		/// duplicate check. Example: ["TC(5)", "mvolume(3)", "RSI(14)", "RSI(14)"] gives ["TC(5)",
		/// "mOuvertFermeDebut(5)", "RSI(14)"]: mvolume matches mVolume and is dropped, and the
		/// second RSI(14) is a duplicate.
		/// </summary>
		public static List<string> GetChartMappedIndicatorsToBeAdded(List<string> listIndicators) {
			List<string> Result = new List<string>();
			string[] NotToBeAddedList = new string[] {
					"mOuvertFermeDebut",
					"mOuvertFin",
					"mOuvert",
					"mBasHaut",
					"mFermeOuvert",
					"mVariation",
					"mVolume",
					"VOLX",
					"PVIX",
					"NVIX"};
			foreach (string IndX in listIndicators) {
				string[] tmp = IndX.Split('(');
				string ToCheck = tmp[0].ToUpper();
				//only add if the IndX object to the list if it wasn't already in the list
				if (!Array.Exists(NotToBeAddedList, n => n.ToUpper() == ToCheck) && !Result.Contains(IndX)) {
					Result.Add(IndX);
				}
				if (ToCheck == "TC") {
					// Indn is the text between the first '(' and the next ')', trimmed, so "TC( 7
					// )" yields "7".
					string Indn = tmp[1].Split(')')[0].Trim();
					//Add one line, if the inside TC value is a valid number
					if (!string.IsNullOrEmpty(Indn) && ConversionUtils.IsNumeric(Indn)) {
						string NewLine = string.Format("mOuvertFermeDebut({0})", Indn);
						Result.Add(NewLine);
					}
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Lists the live topics this chart wants. With no symbol the list is empty. Otherwise it
		/// holds one entry for the current mode, plus an ExtendedMinute entry when the chart has an
		/// extended session and is not already in ExtendedMinute mode.
		/// </summary>
		public List<CurrentMinuteDayDetails> CurrentMinuteDayDetails() {
			if (string.IsNullOrEmpty(CompanySymbol)) {
				return new List<CurrentMinuteDayDetails>();
			}
			List<CurrentMinuteDayDetails> Result = new List<CurrentMinuteDayDetails>();
			Result.Add(new CurrentMinuteDayDetails(CompanySymbol, _currentMinuteDayMode));
			if (IsChartNeedExtendedMinutesUpdates()) {
				Result.Add(new CurrentMinuteDayDetails(CompanySymbol, CurrentMinuteDayMode.ExtendedMinute));
			}
			return Result;
		}
		
		private bool IsChartNeedExtendedMinutesUpdates() {
			if (tickerChartControl.ChartWinControl1.HasExtendedTradingSession) {
				return (_currentMinuteDayMode != CurrentMinuteDayMode.ExtendedMinute);
			}
			return false;
		}
		
		public void PushCurrentMinuteDayUpdates(CurrentMinuteDayMessage message) {
			// All streaming updates for this chart go through _currentMinuteDayLock, so calls arriving on other
			// threads are serialised.
			lock (_currentMinuteDayLock) {
				// A disposed screen or one without a window cannot show updates, so the message is
				// dropped.
				if (IsDisposed || !IsHandleCreated) {
					return;
				}
				// Live data is ignored while the chart is replaying, so it does not mix with the
				// replayed bars.
				if (tickerChartControl.ChartWinControl1.InReplayingMode) {
					return;
				}
				try {
					string MessageSymbol = message.Company.Symbol;
					// The chart has switched symbols since this update was sent; the update is
					// logged and dropped so another symbol's prices never reach this chart.
					if (MessageSymbol != CompanySymbol) {
						string MessageInfo = string.Format("{0}- Change Symbol {1} while the update for symbol is: {2}", Name, CompanySymbol, MessageSymbol);
						ServerLogger.Instance.LogInfoLocally(MessageInfo);
						return;
					}
					if (message.ModeType != _currentMinuteDayMode) {
						// An ExtendedMinute message is not applied as data while the chart is in
						// Day mode or on a Regular session; it only requests a redraw. Other
						// mismatched modes fall through and are processed.
						if ((message.ModeType == CurrentMinuteDayMode.ExtendedMinute) && ((_currentMinuteDayMode == CurrentMinuteDayMode.Day) || (GetTradingSessionType() == Common.SessionTradingHours.MarketTradingSessionType.Regular))) {
							tickerChartControl.ChartWinControl1.NeedRedraw();
							return;
						}
					}
					foreach (var MessageInfo in message.ChangedData) {
						// Only entries not marked completed are used: a missing Completed field,
						// or one with a null value, counts as not completed.
						if (((MessageInfo.Completed == null) || (MessageInfo.Completed.OriginalValue == null)) || !MessageInfo.Completed.BooleanValue) {
							// Each missing field becomes NaN, which AddNewRealTimePacket reads as
							// "keep the previous value".
							double Open = ((MessageInfo.Open == null) 
										|| (MessageInfo.Open.OriginalValue == null) ? double.NaN : MessageInfo.Open.DoubleValue);
							double High = ((MessageInfo.High == null) 
										|| (MessageInfo.High.OriginalValue == null) ? double.NaN : MessageInfo.High.DoubleValue);
							double Low = ((MessageInfo.Low == null) 
										|| (MessageInfo.Low.OriginalValue == null) ? double.NaN : MessageInfo.Low.DoubleValue);
							double Close = ((MessageInfo.Close == null) 
										|| (MessageInfo.Close.OriginalValue == null) ? double.NaN : MessageInfo.Close.DoubleValue);
							double Volume = ((MessageInfo.Volume == null) 
										|| (MessageInfo.Volume.OriginalValue == null) ? double.NaN : MessageInfo.Volume.DoubleValue);
							double Value = ((MessageInfo.Value == null) 
										|| (MessageInfo.Value.OriginalValue == null) ? double.NaN : MessageInfo.Value.DoubleValue);
							// DoubleDate stays 0 when there is no date or its type is neither Date
							// nor DateTime. Zero means "no date": the cycle correction is skipped
							// and AddNewRealTimePacket keeps _lastDate.
							double DoubleDate = 0;
							if (MessageInfo.DateTime != null) {
								switch (MessageInfo.DateTime.Type) {
									case TickerChartLive.Services.DataStreaming.FieldType.Date:
										DoubleDate = MessageInfo.DateTime.DateValue.ToOADate();
										break;
									case TickerChartLive.Services.DataStreaming.FieldType.DateTime:
										DoubleDate = MessageInfo.DateTime.DateTimeValue.ToOADate();
										break;
								}
							}
							// When the global setting asks for it, the traded value replaces the
							// share count in the volume column.
							double Vol = Volume;
							if (clsChartGlobaleProperties.UseValueOfSharesInCalculatingVolume) {
								Vol = Value;
							}
							if (DoubleDate > 0) {
								// Aligns the timestamp to the chart's interval and repeat, using
								// the market abbreviation from the symbol, the market's trading
								// sessions and the chart's session type.
								DoubleDate = HistoricalDataService.CorrectDateCycle(StringSearchUtil.GetMarketAbrvFromSymbol(MessageSymbol), DoubleDate, 
																			CompanyInterval, _companyIntervalRepeat, true, 
																			message.Company.Market.TradingSessions, GetTradingSessionType());
							}
							DataPacket dPacket = new DataPacket(MessageSymbol, DoubleDate, Open, High, Low, Close, Vol, 0);
							// Once _isHistoricalDataPushed and _isSnapshotReceived are both set, packets go straight to the chart;
							// until then they are queued in _DataPackets so that live updates
							// never reach the chart ahead of the history.
							if (_isHistoricalDataPushed && _isSnapshotReceived) {
								AddNewRealTimePacket(dPacket);
							} else {
								// A snapshot or a dated packet goes to the front of the queue and
								// sets _isSnapshotReceived, which allows the queued packets to be pushed.
								if ((message.IsSnapshot || (MessageInfo.DateTime != null))) {
									_DataPackets.Insert(0, dPacket);
									_isSnapshotReceived = true;
								} else {
									//--May be it comes after the historical data. So it should be added to the end (most updated timestamp)
									_DataPackets.Add(dPacket);
								}
								// The snapshot just received may complete the pair of conditions,
								// in which case the whole queue is flushed at once.
								if (_isHistoricalDataPushed && _isSnapshotReceived) {
									PushPendingRealTimeUpdates();
								}
							}
						}
					}
				} catch (Exception ex) {
					// Any failure is logged with the message text. The lock is still released, so
					// later updates keep flowing.
					ServerLogger.Instance.LogError(ex, message.ToString());
				}
			}
		}
		
		/// <summary>
		/// Starts a fresh load for CompanySymbol. The flags and buffers are cleared before
		/// subscribing, so any update arriving from the new subscription is queued rather than
		/// applied on top of stale history. The history is fetched by a direct call and kept in the
		/// fields, and PushHistoricalData later passes it to the chart.
		/// </summary>
		protected void SubscribeAndGetHistoricalData(object[] arrParams) {
			try {
				if (string.IsNullOrEmpty(CompanySymbol)) {
					return;
				}
				_isHistoricalDataPushed = false;
				_isSnapshotReceived = false;
				_DataPackets.Clear();
				_opens = new double[0];
				_highs = new double[0];
				_lows = new double[0];
				_closes = new double[0];
				_volumes = new double[0];
				_dates = new double[0];
				_splits = new SortedList<double, SplitInfo>();
				// The last values are zeroed so AddNewRealTimePacket cannot merge the previous
				// symbol's prices into new packets. Until open, high, low and close have each
				// arrived, IsValidDataPacket rejects the merged packet because it holds zeros.
				_lastVolume = 0;
				_lastClose = 0;
				_lastDate = 0;
				_lastHigh = 0;
				_lastOpen = 0;
				_lastLow = 0;
				CurrentMinuteDayTopicService.Instance.SubscribedTopicsUpdated(this);
				// The requested period first goes through FixPeriodForNotTradingDays; start and
				// end dates pass through unchanged.
				var PeriodInfoForEvents = new TickerChartLive.Services.ChartPeriods.PeriodInfo(tickerChartControl.TickerChartControl_Data.FixPeriodForNotTradingDays(PeriodInfo.Period), PeriodInfo.StartDate, PeriodInfo.EndDate);
				ChartHistoricalData HistoricalData = HistoricalDataService.Instance.GetHistoricalData(this, _companySymbol, CompanyInterval, _companyIntervalRepeat, 
																					PeriodInfoForEvents, clsChartGlobaleProperties.AdjustData, GetTradingSessionType());
				// A null result or null dates leaves all arrays empty and the splits list new.
				if ((HistoricalData == null) || (HistoricalData.Dates == null)) {
					return;
				}
				// All six arrays are sized from Dates. If any other series is shorter, Array.Copy
				// throws, and the error is logged by the catch below.
				int iLen = HistoricalData.Dates.Length;
				if (iLen > 0) {
					Array.Resize(ref _opens, iLen);
					Array.Resize(ref _highs, iLen);
					Array.Resize(ref _lows, iLen);
					Array.Resize(ref _closes, iLen);
					Array.Resize(ref _volumes, iLen);
					Array.Resize(ref _dates, iLen);
					Array.Copy(HistoricalData.Opens, _opens, iLen);
					Array.Copy(HistoricalData.Highs, _highs, iLen);
					Array.Copy(HistoricalData.Lows, _lows, iLen);
					Array.Copy(HistoricalData.Closes, _closes, iLen);
					Array.Copy(HistoricalData.Volumes, _volumes, iLen);
					Array.Copy(HistoricalData.Dates, _dates, iLen);
					_splits = HistoricalData.Splits;
				}
			} catch (Exception ex) {
				ServerLogger.Instance.LogError(ex);
			}
		}

		
		/// <summary>
		/// Must run on the UI thread, because it touches the chart control directly. It clears the
		/// annotations before loading the bars so none from an earlier load remain.
		/// </summary>
		public void PushHistoricalDataOnThisThread() {
			tickerChartControl.Annotations.RemoveAllAnnotation();
			tickerChartControl.TickerChartControl_Data.HistoricalData(CompanySymbol, CompanyInterval, CompanyIntervalRepeat, PeriodInfo.Period, PeriodInfo.StartDate, PeriodInfo.EndDate, _dates, _opens, _highs, _lows, _closes, _volumes, _splits);
		}
		
		/// <summary>
		/// Returns at once and does the push later on the UI thread. Without a window nothing is
		/// queued, which is why ChartScreen_Shown waits for the handle. It is also the Completed
		/// handler of _historicalDataRequest, detached in ChartScreen_Disposed.
		/// </summary>
		public void PushHistoricalData() {
			if (IsHandleCreated && !IsDisposed) {
				BeginInvoke(new MethodInvoker(PushHistoricalDataSafely));
			}
		}
		
		private void PushPendingRealTimeUpdates() {
			// Packets go in queue order: snapshot and dated packets were inserted at the front,
			// undated ones after them in arrival order. The loop runs over a copy, and the queue
			// is then cleared in one step.
			foreach (DataPacket dPacket in new List<DataPacket>(_DataPackets)) {
				AddNewRealTimePacket(dPacket);
			}
			_DataPackets.Clear();
		}

		
		/// <summary>
		/// Picks the waiting text according to whether the company's data comes from the server;
		/// picWaitingData_Paint draws it.
		/// </summary>
		private void onShowWaitingDataImage() {
			if (HistoricalDataService.Instance.IsCompanyDataFromServer(this, GetTradingSessionType(), CompanySymbol)) {
				_waitingDataText = TcTextTranslation.ArabizingFormText("Fetching the data from the Server", 193);
			} else {
				_waitingDataText = TcTextTranslation.ArabizingFormText("Preparing the chart data", 179);
			}
			picWaitingData.Visible = true;
		}
		
		/// <summary>
		/// HandleIndicatorToAdd runs before AfterUpdateData is raised, so subscribers see any
		/// indicators it adds.
		/// </summary>
		protected virtual void OnAfterDataUpdated(EventArgs e) {
			HandleIndicatorToAdd();
			if (AfterUpdateData != null) {
				AfterUpdateData(this, e);
			}
		}
		
		/// <summary>
		/// Hiding the waiting picture marks the end of a data load, so it also raises the
		/// data-updated notifications and refreshes the trend-line alert marks.
		/// </summary>
		private void OnHideWaitingDataImage() {
			try {
				picWaitingData.Visible = false;
				OnAfterDataUpdated(EventArgs.Empty);
				UpdateTrendLineStatusOnChart();
			} catch (Exception ex) {
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		/// <summary>
		/// Checks every drawing on the chart against the symbol's active technical and trend
		/// alerts, then redraws. This does nothing unless the Alerts feature is authorized.
		/// </summary>
		private void UpdateTrendLineStatusOnChart() {
			if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Alerts)) {
				return;
			}
			List<clsAlertInfo> PriceAlerts = AlertsService.Instance.Alerts.GetAllActiveTechnicalAndTrendAlertsForSymbol(CompanySymbol);
			foreach (RalreVel.TickerDrawing.TechnicalDrawing.Bases.BaseObject drawing in tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.Objects) {
				AlertsService.DetectDrawingAlertStatus(this, drawing, PriceAlerts);
			}
			tickerChartControl.ChartWinControl1.NeedRedraw();
		}

		/// <summary>
		/// The text starts 5 pixels from the left edge, or from the right edge when right-to-left
		/// is on. Y is the top padding minus the text height, so the text sits inside the padding
		/// band. Example: Padding.Top 40 and a text height of 15 give Y = 25.
		/// </summary>
		private void picWaitingData_Paint(object sender, PaintEventArgs e) {
			try {
				float X = 5;
				StringFormat SF = null;
				if (GlobalFlags.IsArabic) {
					SF = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NewLineEllipsis, StringAlignment.Near, 
											StringAlignment.Near, StringFormatFlags.DirectionRightToLeft);
				} else {
					SF = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NewLineEllipsis, StringAlignment.Near, 
													StringAlignment.Near);
				}
				if (picWaitingData.RightToLeft == RightToLeft.Yes) {
					X = picWaitingData.Width - X;
				}
				float Y = picWaitingData.Padding.Top - TextUtils.MeasureString(e.Graphics, _waitingDataText, ObtaRia.Main.CurrentTheme.NormalFont.Font).ToSize().Height;
				using (var b = new SolidBrush(ObtaRia.Main.CurrentTheme.ChartWaiting_FontColor)) {
					TextUtils.DrawString(e.Graphics, _waitingDataText, ObtaRia.Main.CurrentTheme.NormalFont.Font, b, X, Y, SF, false);
				}
			} catch (Exception ex) {
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Merges the packet with the last known values: NaN prices, NaN volume and a non-positive
		/// date keep the previous value. Example: last values O 10, H 11, L 9.5, C 10.5, and a
		/// packet with only Close = 10.6 give a chart packet of O 10, H 11, L 9.5, C 10.6. This
		/// uses its own lock, separate from _currentMinuteDayLock.
		/// </summary>
		private void AddNewRealTimePacket(DataPacket dPacket) {
			lock (_realTimePacketLock) {
				try {
					if (!double.IsNaN(dPacket.Open)) {
						_lastOpen = dPacket.Open;
					}
					if (!double.IsNaN(dPacket.High)) {
						_lastHigh = dPacket.High;
					}
					if (!double.IsNaN(dPacket.Low)) {
						_lastLow = dPacket.Low;
					}
					if (!double.IsNaN(dPacket.Close)) {
						_lastClose = dPacket.Close;
					}
					if (!double.IsNaN(dPacket.Volume)) {
						_lastVolume = dPacket.Volume;
					}
					if (dPacket.DoubleDate > 0) {
						_lastDate = dPacket.DoubleDate;
					}
					var d = new DataPacket(dPacket.Symbol, _lastDate, _lastOpen, _lastHigh, _lastLow, _lastClose, _lastVolume, 0);
					if (IsValidDataPacket(d)) {
						tickerChartControl.TickerChartControl_Data.AddNewRealTimePacket(d);
					}
				} catch (Exception ex) {
					ServerLogger.Instance.LogError(ex);
				}
			}
		}

		/// <summary>
		/// Accepts a packet only when the date and all four prices are positive and not NaN. Volume
		/// only has to be a number, so zero volume passes.
		/// </summary>
		private bool IsValidDataPacket(DataPacket dPacket) {
			if ((dPacket.DoubleDate <= 0) || double.IsNaN(dPacket.DoubleDate)) {
				return false;
			}
			if ((dPacket.Open <= 0) || double.IsNaN(dPacket.Open)) {
				return false;
			}
			if ((dPacket.High <= 0) || double.IsNaN(dPacket.High)) {
				return false;
			}
			if ((dPacket.Low <= 0) || double.IsNaN(dPacket.Low)) {
				return false;
			}
			if ((dPacket.Close <= 0) || double.IsNaN(dPacket.Close)) {
				return false;
			}
			if (double.IsNaN(dPacket.Volume)) {
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Detaches the history-completed handler, hides the quick drawings editor if it is shown,
		/// and unregisters the screen from the services.
		/// </summary>
		public void ChartScreen_Disposed(object sender, EventArgs e) {
			try {
				if (_historicalDataRequest != null) {
					_historicalDataRequest.Completed -= PushHistoricalData;
				}
				if (ChartControl4.GaldaTix.CustomControls.QuickDrawingsPropertiesEditorDialog.IsShown) {
					tickerChartControl.ChartElementsSyncronizer.Hide(ChartControl4.GaldaTix.CustomControls.QuickDrawingsPropertiesEditorDialog.GlobalForm);
				}
				CurrentMinuteDayTopicService.Instance.UnRegisterSubscriber(this);
				UnRegisterChart();
			} catch (Exception ex) {
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		private void ChartScreen_Shown(object sender, EventArgs e) {
			// Mono raises Shown as the screen is made visible, before its window is made (a new
			// screen's pane is not in the dock panel yet); the bars are pushed to the window
			// (PushHistoricalData), so they are asked for once it is there.
			HandleCreated -= ChartScreen_Shown;
			if (!IsHandleCreated) {
				HandleCreated += ChartScreen_Shown;
				return;
			}
			UpdateChartData();
		}
		
		/// <summary>
		/// Registers with each feature service only when that feature is authorized; the current
		/// minute/day service is always registered. UnRegisterChart checks authorization again, so
		/// the two sides match only while authorization is unchanged.
		/// </summary>
		protected virtual void RegisterChart() {
			if (AuthorizationService.Instance.IsAuthorized(FeatureType.Alerts)) {
				AlertsService.Instance.RegisterAlertsListenerScreen(this);
				AlertsService.Instance.RegisterChart(this);
			}
			if (AuthorizationService.Instance.IsAuthorized(FeatureType.StockBroking)) {
				TickerChartLive.Services.Trading.BrokersController.RegisterChart(this);
			}
			if (AuthorizationService.Instance.IsAuthorized(FeatureType.Indicators)) {
				ZenraNixFormulasOperation.Instance.RegisterSubscriber(this);
			}
			if (AuthorizationService.Instance.IsAuthorized(FeatureType.AnnouncementsOnChart)) {
				ChartAnnouncementsService.Instance.RegisterSubscriber(this);
			}
			CurrentMinuteDayTopicService.Instance.RegisterSubscriber(this);
		}
		
		protected virtual void UnRegisterChart() {
			if (AuthorizationService.Instance.IsAuthorized(FeatureType.Alerts)) {
				AlertsService.Instance.UnRegisterAlertsListenerScreen(this);
				AlertsService.Instance.UnRegisterChart(this);
			}
			if (AuthorizationService.Instance.IsAuthorized(FeatureType.StockBroking)) {
				TickerChartLive.Services.Trading.BrokersController.UnRegisterChart(this);
			}
			if (AuthorizationService.Instance.IsAuthorized(FeatureType.Indicators)) {
				ZenraNixFormulasOperation.Instance.RemoverSubscriber(this);
			}
			if (AuthorizationService.Instance.IsAuthorized(FeatureType.AnnouncementsOnChart)) {
				ChartAnnouncementsService.Instance.UnRegisterSubscriber(this);
			}
			CurrentMinuteDayTopicService.Instance.UnRegisterSubscriber(this);
		}
		
		/// <summary>
		/// _isInternalClose marks a close started by code, so FormClosing skips the confirmation, the alert
		/// deletion and the drawing snapshot. It is reset after Close returns.
		/// </summary>
		public void InternalClose() {
			_isInternalClose = true;
			Close();
			_isInternalClose = false;
		}
		
		/// <summary>
		/// Only user-initiated closes get this handling; for any other close reason it returns
		/// before the cleanup and the Dispose call. Confirmation is asked unless the close is
		/// internal or the workspace is switching. When pending alerts exist, the "don't show
		/// again" option is turned off and the saved setting is left alone.
		/// </summary>
		public void ChartScreen_FormClosing(object sender, FormClosingEventArgs e) {
			try {
				if (e.CloseReason != CloseReason.UserClosing) {
					return;
				}
				bool RemoveAllAlerts;
				if (AuthorizationService.Instance.IsAuthorized(FeatureType.Alerts)) {
					RemoveAllAlerts = AlertsService.Instance.Alerts.DoesChartTechnicalOrTrendAlertsWithExpiryDateDidNotComeYet(WindowGUID);
				} else {
					RemoveAllAlerts = false;
				}
				if (!_isInternalClose && !WorkSpaceService.IsSwitchingBetweenWorkSpaces && (ShowChartClosingConfirmatioMessage || RemoveAllAlerts)) {
					string MessageText = PrepareClosingMessageBoxText();
					var ClosingOption = new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Close Chart?", 0), "", MessageText, !RemoveAllAlerts);
					if (MessageBoxService.ShowMessageBox(ClosingOption, this) != System.Windows.Forms.DialogResult.Yes) {
						//not closing
						e.Cancel = true;
						return;
					} else {
						if (!RemoveAllAlerts) {
							// The option reports whether the user ticked "don't show again", so
							// the setting stores its inverse.
							ShowChartClosingConfirmatioMessage = !ClosingOption.ShowDoNotShowMessageAgainOption;
						}
					}
				}
				// The same alert condition is re-evaluated here. The alert-deletion dialog is
				// shown only while the application is connected to the internet.
				if ((AuthorizationService.Instance.IsAuthorized(FeatureType.Alerts) && (!WorkSpaceService.IsSwitchingBetweenWorkSpaces && (!_isInternalClose && AlertsService.Instance.Alerts.DoesChartTechnicalOrTrendAlertsWithExpiryDateDidNotComeYet(WindowGUID))))) {
					ServerLogger.Instance.LogAction(ServerLogMessageType.Chart_RemoveAllAlerts, "", "");
					if (ApplicationStateService.Instance.IsConnectedToInternet) {
						DeleteChartAlerts();
					}
				}
				// Plays the minimize animation and repaints before the controls are released.
				tickerChartControl.AnimatedMinimize();
				tickerChartControl.ChartNeedRedraw();
				Refresh();

				if (tickerChartControl.ContextMenuStrip != null) {
					tickerChartControl.ContextMenuStrip.Opening -= tickerChartControl.ChartContextMenuOpened;
					tickerChartControl.ContextMenuStrip = null;
				}
				// plusSignContextMenu is set to null after disposal, so any later use of it fails instead of
				// touching a disposed object.
				plusSignContextMenu.Dispose();
				plusSignContextMenu = null;
				//inform the tdsnapshots service that the chart is disposed
				if (TickerChartLive.Services.WorkSpace.WorkSpaceService.IsSwitchingBetweenWorkSpaces == false) {
					if (!_isInternalClose && tickerChartControl.TickerChartControl_TechnicalDrawings.TechnicalDrawingsCount() > 0) {
						TickerChartLive.Services.SnapShots.TDSnapShotsManager.SaveAllTechnicalDrawingsAfterClosingChart(this);
					}
				}
				if (marketDepthAnnotationControl != null) {
					marketDepthAnnotationControl.Dispose();
				}
				marketDepthAnnotationControl = null;
				Dispose();
			} catch (Exception ex) {
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Builds one of four texts, depending on whether pending alerts exist and whether any
		/// snapshot holds this chart's setups. The snapshot names are appended after the last
		/// label.
		/// </summary>
		private string PrepareClosingMessageBoxText() {
			string CompanyNamesAsString = TDSnapShotsManager.GetCompanyNamesAsString(this);
			bool ThereAreCompaniesList = !string.IsNullOrEmpty(CompanyNamesAsString);
			bool ThereAreAlerts = false;
			if (AuthorizationService.Instance.IsAuthorized(FeatureType.Alerts)) {
				ThereAreAlerts = AlertsService.Instance.Alerts.DoesChartTechnicalOrTrendAlertsWithExpiryDateDidNotComeYet(WindowGUID);
			}
			if (!ThereAreAlerts && !ThereAreCompaniesList) {
				return TcTextTranslation.ArabizingFormText("Are you sure you want to close this chart?", 86);
			} else if (ThereAreAlerts && ThereAreCompaniesList) {
				return string.Format("{0}\r\n{1}\r\n{2}\r\n\r\n{3}", TcTextTranslation.ArabizingFormText("Are you sure you want to close this chart?", 86), TcTextTranslation.ArabizingFormText("All its Setups and Alerts will be deleted", 87), TcTextTranslation.ArabizingFormText("However the Setups will be still be available in the Snapshots", 88), TcTextTranslation.ArabizingFormText("Setups available in the following Snapshots:", 89) + CompanyNamesAsString);
			} else if (ThereAreAlerts) {
				return string.Format("{0}\r\n{1}\r\n{2}", TcTextTranslation.ArabizingFormText("Are you sure you want to close this chart?", 86), TcTextTranslation.ArabizingFormText("All its Setups and Alerts will be deleted", 87), TcTextTranslation.ArabizingFormText("However the Setups will be still be available in the Snapshots", 88));
			} else {
				return string.Format("{0}\r\n{1}\r\n\r\n{2}", TcTextTranslation.ArabizingFormText("Are you sure you want to close this chart?", 86), TcTextTranslation.ArabizingFormText("All its Setups will be deleted, however they will be still be available in the Snapshots", 87), TcTextTranslation.ArabizingFormText("Setups available in the following Snapshots:", 89) + CompanyNamesAsString);
			}
		}
		
		/// <summary>
		/// Checks authorization again, this time with its reason, to explain a refusal. Then it
		/// opens a modal dialog over all alerts tied to this chart's WindowGUID.
		/// </summary>
		private void DeleteChartAlerts() {
			UnAuthorizedFeatureReason Reason=default(UnAuthorizedFeatureReason);
			try {
				if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Alerts, out Reason)) {
					FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Alerts, this, Reason);
					return;
				}
				var frmDeleteAlerts = new DeleteSeveralAlertsDialog(AlertsService.Instance.Alerts.GetAllChartAlerts(WindowGUID));
				frmDeleteAlerts.ShowDialog();
			} catch (Exception ex) {
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		/// <summary>
		/// Like the two indicator methods below, this passes the request to the chart control and
		/// logs any exception instead of throwing it to the caller.
		/// </summary>
		public void AddTechnicalDrawing(Type obj, string initMethod, Bitmap drawingBitmap, string tag = null) {
			try {
				tickerChartControl.TickerChartControl_TechnicalDrawings.AddTechnicalDrawing(obj, initMethod, drawingBitmap, tag);
			} catch (Exception ex) {
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		public void AddIndicatorOnMainArea(string indicatorName) {
			try {
				tickerChartControl.TickerChartControl_Indicators.AddIndicatorOnMainArea(indicatorName);
			} catch (Exception ex) {
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		public void AddIndicatorOnNewArea(string indicatorName) {
			try {
				tickerChartControl.TickerChartControl_Indicators.AddIndicatorOnNewArea(indicatorName, -1, false);
			} catch (Exception ex) {
				ServerLogger.Instance.LogError(ex);
			}
		}
	}
}
