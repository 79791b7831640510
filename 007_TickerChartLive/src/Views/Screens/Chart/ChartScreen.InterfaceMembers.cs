/*
 * Connects a chart screen to alerts, smart orders, indicator management, market-aware number
 * formatting, volume-profile data, announcements and synchronized charts. Most public members
 * check authorization and internet connectivity, show an error box and return early on failure,
 * then hand the real work to a singleton service keyed by the screen's CompanySymbol and
 * CompanyInterval. Missing indicators flow through shared state: AddMissingIndicators fills
 * IndicatorsToAdd, and HandleIndicatorToAdd creates each entry on the chart and then empties the
 * list. The indicator-builder hooks pass one persistor snapshot, _indicatorBuilderPersistor, back
 * and forth with the chart, so they depend on being called in open, edit, close order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.XPath;
using ChartControl4;
using Common;
using TickerChartLib;
using TickerChartLib.Services.VolumeProfileTypes;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.Announcements;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.ChartCenter.ChartCenterWithSynchronizedCharts;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.ChartPeriods;
using TickerChartLive.Services.CurrentMinuteDay;
using TickerChartLive.Services.Database;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.HistoricalLiquidity;
using TickerChartLive.Services.IndicatorBuilder;
using TickerChartLive.Services.Market;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.SmartOrder;
using TickerChartLive.Services.Trading;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive_Properties;
using MiveDex;
using ObtaRia;
using Common.SessionTradingHours;
using TickerChartLive.Services.Screens;
using RalreVel.TickerDrawing;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.TextTranslation;
using TickerChartDocking.Docking;
using ChartControl4.Views;
using TickerChartLive.Services.ChartCenter;
using ChartControl4.Views.ToolTips;
using static TickerChartLive.Services.Alerts.AlertsService;
using static TickerChartLib.FormulaBase;

namespace TickerChartLive.Views.Screens.Chart
{
    public partial class ChartScreen : TCDockContent, IChartDataSource, IScreen, IAlertsListeners, ICustomIndicators, IChartAnnouncementSubscriber, ICurrentMinuteDaySubscriber
    {
        /// <summary>
        /// Runs when the image of a drawing is double-clicked. Drawings whose Tag is not a
        /// clsAlertInfo are ignored. For an alert, it opens the linked smart order when one exists
        /// and the user may trade, and otherwise opens the alert editor.
        /// </summary>
        public void ObjectImageDoubleClickHandle(BaseObject obj)
        {
            if (!IsAuthorizedAlert())
                return;

            // The offline check comes before any alert data is read, so nothing opens while
            // disconnected.
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(
                        new ErrorMessageBoxParams(
                            TcTextTranslation.ArabizingFormText("حدث خطأ"), string.Empty, TcTextTranslation.ArabizingFormText("لا يمكنك اجراء هذا التغيير لأن الاتصال مقطوع. \r\n\r\nمن فضلك، تأكد من الاتصال عن طريق الخروج وتسجيل الدخول مرة أخرى")),
                        this,
                        false);
                return;
            }

            clsAlertInfo alertInfo = (clsAlertInfo)obj.Tag;

            if (obj.Tag == null || obj.Tag.GetType() != typeof(clsAlertInfo))
                return;//they have no attached alert data, so they are drawings not alerts

            // The smart-order screen opens only if all four conditions hold: both trading features
            // are authorized, the user is logged in with a broker, and a smart order exists for
            // this alert's ID. If any one fails, the alert editor opens instead.
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.SmartOrder_Trading)
                && AuthorizationService.Instance.IsAuthorized(FeatureType.Trader)
                && BrokersController.IsLoggedIn()
                && SmartOrdersService.Instance.GetSmartOrderByAlertId(alertInfo.ID) != null)
            {
                BrokersController.OpenSmartOrderScreen(this, alertInfo);
            }
            else
            {
                AlertsService.Instance.EditAlert(this, alertInfo.ID);
            }
        }

        /// <summary>
        /// Supplies the Y axis with the last price and a pre/post label while the chart hides the
        /// extended session. It uses the symbol's current-minute-day snapshot and compares its time
        /// of day with the market's regular session window.
        /// </summary>
        private void MainAreaAxisY_LastValueInExtendedMinutesUpdatesRequested(object sender, LastValueInExtendedMinutesUpdatesEventsArgs e)
        {
            var companyInfo = MarketsInfoService.Instance.GetCompanyInfo(CompanySymbol);
            if (companyInfo == null)
                return;

            // The label logic runs only when the chart has an extended session and is not itself
            // showing extended minute data. In every other case it falls through to the reset at
            // the end, which hides the label.
            if (tickerChartControl.ChartWinControl1.HasExtendedTradingSession && (GetTradingSessionType() != MarketTradingSessionType.Extended || CompanyInterval!= EnumIntervals.Minutes))
            {

                var currentMinuteDay = CurrentMinuteDayTopicService.Instance.GetFullSnapshot("cmd." + CompanySymbol);
                if (currentMinuteDay == null)
                    return;

                // A field that is not typed DateTime supplies its value through DateValue, so both
                // field kinds give a DateTime to compare.
                DateTime currentMinuteDayLastRecordDateTime = currentMinuteDay.DateTime.Type != FieldType.DateTime ? currentMinuteDay.DateTime.DateValue : currentMinuteDay.DateTime.DateTimeValue;

                // Both ends of the range count as regular hours. For example, with a 10:00–15:00
                // session, a last record at 10:00 or at 15:00 hides the label, the same as one at
                // 10:30.
                if (currentMinuteDayLastRecordDateTime.TimeOfDay >= companyInfo.Market.TradingSessions.RegularSessionStartTime.TimeOfDay && currentMinuteDayLastRecordDateTime.TimeOfDay <= companyInfo.Market.TradingSessions.RegularSessionEndTime.TimeOfDay)
                {
                    e.ShowPrePostLabel = false;
                    e.Caption = string.Empty;
                    e.LastValue = double.NaN;
                    return;
                }
                else
                {
                    // Reaching this point means the time is outside the regular window, so exactly
                    // one of the two caption branches below applies.
                    e.ShowPrePostLabel = true;
                    e.LastValue = currentMinuteDay.Close.DoubleValue;
                }


                // Example with a 10:00–15:00 session: a last record at 08:45 gives the pre-open
                // caption, and one at 16:10 gives the after-close caption. In both cases the last
                // value is that record's Close.
                if (currentMinuteDayLastRecordDateTime.TimeOfDay < companyInfo.Market.TradingSessions.RegularSessionStartTime.TimeOfDay)
                {
                    e.Caption = TcTextTranslation.ArabizingFormText("قبل الافتتاح");
                }
                else if (currentMinuteDayLastRecordDateTime.TimeOfDay > companyInfo.Market.TradingSessions.RegularSessionEndTime.TimeOfDay)
                {
                    e.Caption = TcTextTranslation.ArabizingFormText("بعد الاغلاق");
                }
                return;
            }

            // The fallback state matches the in-session branch: no label, an empty caption and NaN
            // for the last value.
            e.ShowPrePostLabel = false;
            e.Caption = string.Empty;
            e.LastValue = double.NaN;
        }

        /// <summary>
        /// Handle the adding or editing of alert
        /// </summary>
        /// <param name="obj">A drawing that holds an alert to edit or that can have an alert added</param>
        public void AddEditAlert(object obj)
        {
            // The checks run in this order: market authorization, type check, logarithmic-scale
            // rejection, then connectivity. Each one that fails stops the method before any alert
            // work is done.
            UnAuthorizedFeatureReason unAuthorizedMessage;
            string marketAbrv = StringSearchUtil.GetMarketAbrvFromSymbol(CompanySymbol);
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingAlerts, marketAbrv, out unAuthorizedMessage))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingAlerts, this, unAuthorizedMessage, marketAbrv);
                return;
            }

            if (!(obj is BaseObject))
            {
                return;
            }

            // Alert lines cannot be placed while the Y axis uses a logarithmic scale, so the
            // request is refused with an error box.
            if(tickerChartControl.ChartControlProperties.Y_Axis_Options_Scale == ScaleType.Logarithmic)
            {
                MessageBoxService.ShowMessageBox(
                        new ErrorMessageBoxParams(
                            TcTextTranslation.ArabizingFormText("حدث خطأ"), string.Empty, TcTextTranslation.ArabizingFormText("ليس من الممكن اضافة خطوط تنبيه أو رصد على الرسم البياني عندما يكون الاعداد رسم بياني الابكر")),
                        this,
                        false);
                return;
            }
            
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(
                        new ErrorMessageBoxParams(
                            TcTextTranslation.ArabizingFormText("حدث خطأ"), string.Empty, TcTextTranslation.ArabizingFormText("لا يمكنك اجراء هذا التغيير لأن الاتصال مقطوع. \r\n\r\nمن فضلك، تأكد من الاتصال عن طريق الخروج وتسجيل الدخول مرة أخرى")),
                        this,
                        false);
                return;
            }

            BaseObject obj2 = (BaseObject)obj;
            if (obj2.Tag != null && obj2.Tag.GetType() == typeof(clsAlertInfo))
            {
                clsAlertInfo alertInfo = (clsAlertInfo)obj2.Tag;
                // The alert's equation description is cast to TrendAlertEquation to read the
                // drawing ID. An existing alert is matched by that drawing ID, not by the alert's
                // own ID.
                string drawingID = ((TrendAlertEquation)alertInfo.EquationDescriptionInfo).DrawingID;

                if (AlertsService.Instance.Alerts.CheckAlertExistsByDrawingID(drawingID))
                {
                    AlertsService.Instance.EditAlert(this, alertInfo.ID);
                }
                else if (obj2.IsAllowedToHaveAlert)//addAlert
                {
                    AlertsService.Instance.AddTrendLineAlert(this, obj2);
                }
            }
            else
            {
                // A drawing that has no alert tag and is not allowed an alert is ignored without
                // any message.
                if (obj2.IsAllowedToHaveAlert)//addAlert
                {
                    AlertsService.Instance.AddTrendLineAlert(this, obj2);
                }
            }

        }

        #region ICustomIndicators Members

        /// <summary>
        /// Holds indicator specs waiting to be created by HandleIndicatorToAdd. The setter accepts
        /// null, and HandleIndicatorToAdd treats null the same as an empty list.
        /// </summary>
        public List<string> IndicatorsToAdd
        {
            get { return _indicatorsToAdd; }
            set { _indicatorsToAdd = value; }
        }

        private void HandleIndicatorToAdd()
        {
            if (IndicatorsToAdd == null || IndicatorsToAdd.Count <= 0)
                return;

            foreach (var indicatorPair in IndicatorsToAdd)
            {
                // Each entry is a main indicator name, optionally followed by ';' and a
                // sub-indicator name. Anything after the second element is ignored.
                List<string> indicatorAndSubIndicators = new List<string>(indicatorPair.Split(';'));
                FormulaArea createdIndicatorHostingArea = null;
                // Names starting with "W_" keep their case, and all others are upper-cased. For
                // example, "rsi;sma" creates "RSI", while "W_Custom" stays "W_Custom".
                string mainIndicatorToCreate = indicatorAndSubIndicators[0].StartsWith("W_") ? indicatorAndSubIndicators[0] : indicatorAndSubIndicators[0].ToUpper();

                //we have to check if the owner area is the main area or a child area, because the indicator will be created accroding to the owner properties area
                if (IsMainTheDefaultArea(mainIndicatorToCreate))
                {
                    // The main indicator goes into the main area or into "SecondryArea", depending
                    // on IsMainTheDefaultArea. Its returned hosting area is where any
                    // sub-indicator is placed.
                    createdIndicatorHostingArea = tickerChartControl.TickerChartControl_Indicators.AddIndicator(IndicatorSettings.DefaultWithNoReset, true, tickerChartControl.ChartWinControl1.Chart.MainArea.AreaID, mainIndicatorToCreate, -1, userSettings: null);
                }
                else
                {
                    createdIndicatorHostingArea = tickerChartControl.TickerChartControl_Indicators.AddIndicator(IndicatorSettings.DefaultWithNoReset, true, "SecondryArea", mainIndicatorToCreate, -1, userSettings: null);
                }

                // The sub-indicator is added only when the main indicator produced an area, and it
                // is passed false where the main indicator was passed true. With "rsi;sma", "SMA"
                // is added to the area that hosts "RSI".
                if (indicatorAndSubIndicators.Count != 1 && createdIndicatorHostingArea != null)
                {
                    tickerChartControl.TickerChartControl_Indicators.AddIndicator(IndicatorSettings.DefaultWithNoReset, false, createdIndicatorHostingArea.AreaID, indicatorAndSubIndicators[1].ToUpper(), -1, userSettings: null);
                }
            }

            // Clearing the list keeps a later call from creating the same indicators again.
            IndicatorsToAdd = new List<string>();
        }

        public void AddMissingIndicators(List<string> lstIndicators)
        {
            try
            {
                // The pending list is rebuilt from scratch, so only names missing right now are
                // queued.
                IndicatorsToAdd = new List<string>();

                foreach (string s in lstIndicators)
                {
                    bool found = false;
                    foreach (FormulaArea area in tickerChartControl.ChartWinControl1.Chart.Areas)
                    {
                        foreach (FormulaBase indicator in area.Formulas)
                        {
                            // An indicator counts as present when its FullName, with spaces
                            // removed, equals the requested string exactly, including case. For
                            // example, a FullName of "MA 14" matches "MA14".
                            if (indicator.FullName.Replace(" ", "") == s)
                            {
                                found = true;
                                break;
                            }
                        }
                        if (found)
                            break;
                    }
                    if (!found)
                        IndicatorsToAdd.Add(s);
                }

                HandleIndicatorToAdd();
            }
            catch (Exception exc)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exc);
            }
        }

        #endregion

        #region IChartDataSource Members

        /// <summary>
        /// The six liquidity methods below all forward to the historical-liquidity service with
        /// this chart's symbol, interval and repeat. The service returns values for the supplied
        /// reference dates.
        /// </summary>
        public double[] GetHistoricalLiquidityInflowValue(double[] arrRefDate)
        {
            return HistoricalLiquidityIndicatorService.Instance.GetHistoricalLiquidityInValue(this, CompanySymbol, CompanyInterval, CompanyIntervalRepeat, arrRefDate);
        }

        public double[] GetHistoricalLiquidityOutflowValue(double[] arrRefDate)
        {
            return HistoricalLiquidityIndicatorService.Instance.GetHistoricalLiquidityOutValue(this, CompanySymbol, CompanyInterval, CompanyIntervalRepeat, arrRefDate);
        }

        public double[] GetHistoricalLiquidityInflowVolume(double[] arrRefDate)
        {
            return HistoricalLiquidityIndicatorService.Instance.GetHistoricalLiquidityInVolume(this, CompanySymbol, CompanyInterval, CompanyIntervalRepeat, arrRefDate);
        }

        public double[] GetHistoricalLiquidityOutflowVolume(double[] arrRefDate)
        {
            return HistoricalLiquidityIndicatorService.Instance.GetHistoricalLiquidityOutVolume(this, CompanySymbol, CompanyInterval, CompanyIntervalRepeat, arrRefDate);
        }

        public double[] GetHistoricalLiquidityNetValue(double[] arrRefDate)
        {
            return HistoricalLiquidityIndicatorService.Instance.GetHistoricalLiquidityNetValue(this, CompanySymbol, CompanyInterval, CompanyIntervalRepeat, arrRefDate);
        }

        public double[] GetHistoricalLiquidityNetVolume(double[] arrRefDate)
        {
            return HistoricalLiquidityIndicatorService.Instance.GetHistoricalLiquidityNetVolume(this, CompanySymbol, CompanyInterval, CompanyIntervalRepeat, arrRefDate);
        }

        /// <summary>
        /// Convert a double value to a ristricted string format according to the company market.
        /// </summary>
        /// <param name="key">the field key</param>
        /// <param name="value">the value to be converted</param>
        /// <returns>A vlue in a format agreed upon for the involved market parameters</returns>
        public string ToStringFormattedAccordingToMarket(string key, double value)
        {
            return MarketRoundingManagementService.Instance.FormatField(key, Common.ConversionUtils.ToString(value), CompanySymbol);
        }

        /// <summary>
        /// For the "MUB" market, the caller's decimal settings are ignored and five decimals, five
        /// of them forced, are always used.
        /// </summary>
        public string ToStringFormattedAccordingToDecimalPlaces(double value, int decimalPlaces, int numberOfForcedDecimals)
        {
            if (StringSearchUtil.GetMarketAbrvFromSymbol(CompanySymbol) == "MUB")
                return MarketRoundingManagementService.Instance.ToStringFormattedAccordingToDecimalPlaces(value, 5, 5);
            else
                return MarketRoundingManagementService.Instance.ToStringFormattedAccordingToDecimalPlaces(value, decimalPlaces, numberOfForcedDecimals);
        }

        public bool IsAuthorizedAlert()
        {
            return true;
        }

        public double RoundAccordingToMarket(double value, int preferredDecimalPlaces)
        {
            return MarketRoundingManagementService.Instance.RoundAccordingToMarket(CompanySymbol, value, preferredDecimalPlaces);
        }

        public double RoundAccordingToTickSize(double value)
        {
            // The tick size is looked up from the symbol's market and the price itself, so
            // different price levels can round to different ticks.
            return MarketRoundingManagementService.Instance.RoundAccordingToTickSize(MarketTickSize.Instance.GetTickSize(StringSearchUtil.GetMarketAbrvFromSymbol(CompanySymbol), value), value);
        }

        public double RoundAccordingToTickSize(double tickSize, double value)
        {
            return MarketRoundingManagementService.Instance.RoundAccordingToTickSize(tickSize, value);
        }

        public double GetTickSize(double value)
        {
            return MarketTickSize.Instance.GetTickSize(StringSearchUtil.GetMarketAbrvFromSymbol(CompanySymbol), value);
        }

        /// <summary>
        /// Builds OHLCV candles between fromDate and toDate, both inclusive, for volume-profile
        /// indicators. It returns an empty list when the company is unknown or no dates come back.
        /// </summary>
        public List<CandleData> GetVolumeProfileBaseCandles(DateTime fromDate, DateTime toDate)
        {
            Common.Market.CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(CompanySymbol);
            if (companyInfo == null)
            {
                return new List<CandleData>();
            }

            DateTime oneMinMinDateTime = DateTime.FromOADate(HistoricalDataService.Instance.GetOneMinuteMinDate());
            DateTime fifteenMinMinDateTime = DateTime.FromOADate(HistoricalDataService.Instance.GetFifteenMinutesMinDate());

            EnumIntervals interval = EnumIntervals.Minutes;
            int repeat = 1;
            // Picks the finest granularity whose stored history reaches back to fromDate: 1-minute
            // data first, then 15-minute data, then daily candles.
            if (fromDate >= oneMinMinDateTime)
            {
                interval = EnumIntervals.Minutes;
            }
            else if (fromDate >= fifteenMinMinDateTime)
            {
                interval = EnumIntervals.Minutes;
                repeat = 15;
            }
            else
            {
                interval = EnumIntervals.Days;
                repeat = 1;
            }

            // This counts whole days from fromDate up to the server's current date, rounded up,
            // plus one. For example, a fromDate 4.5 days before today's midnight gives 5 + 1 = 6,
            // which selects OneWeek. A fromDate later than today gives zero or less, which selects
            // OneDay.
            int dateTimeDiff = (int)Math.Ceiling((AuthorizationSessionService.Instance.CurrentServerDate.Date - fromDate).TotalDays) + 1; // add one so that the calculation calculates the last day too (which it will remove later as it will be after the toDate, since we don't contain the last day
            EnumPeriods period;
            // Each threshold picks the smallest standard period that covers the day count.
            // Anything over 7300 days requests the maximum period.
            if (dateTimeDiff <= 1)
            {
                period = EnumPeriods.OneDay;
            }
            else if (dateTimeDiff <= 2)
            {
                period = EnumPeriods.TwoDays;
            }
            else if (dateTimeDiff <= 3)
            {
                period = EnumPeriods.ThreeDay;
            }
            else if (dateTimeDiff <= 7)
            {
                period = EnumPeriods.OneWeek;
            }
            else if (dateTimeDiff <= 14)
            {
                period = EnumPeriods.TwoWeeks;
            }
            else if (dateTimeDiff <= 30)
            {
                period = EnumPeriods.OneMonth;
            }
            else if (dateTimeDiff <= 60)
            {
                period = EnumPeriods.TwoMonths;
            }
            else if (dateTimeDiff <= 90)
            {
                period = EnumPeriods.ThreeMonths;
            }
            else if (dateTimeDiff <= 180)
            {
                period = EnumPeriods.SixMonths;
            }
            else if (dateTimeDiff <= 365)
            {
                period = EnumPeriods.OneYear;
            }
            else if (dateTimeDiff <= 730)
            {
                period = EnumPeriods.TwoYears;
            }
            else if (dateTimeDiff <= 1095)
            {
                period = EnumPeriods.ThreeYears;
            }
            else if (dateTimeDiff <= 1825)
            {
                period = EnumPeriods.FiveYears;
            }
            else if (dateTimeDiff <= 3650)
            {
                period = EnumPeriods.TenYears;
            }
            else if (dateTimeDiff <= 7300)
            {
                period = EnumPeriods.TwentyYears;
            }
            else
            {
                period = EnumPeriods.MAXP;
            }

            ChartHistoricalData data = HistoricalDataService.Instance.GetHistoricalData(this, CompanySymbol, interval, repeat, new PeriodInfo(period), clsChartGlobaleProperties.AdjustData, GetTradingSessionType());

            double fromDateOleAuto = fromDate.ToOADate();
            double toDateOleAuto = toDate.ToOADate();

            List<CandleData> list = new List<CandleData>();
            // The Dates array is read together with Opens, Highs, Lows, Closes and Volumes at the
            // same index.
            if (data != null && data.Dates != null) // sometimes the returned data object has no dates
            {
                string marketAbrev = companyInfo.Market.Abrv;
                for (int i = 0; i < data.Dates.Length; i++)
                {
                    var cup = new CandleData(HistoricalDataService.CorrectDateCycle(marketAbrev, data.Dates[i], CompanyInterval, CompanyIntervalRepeat, true, companyInfo.Market.TradingSessions, GetTradingSessionType()),
                        data.Opens[i], data.Highs[i], data.Lows[i], data.Closes[i], data.Volumes[i]);
                    // For daily and longer intervals, by enum order, the OLE date is truncated to
                    // its whole-day part, so intraday time parts do not push a candle outside the
                    // date range.
                    if ((int)CompanyInterval >= (int)EnumIntervals.Days)
                    {
                        cup.Date = (int)cup.Date;
                    }
                    // Candles from the wider fetched period are filtered down to the requested
                    // range here.
                    if (cup.Date >= fromDateOleAuto && cup.Date <= toDateOleAuto)
                        list.Add(cup);
                }
            }

            return list;
        }

        #endregion

        #region DC_IIndicator Members
        /// <summary>
        /// Turns the visible start time into a candle index, steps back one candle unless already
        /// at index 0 or below, and returns that candle's date. For example, a start at index 5
        /// returns the date of candle 4.
        /// </summary>
        public DateTime GetChartFirstVisibleCandleDateTime()
        {
            int lastCandleIndex = this.tickerChartControl.ChartWinControl1.Chart.DateToIndex(this.tickerChartControl.ChartWinControl1.StartTime);
            if (lastCandleIndex > 0)
                lastCandleIndex--;
            return this.tickerChartControl.ChartWinControl1.Chart.IndexToDate(lastCandleIndex);
        }
        /// <summary>
        /// Uses the same one-candle step-back as the first-visible method, applied to the visible
        /// end time.
        /// </summary>
        public DateTime GetChartEndVisibleCandleDateTime()
        {
            int lastCandleIndex = this.tickerChartControl.ChartWinControl1.Chart.DateToIndex(this.tickerChartControl.ChartWinControl1.EndTime);
            if (lastCandleIndex > 0)
                lastCandleIndex--;
            return this.tickerChartControl.ChartWinControl1.Chart.IndexToDate(lastCandleIndex);
        }
        #endregion

        #region IChartScreen Members

        public void AddSmartOrderWithAlert_Click(object sender, EventArgs e)
        {
            // Connectivity is checked first here, unlike AddAlert, which checks authorization
            // first.
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(
                        new ErrorMessageBoxParams(
                            TcTextTranslation.ArabizingFormText("حدث خطأ"), string.Empty, TcTextTranslation.ArabizingFormText("لا يمكنك اجراء هذا التغيير لأن الاتصال مقطوع. \r\n\r\nمن فضلك، تأكد من الاتصال عن طريق الخروج وتسجيل الدخول مرة أخرى")),
                        this,
                        false);
                return;
            }

            UnAuthorizedFeatureReason unAuthorizedMessage;
            // Authorization is checked against the trader's authorized market, not the market of
            // the chart's symbol.
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.SmartOrderWithAlert, BrokersController.TraderAuthorizedMarketAbrv, out unAuthorizedMessage))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.SmartOrderWithAlert, this, unAuthorizedMessage, BrokersController.TraderAuthorizedMarketAbrv);
                return;
            }

            // The symbol and the current price are captured before the broker-login check, and
            // these captured values are what the smart order receives.
            string companySymbol = tickerChartControl.CompanySymbol;
            double currentPrice = CurrentPrice;

            // The user must be logged in with a broker. Otherwise an error box is shown and no
            // smart order is created.
            if (!BrokersController.IsLoggedIn())
            {
                MessageBoxService.ShowMessageBox(
                        new ErrorMessageBoxParams(
                            TcTextTranslation.ArabizingFormText("حدث خطأ"), string.Empty, TcTextTranslation.ArabizingFormText("UNREADABLE_TEXT_PLACEHOLDER")),
                        this,
                        false);
                return;
            }

            BrokersController.AddSmartOrderWithAlert(this, companySymbol, currentPrice);
        }

        public void AddAlert_Click(object sender, EventArgs e)
        {
            this.AddAlert();
        }

        /// <summary>
        /// Opens the technical-alert dialog for this chart. If no indicator name is passed, the
        /// chart's default indicator is preselected, and the user can choose from all indicators
        /// currently on the chart.
        /// </summary>
        public void AddAlert(string defaultIndicatorName = null)
        {
            string marketAbrv = StringSearchUtil.GetMarketAbrvFromSymbol(CompanySymbol);
            UnAuthorizedFeatureReason unAuthorizedMessage;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingAlerts, marketAbrv, out unAuthorizedMessage))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingAlerts, this, unAuthorizedMessage, marketAbrv);
                return;
            }

            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(
                        new ErrorMessageBoxParams(
                            TcTextTranslation.ArabizingFormText("حدث خطأ"), string.Empty, TcTextTranslation.ArabizingFormText("لا يمكنك اجراء هذا التغيير لأن الاتصال مقطوع. \r\n\r\nمن فضلك، تأكد من الاتصال عن طريق الخروج وتسجيل الدخول مرة أخرى")),
                        this,
                        false);
                return;
            }

            if (string.IsNullOrEmpty(defaultIndicatorName))
            {
                defaultIndicatorName = GetDefaultIndicatorName();
            }

            string companySymbol = tickerChartControl.CompanySymbol;
            double currentPrice = CurrentPrice;
            // The interval and repeat are turned into one interval string, which the alerts
            // service both validates and stores.
            string intervalPeriodString = IntervalPeriodMapper.MapIntervalToString(this.CompanyInterval, this.CompanyIntervalRepeat);

            string reason;
            // Intervals the alerts service refuses are reported using the reason it returns, and
            // no dialog opens.
            if (!AlertsService.IsAllowedAlertInterval(intervalPeriodString, out reason))
            {
                MessageBoxService.ShowMessageBox(
                     new ErrorMessageBoxParams(
                         TcTextTranslation.ArabizingFormText("حدث خطأ"), string.Empty, reason),
                     this,
                     false);
                return;
            }

            Dictionary<string, List<string>> chartAvailableIndicators = GetChartIndicators();
            ChartAlertIndicators indicators = new ChartAlertIndicators(defaultIndicatorName, chartAvailableIndicators);
            AlertsService.Instance.AddTechnicalAlert(this, WindowGUID, companySymbol, currentPrice, intervalPeriodString, indicators, this.CompanyInterval, this.CompanyIntervalRepeat, this.PeriodInfo.Period, GetTradingSessionType());
        }

        public void VolumeProfileVisibleRange_Clicked(object sender, EventArgs e)
        {
            this.tickerChartControl.TickerChartControl_Indicators.AddIndicatorOnMainArea("VolumeProfileVisibleRange");
        }

        public void VolumeProfileIntradaySession_Clicked(object sender, EventArgs e)
        {
            // The intraday-session volume profile needs minute data, so any other interval shows
            // an error box and adds nothing.
            if (CompanyInterval != EnumIntervals.Minutes)
            {
                MessageBoxService.ShowMessageBox(
                     new ErrorMessageBoxParams(
                         TcTextTranslation.ArabizingFormText("التعذر على التطبيق "), string.Empty, TcTextTranslation.ArabizingFormText("الرجاء اختيار فترة زمنيه دقائق من الاعدادات للفترة الزمنية")),
                     this,
                     false);
                return;
            }
            this.tickerChartControl.TickerChartControl_Indicators.AddIndicatorOnMainArea("VolumeProfileIntradaySession");
        }
        #endregion

        #region IZenranixFormula Members

        public bool IsSecuredZenraNixFormula(string formulaName)
        {
            return ZenraNixFormulasOperation.Instance.IsSecuredFormula(formulaName);
        }

        public TickerChartInd.FormulaCreator.ZenraNixFormula GetZenraNixFormula(string formulaName)
        {
            return ZenraNixFormulasOperation.Instance.GetFormula(formulaName);
        }

        #endregion

        #region ICustomIndicators Members

        /// <summary>
        /// _indicatorBuilderPersistor holds a persistor snapshot taken while the indicator builder is open. Each Before
        /// call restores it into the chart, and each After call captures the result. The builder
        /// must therefore open before these pairs run, and closing clears the snapshot.
        /// </summary>
        public void BeforeIndicatorBuilderOpened()
        {
            // Opening the builder captures the chart's current persistor as the snapshot. The
            // other Before methods do the opposite and push the snapshot into the chart.
            _indicatorBuilderPersistor = tickerChartControl.ChartPersistor;
        }

        public void AfterIndicatorBuilderClosed()
        {
            // Closing puts the snapshot back into the chart and then clears it. A further Before
            // call would then give the chart a null persistor.
            tickerChartControl.ChartPersistor = _indicatorBuilderPersistor;
            _indicatorBuilderPersistor = null;
        }

        public void BeforeAddingIndicatorFromIndicatorBuilder()
        {
            tickerChartControl.ChartPersistor = _indicatorBuilderPersistor;
        }

        public void AfterAddingIndicatorFromIndicatorBuilder()
        {
            _indicatorBuilderPersistor = tickerChartControl.ChartPersistor;
        }

        public void BeforeSavingCustomIndicatorChanges()
        {
            tickerChartControl.ChartPersistor = _indicatorBuilderPersistor;
        }

        public void AfterSavingCustomIndicatorChanges()
        {
            _indicatorBuilderPersistor = tickerChartControl.ChartPersistor;
        }

        public void ResetCustomIndicatorSettings(string indicatorName)
        {
            // Every formula in every area whose CreateName equals indicatorName is restored to its
            // default settings. The loop does not stop at the first match.
            foreach (FormulaArea fa in tickerChartControl.ChartWinControl1.Chart.Areas)
            {
                for (int j = 0; j < fa.Formulas.Count; j++)
                {
                    if (fa.Formulas[j].CreateName == indicatorName)
                    {
                        tickerChartControl.RestoreIndicatorToDefaultSettings(fa, j, indicatorName);
                    }

                }
            }
        }
        #endregion

        #region IChartAnnouncementSubscriber Members

        public void PlotAnnonuncements(Dictionary<string, DateTime> chartAnnouncements)
        {
            // Announcements are plotted only on daily charts with a repeat of 1. Every other
            // interval deletes all announcements and replots the remaining annotations instead.
            if (this.CompanyInterval != TickerChartLive_Properties.EnumIntervals.Days || this.CompanyIntervalRepeat != 1)//other that end of day intervals
            {
                this.tickerChartControl.Annotations.DeleteAllAnnoucements();
                this.tickerChartControl.Annotations.PlotAnnotationToChart();
            }
            else
            {
                this.tickerChartControl.Annotations.AddBulkAnnouncements(chartAnnouncements);
            }

            // A redraw is requested in both branches so the annotation changes show up.
            this.tickerChartControl.ChartNeedRedraw();
        }

        public void PlotCorporateActions(Dictionary<string, ChartCorporateActionToolTipDataObject> chartCorporateActions)
        {
            this.tickerChartControl.Annotations.AddBulkCorporateActions(chartCorporateActions);
           
            this.tickerChartControl.ChartNeedRedraw();
        }

        #endregion

        #region Synchronized Charts

        private void ChartCrossHair_PositionChanged(ObjectPoint curObjectPoint, FormulaHitInfo hitInfo)
        {
            // Crosshair moves are shared with synchronized charts only while syncing is on and the
            // pointer is over a chart area.
            if (tickerChartControl.SyncTechnicalDrawingsAndCrossHair && hitInfo.Area != null) // if crosshair leaved the chart area, hitInfo.Area will be null
            {
                ChartCenterWithSynchronizedChartsService.ChartCrossHairPositionChanged(this, curObjectPoint, hitInfo);
            }
        }

        private void ChartTechnicalDrawing_ObjectCreated(BaseObject createdObject)
        {
            // A newly created drawing is copied to synchronized charts only while syncing of
            // drawings and crosshair is on.
            if (tickerChartControl.SyncTechnicalDrawingsAndCrossHair)
            {
                ChartCenterWithSynchronizedChartsService.TechnicalDrawingAdded(this, createdObject);
            }
        }

        #endregion
    }
}
