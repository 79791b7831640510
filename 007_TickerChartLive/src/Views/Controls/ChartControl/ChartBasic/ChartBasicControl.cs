/*
 * Loads one company's historical price bars on a background worker and then feeds streamed
 * current-minute or current-day updates into the single-area chart. UpdateChartData queues
 * SubscribeAndGetHistoricalData with AsyncWorker. That method clears the bar arrays, refreshes the
 * topic subscription and copies in the fetched bars, trimmed to the last trading date. When the
 * request completes, PushHistoricalData moves to the UI thread to add the history, then replays
 * any live packets buffered meanwhile. syncLock guards the shared flag, the pending list and the
 * running current-bar values that PushCurrentMinuteDayUpdates builds packets from.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ChartControl4;
using TickerChartLive.Services.ChartPeriods;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive_Properties;
using TickerChartLive.Services.Database;
using TickerChartLive.Services.CurrentMinuteDay;
using TickerChartLive.Views.Controls.ChartControl.SingleAreaChart;
using Common.AsyncWorker;
using Common.Market;

namespace TickerChartLive.Views.Controls.ChartControl.ChartBasic
{
	/// <summary>
	/// Acts as a subscriber of CurrentMinuteDayTopicService from construction until Disposed.
	/// </summary>
	public class ChartBasicControl : SingleAreaChartControl, ICurrentMinuteDaySubscriber
	{
		private Container components = null;
		private string companySymbol = "";
		private EnumIntervals companyInterval = EnumIntervals.Minute1;
		private int companyIntervalRepeat = 1;
		private PeriodInfo periodInfo = new PeriodInfo(EnumPeriods.Day1);
		private bool useAdjustedData = true;
		private bool isUp = true;
		/// <summary>
		/// Created once on first use and kept for the control's lifetime, so every request it
		/// queues carries the same id.
		/// </summary>
		private string chartRequestId = null;
		/// <summary>
		/// Kept so its Completed handler can be detached when a newer request replaces it or the
		/// control is disposed.
		/// </summary>
		private clsRequestInfo requestInfo = null;
		private TradingSessionInfo tradingSessionInfo = null;
		/// <summary>
		/// These six arrays are parallel and resized together, so index i in each describes the
		/// same bar.
		/// </summary>
		private double[] opens = null;
		private double[] highs = null;
		private double[] lows = null;
		private double[] closes = null;
		private double[] volumes = null;
		private double[] dates = null;
		/// <summary>
		/// Live packets that arrive before the history has been added to the chart; flushed in
		/// order by OnPushHistoricalData.
		/// </summary>
		private List<TickerChartLib.DataProvider.DataPacket> pendingPackets = new List<TickerChartLib.DataProvider.DataPacket>();
		private bool historicalDataPushed = false;
		/// <summary>
		/// Running values for the bar being streamed. A message may change only some fields, so
		/// each field keeps its last value between messages.
		/// </summary>
		private double currentDate = 0d;
		private double currentOpen = 0d;
		private double currentHigh = 0d;
		private double currentLow = 0d;
		private double currentClose = 0d;
		private double currentVolume = 0d;
		private object syncLock = new object();

		private delegate void InvokeDelegate();

		/// <summary>
		/// Hooks Load, which applies theme colors, and Disposed, which detaches handlers and
		/// unregisters.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			Load += new EventHandler(ChartBasicControl_Load);
			Disposed += new EventHandler(ChartBasicControl_Disposed);
		}

		public string CompanySymbol
		{
			get { return companySymbol; }
			set { companySymbol = value; }
		}

		public EnumIntervals CompanyInterval
		{
			get { return companyInterval; }
			set { companyInterval = value; }
		}

		public int CompanyIntervalRepeat
		{
			get { return companyIntervalRepeat; }
			set { companyIntervalRepeat = value; }
		}

		public PeriodInfo PeriodInfo
		{
			get { return periodInfo; }
			set { periodInfo = value; }
		}

		public bool UseAdjustedData
		{
			get { return useAdjustedData; }
			set { useAdjustedData = value; }
		}

		public ChartBasicControl(DelegateFormatDouble delegateFormat)
			: base(delegateFormat)
		{
			// Failures are logged and not rethrown, so construction still succeeds even if
			// registration fails.
			try
			{
				InitializeComponent();
				CurrentMinuteDayTopicService.Instance.RegisterSubscriber(this);
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}

		//Custom Code
		private string GetChartRequestId()
		{
			if (string.IsNullOrEmpty(chartRequestId))
			{
				chartRequestId = Common.ConversionUtils.ToString(Guid.NewGuid());
			}
			return chartRequestId;
		}

		/// <summary>
		/// If the symbol has no company info, nothing is queued and StartTime and EndTime keep
		/// their earlier values.
		/// </summary>
		public void UpdateChartData(bool fetchHistoricalData)
		{
			try
			{
				CompanyRowInfo companyRow = MarketsInfoService.Instance.GetCompanyInfo(CompanySymbol);
				if (companyRow != null)
				{
					tradingSessionInfo = companyRow.Market.TradingSessions;

					// Sets the regular session times first; GetLastTradingDateData later keeps
					// these hours and minutes but moves them to the last trading date.
					StartTime = tradingSessionInfo.RegularSessionStartTime;
					EndTime = tradingSessionInfo.RegularSessionEndTime;

					// Without this, a previous request finishing late would also push its arrays
					// onto the chart.
					if (requestInfo != null)
					{
						requestInfo.Completed -= PushHistoricalData;
					}

					string requestId = GetChartRequestId() + "-";
					requestInfo = new clsRequestInfo(requestId);
					requestInfo.Completed -= PushHistoricalData;
					requestInfo.MethodName = SubscribeAndGetHistoricalData;
					// Read back as parameters[0] and cast to bool: true fetches history, false
					// only resubscribes and leaves the chart empty.
					requestInfo.Parameters = new object[] { fetchHistoricalData };
					requestInfo.Completed += PushHistoricalData;
					AsyncWorker.GetInstance.AddRequest(requestId, requestInfo);
				}
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Still ends in PushHistoricalData, which adds the empty arrays and then flushes buffered
		/// live packets.
		/// </summary>
		public void SubscribeAndClearChartData()
		{
			UpdateChartData(false);
		}

		public void SubscribeAndGetChartData()
		{
			UpdateChartData(true);
		}

		/// <summary>
		/// Runs as the queued worker method, off the UI thread.
		/// </summary>
		private void SubscribeAndGetHistoricalData(object[] parameters)
		{
			try
			{
				// The reset happens under the lock so a concurrent live update sees
				// historicalDataPushed as false and buffers its packet instead of adding it to the
				// old chart.
				lock (syncLock)
				{
					historicalDataPushed = false;
					pendingPackets.Clear();
					opens = new double[0];
					highs = new double[0];
					lows = new double[0];
					closes = new double[0];
					volumes = new double[0];
					dates = new double[0];
					currentDate = 0d;
					currentOpen = 0d;
					currentHigh = 0d;
					currentLow = 0d;
					currentClose = 0d;
					currentVolume = 0d;
				}

				// Called after the reset, so packets that follow go into the freshly cleared
				// pending list.
				CurrentMinuteDayTopicService.Instance.SubscribedTopicsUpdated(this);

				CompanyRowInfo companyRow = MarketsInfoService.Instance.GetCompanyInfo(CompanySymbol);
				if (companyRow != null)
				{
					historicalDataPushed = false;
					if ((bool)parameters[0])
					{
						ChartHistoricalData historicalData = HistoricalDataService.Instance.GetHistoricalData(this, companySymbol, companyInterval, companyIntervalRepeat, periodInfo, useAdjustedData, Common.SessionTradingHours.MarketTradingSessionType.Sod);
						// Null data or null dates leave all six arrays empty.
						if (historicalData != null && historicalData.Dates != null)
						{
							// Trims historicalData in place, so the count below is the number of
							// bars on the last trading date only.
							GetLastTradingDateData(historicalData, companyRow.Market.Abrv);
							int count = historicalData.Dates.Length;

							if (count > 0)
							{
								Array.Resize(ref opens, count);
								Array.Resize(ref highs, count);
								Array.Resize(ref lows, count);
								Array.Resize(ref closes, count);
								Array.Resize(ref volumes, count);
								Array.Resize(ref dates, count);

								Array.Copy(historicalData.Opens, opens, count);
								Array.Copy(historicalData.Highs, highs, count);
								Array.Copy(historicalData.Lows, lows, count);
								Array.Copy(historicalData.Closes, closes, count);
								Array.Copy(historicalData.Volumes, volumes, count);
								Array.Copy(historicalData.Dates, dates, count);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Keeps the bars from the first one whose whole-day OLE date equals the last trading date.
		/// For example, dates 45000.4, 45000.6, 45001.4 and 45001.6 with last trading date 45001
		/// give index 2 and newLength 2. If no bar matches, the loop ends with index at length - 1,
		/// so only the final bar is kept.
		/// </summary>
		private void GetLastTradingDateData(ChartHistoricalData historicalData, string marketAbrv)
		{
			try
			{
				if (historicalData.Dates.Length >= 1)
				{
					int length = historicalData.Dates.Length;
					int lastTradingDate = -1;
					// When online, the market's LastTradingDate is used; when offline, the
					// whole-day part of the last bar's date is used.
					if (ApplicationStateService.Instance.IsConnectedToInternet)
					{
						lastTradingDate = MarketsInfoService.Instance.GetMarketByAbrv(marketAbrv).LastTradingDate;
					}
					else
					{
						lastTradingDate = (int)Math.Floor(historicalData.Dates[length - 1]);
					}
					
					DateTime lastTradingDateTime = Common.ConversionUtils.ParseOADate(lastTradingDate);
					StartTime = new DateTime(lastTradingDateTime.Year, lastTradingDateTime.Month, lastTradingDateTime.Day, StartTime.Hour, StartTime.Minute, 0);
					EndTime = new DateTime(lastTradingDateTime.Year, lastTradingDateTime.Month, lastTradingDateTime.Day, EndTime.Hour, EndTime.Minute, 0);

					int index = 0;
					for (int ix = 0; ix <= length - 1; ix++)
					{
						index = ix;
						if ((int)Math.Floor(historicalData.Dates[ix]) == lastTradingDate)
						{
							break;
						}
					}
					int newLength = length - index;

					// Array.Copy handles the overlapping range within one array, shifting the kept
					// bars to the front; the resize that follows then drops the tail.
					Array.Copy(historicalData.Dates, index, historicalData.Dates, 0, newLength);
					double[] newDates = historicalData.Dates;
					Array.Resize(ref newDates, newLength);
					historicalData.Dates = newDates;

					Array.Copy(historicalData.Opens, index, historicalData.Opens, 0, newLength);
					double[] newOpens = historicalData.Opens;
					Array.Resize(ref newOpens, newLength);
					historicalData.Opens = newOpens;

					Array.Copy(historicalData.Highs, index, historicalData.Highs, 0, newLength);
					double[] newHighs = historicalData.Highs;
					Array.Resize(ref newHighs, newLength);
					historicalData.Highs = newHighs;

					Array.Copy(historicalData.Lows, index, historicalData.Lows, 0, newLength);
					double[] newLows = historicalData.Lows;
					Array.Resize(ref newLows, newLength);
					historicalData.Lows = newLows;

					Array.Copy(historicalData.Closes, index, historicalData.Closes, 0, newLength);
					double[] newCloses = historicalData.Closes;
					Array.Resize(ref newCloses, newLength);
					historicalData.Closes = newCloses;

					Array.Copy(historicalData.Volumes, index, historicalData.Volumes, 0, newLength);
					double[] newVolumes = historicalData.Volumes;
					Array.Resize(ref newVolumes, newLength);
					historicalData.Volumes = newVolumes;

					// Values is trimmed too, so it stays aligned with the price arrays.
					Array.Copy(historicalData.Values, index, historicalData.Values, 0, newLength);
					double[] newValues = historicalData.Values;
					Array.Resize(ref newValues, newLength);
					historicalData.Values = newValues;
				}
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Completed handler, which may be raised on the worker's thread. BeginInvoke queues the
		/// work on the UI thread. Without a window handle nothing is pushed and
		/// historicalDataPushed stays false, so live packets keep buffering.
		/// </summary>
		private void PushHistoricalData()
		{
			try
			{
				if (IsHandleCreated && !IsDisposed)
				{
					BeginInvoke(new InvokeDelegate(OnPushHistoricalData));
				}
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}

		private void OnPushHistoricalData()
		{
			try
			{
				AddHistoricalData(companySymbol, dates, opens, highs, lows, closes, volumes);
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
			finally
			{
				lock (syncLock)
				{
					historicalDataPushed = true;
					// Iterates a copy of the list, then clears the original.
					foreach (TickerChartLib.DataProvider.DataPacket dataPacket in new List<TickerChartLib.DataProvider.DataPacket>(pendingPackets))
					{
						AddNewRealTimePacket(dataPacket);
					}
					pendingPackets.Clear();
				}
			}
		}

		/// <summary>
		/// An empty symbol requests no topics; a Minute1 interval subscribes in minute mode, and
		/// every other interval uses day mode.
		/// </summary>
		public List<CurrentMinuteDayDetails> CurrentMinuteDayDetails()
		{
			if (string.IsNullOrEmpty(CompanySymbol))
			{
				return new List<CurrentMinuteDayDetails>();
			}
			else if (CompanyInterval == EnumIntervals.Minute1)
			{
				List<CurrentMinuteDayDetails> detailsList = new List<CurrentMinuteDayDetails>();
				detailsList.Add(new CurrentMinuteDayDetails(CompanySymbol, CurrentMinuteDayMode.Minute));
				return detailsList;
			}
			else
			{
				List<CurrentMinuteDayDetails> detailsList = new List<CurrentMinuteDayDetails>();
				detailsList.Add(new CurrentMinuteDayDetails(CompanySymbol, CurrentMinuteDayMode.Day));
				return detailsList;
			}
		}

		public void PushCurrentMinuteDayUpdates(CurrentMinuteDayMessage message)
		{
			// Holding the lock serializes this with the reset in SubscribeAndGetHistoricalData and
			// the flush in OnPushHistoricalData.
			lock (syncLock)
			{
				try
				{
					if (IsDisposed || !IsHandleCreated)
					{
						return;
					}
					foreach (CurrentMinuteDayStreamerMessageInfo changedDatum in message.ChangedData)
					{
						// A datum is processed when its Completed field is absent, has no value,
						// or is false.
						if (changedDatum.Completed == null || changedDatum.Completed.OriginalValue == null || !changedDatum.Completed.BooleanValue)
						{
							if (changedDatum.DateTime != null && changedDatum.DateTime.Type == TickerChartLive.Services.DataStreaming.FieldType.DateTime)
							{
								currentDate = changedDatum.DateTime.DateTimeValue.ToOADate();
							}
							if (changedDatum.Open != null && changedDatum.Open.OriginalValue != null)
							{
								currentOpen = changedDatum.Open.DoubleValue;
							}
							if (changedDatum.High != null && changedDatum.High.OriginalValue != null)
							{
								currentHigh = changedDatum.High.DoubleValue;
							}
							if (changedDatum.Low != null && changedDatum.Low.OriginalValue != null)
							{
								currentLow = changedDatum.Low.DoubleValue;
							}
							if (changedDatum.Close != null && changedDatum.Close.OriginalValue != null)
							{
								currentClose = changedDatum.Close.DoubleValue;
							}
							if (changedDatum.Volume != null && changedDatum.Volume.OriginalValue != null)
							{
								currentVolume = changedDatum.Volume.DoubleValue;
							}

							// A packet is built only when the product of the five running values
							// is at least 1. Any field still at its reset value of 0 gives a
							// product of 0, so no packet is sent. Open 0.5, high 0.6, low 0.4,
							// close 0.5 and volume 100 give 0.006, which is also skipped.
							if (!(currentOpen * currentHigh * currentLow * currentClose * currentVolume < 1d))
							{
								// Maps the streamed time onto the chart's interval cycle, using
								// the market abbreviation taken from the symbol.
								double value = HistoricalDataService.CorrectDateCycle(Common.StringSearchUtil.GetMarketAbrvFromSymbol(message.Company.Symbol), currentDate, companyInterval, companyIntervalRepeat, true, tradingSessionInfo, Common.SessionTradingHours.MarketTradingSessionType.Sod);
								TickerChartLib.DataProvider.DataPacket dataPacket = new TickerChartLib.DataProvider.DataPacket(message.Company.Symbol, value, currentOpen, currentHigh, currentLow, currentClose, currentVolume, 0d);
								// Before the history is on the chart, packets are queued so they
								// are applied after it, in arrival order.
								if (historicalDataPushed)
								{
									AddNewRealTimePacket(dataPacket);
								}
								else
								{
									pendingPackets.Add(dataPacket);
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					Common.ServerLogger.ServerLogger.Instance.LogError(ex);
				}
			}
		}

		/// <summary>
		/// Recolors and repaints only when the direction actually changes.
		/// </summary>
		public void IsUp(bool mValue)
		{
			if (mValue != isUp)
			{
				isUp = mValue;
				SetFormulaBackColors();
				Refresh();
			}
		}

		/// <summary>
		/// Up uses the green formula back colors; down uses the red ones.
		/// </summary>
		private void SetFormulaBackColors()
		{
			if (isUp)
			{
				FormulaBackColor1 = ObtaRia.Main.CurrentTheme.DetailedQuote_Chart_FormulaGreenBackColor1;
				FormulaBackColor2 = ObtaRia.Main.CurrentTheme.DetailedQuote_Chart_FormulaGreenBackColor2;
			}
			else
			{
				FormulaBackColor1 = ObtaRia.Main.CurrentTheme.DetailedQuote_Chart_FormulaRedBackColor1;
				FormulaBackColor2 = ObtaRia.Main.CurrentTheme.DetailedQuote_Chart_FormulaRedBackColor2;
			}
		}
		//End Custom Code

		public void ChartBasicControl_Load(object sender, EventArgs e)
		{
			try
			{
				ChartFrameColor = ObtaRia.Main.CurrentTheme.DetailedQuote_Chart_ChartFrameColor;
				FormulaLineColor = ObtaRia.Main.CurrentTheme.DetailedQuote_Chart_FormulaLineColor;
				AreaBackColor = ObtaRia.Main.CurrentTheme.DetailedQuote_Chart_BackColor;

				SetFormulaBackColors();

				HorizontalPriceLineColor = ObtaRia.Main.CurrentTheme.DetailedQuote_Chart_PriceLine_BorderColor;
				HorizontalPriceLine_TextBackBorderColor = ObtaRia.Main.CurrentTheme.DetailedQuote_Chart_PriceLine_BorderColor;
				HorizontalPriceLine_TextColor = ObtaRia.Main.CurrentTheme.DetailedQuote_Chart_PriceLine_TextColor;
				HorizontalPriceLine_TextBackColor = ObtaRia.Main.CurrentTheme.DetailedQuote_Chart_PriceLine_TextBackColor;

				HorizontalLowLineColor = ObtaRia.Main.CurrentTheme.DetailedQuote_Chart_LowLine_BorderColor;
				HorizontalLowLine_TextBackBorderColor = ObtaRia.Main.CurrentTheme.DetailedQuote_Chart_LowLine_BorderColor;
				HorizontalLowLine_TextColor = ObtaRia.Main.CurrentTheme.DetailedQuote_Chart_LowLine_TextColor;
				HorizontalLowLine_TextBackColor = ObtaRia.Main.CurrentTheme.DetailedQuote_Chart_LowLine_TextBackColor;

				HorizontalHighLineColor = ObtaRia.Main.CurrentTheme.DetailedQuote_Chart_HighLine_BorderColor;
				HorizontalHighLine_TextBackBorderColor = ObtaRia.Main.CurrentTheme.DetailedQuote_Chart_HighLine_BorderColor;
				HorizontalHighLine_TextColor = ObtaRia.Main.CurrentTheme.DetailedQuote_Chart_HighLine_TextColor;
				HorizontalHighLine_TextBackColor = ObtaRia.Main.CurrentTheme.DetailedQuote_Chart_HighLine_TextBackColor;
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}

		public void ChartBasicControl_Disposed(object sender, EventArgs e)
		{
			// Detaching the handler stops a request still in flight from invoking the disposed
			// control, and unregistering stops further live updates.
			try
			{
				if (requestInfo != null)
				{
					requestInfo.Completed -= PushHistoricalData;
				}
				CurrentMinuteDayTopicService.Instance.UnRegisterSubscriber(this);
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}
	}
}
