using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TickerChartLib;
using TickerChartLib.DataProvider;
using ChartControl4.DataProvider;
using Common;
using Common.Market;
using TickerChartLive_Properties;
using SessionTradingHours = Common.SessionTradingHours;

namespace ChartControl4
{
    public class TickerChartChartControl_Data 
    {
        public object Chart_PriceStyle_Type
        {
            get
            {
                return _chartPriceStyleType;
            }
            set
            {
                _chartPriceStyleType = value;
            }
        }
        private object _chartPriceStyleType;
        private IChartDataSource _dataSourceManager;
        private TickerChartChartControl _tickerChartChartControl;

        private double[] _adArrDateTime;
        private double[] _adArrOpen;
        private double[] _adArrHigh;
        private double[] _adArrLow;
        private double[] _adArrClose;
        private double[] _adArrVolumeValue;
        public TickerChartLib.DataProvider.IDataProvider IDataProvider 
        {
            get 
            {
                TickerChartChartControl.ChartWinControl1.Chart.MainArea.DataProvider.DataCycle = _tickerChartChartControl.ChartWinControl1.CurrentDataCycle;
                return TickerChartChartControl.ChartWinControl1.Chart.MainArea.DataProvider;
            }
        }
        public IChartDataSource DataSourceManager 
        {
            get
            {
                return _dataSourceManager;
            }
            set
            {
                _dataSourceManager = value;
            }
        }
        public TickerChartChartControl TickerChartChartControl { get { return _tickerChartChartControl; } }
        private int _minimumFutureBars;
        public TickerChartChartControl_Data(TickerChartChartControl tickerChartChartControl)
        {
            _minimumFutureBars = 4;
            _tickerChartChartControl = tickerChartChartControl;
        }

        /// <summary>
        /// Replaces the whole series for a new symbol, interval or period. Drawings are saved under
        /// the previous symbol before CompanySymbol changes, and put back after the data and zoom
        /// are loaded for the new one.
        /// </summary>
        public void HistoricalData(string symbol, EnumIntervals interval, int intervalRepeat, EnumPeriods period,
            DateTime startDate, DateTime endDate, double[] arrDateTime, double[] arrOpen, double[] arrHigh, double[] arrLow, double[] arrClose, double[] arrVolumeValue, SortedList<double,SplitInfo> rowSplit = null)
        {
            if (Chart_PriceStyle_Type != null)
                TickerChartChartControl.ChartControlProperties.Chart_PriceStyle_Type =
                    (TickerChartLib.StockRenderType) Chart_PriceStyle_Type;

            TickerChartChartControl.ChartWinControl1.StockRenderType =
                    TickerChartChartControl.ChartControlProperties.Chart_PriceStyle_Type;

            TickerChartChartControl.TickerChartControl_TechnicalDrawings.UpdateTechnicalDrawings(
                TickerChartChartControl.CompanySymbol);
            TickerChartChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.Clear();
            TickerChartChartControl.CompanySymbol = symbol;
            TickerChartChartControl.CompanyInterval = interval;
            TickerChartChartControl.CompanyIntervalRepeat = intervalRepeat;
            TickerChartChartControl.CompanyPeriod = period;
            TickerChartChartControl.CustomPeriodStartDate = startDate;
            TickerChartChartControl.CustomPeriodEndDate = endDate;
            TickerChartChartControl.ChartWinControl1.TradingSessionType =
                TickerChartChartControl.ChartControlProperties.TradingSessionType;

            _adArrDateTime = arrDateTime;
            _adArrOpen = arrOpen;
            _adArrHigh = arrHigh;
            _adArrLow = arrLow;
            _adArrClose = arrClose;
            _adArrVolumeValue = arrVolumeValue;

            // The data cycle has to be set before padding, because LoadFutureData binds through a
            // provider built for the current cycle and render type.
            UpdateDataCycle();
            LoadFutureData(false);

            // Cleared again because LoadFutureData's LoadData call rebinds the chart, and objects
            // created during that bind must not mix with the drawings restored below.
            TickerChartChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.Clear();

            UpdateDataDateFormat();
            UpdateAfterBars();
            TickerChartChartControl.ReloadDataProviderProperties();
            TickerChartChartControl.TickerChartControl_Zoom.LoadCompanyZoom();
            
            TickerChartChartControl.TickerChartControl_TechnicalDrawings.PutTechnicalDrawings();


            TickerChartChartControl.Annotations.AddBulkSplit(rowSplit);

            TickerChartChartControl.TickerChartControl_Zoom.Rescale_YAxis();

            //save the state of the chart
            TickerChartChartControl.UndoRedoManager.ClearAllStates();
            TickerChartChartControl.CreateUndoRedoState();

            // The pending price style is used once. Later loads keep whatever render type is
            // already in ChartControlProperties.
            Chart_PriceStyle_Type = null;
        }

        //ADD NEW REAL TIME PACKET
        public void AddNewRealTimePacket(DataPacket dPacket)
        {
            // An exact OADate match means the packet updates a bar already on the chart. Any other
            // date goes through LoadFutureData, which appends the packet as a new bar and rebuilds
            // the padding.
            int searchedIndex = Array.IndexOf(_adArrDateTime, dPacket.DoubleDate);

            if (searchedIndex == -1)
            {
                LoadFutureData(false, dPacket);
                return;
            }

            // A matching date on a padded future slot must not be filled in place. The padding
            // after it would stay NaN while this slot became real, so LoadFutureData rebuilds the
            // tail instead.
            if (double.IsNaN(_adArrVolumeValue[searchedIndex]))
            {
                LoadFutureData(false, dPacket);
                return;
            }

            _adArrOpen[searchedIndex] = dPacket.Open;
            _adArrHigh[searchedIndex] = dPacket.High;
            _adArrLow[searchedIndex] = dPacket.Low;
            _adArrClose[searchedIndex] = dPacket.Close;
            _adArrVolumeValue[searchedIndex] = dPacket.Volume;


            _adArrDateTime[searchedIndex] = dPacket.DoubleDate;
            LoadData(_adArrOpen, _adArrHigh, _adArrLow, _adArrClose, _adArrVolumeValue, _adArrDateTime);
        }

        //LOAD DATA
        private void LoadData(double[] arrOpen, double[] arrHigh, double[] arrLow, double[] arrClose, double[] arrVolumeValue, double[] arrDateTime)
        {
            // A new provider is built on every load. The close array is passed twice, in the same
            // seven-array layout that GroupData is given elsewhere in this class.
            ChartDataProvider tickerDataProvider = ChartDataProvider.CreateDataProvider(TickerChartChartControl.ChartWinControl1.StockRenderType, this);

            tickerDataProvider.LoadBinary(new[] { arrOpen, arrHigh, arrLow, arrClose, arrVolumeValue, arrDateTime, arrClose });
            TickerChartChartControl.ChartWinControl1.DataProvider = tickerDataProvider;

            TickerChartChartControl.ChartWinControl1.BindData();
        }

        //UPDATE CHART STATUS
        public void UpdateChartStatus()
        {
            TickerChartChartControl.UpdateChartStateRequested(this, new EventArgs());
        }

        //UPDATE CHART PEIOD INFO
        public void UpdateChartPeriodInfo()
        {
            if (TickerChartChartControl.UpdateChartPeriodInfoRequested != null)
                TickerChartChartControl.UpdateChartPeriodInfoRequested(this, new EventArgs());
        }

        //LOAD FUTURE DATA
        public void LoadFutureData(bool doLoadingZoom = true, DataPacket newPacket = null)
        {            
            if (_adArrDateTime==null||string.IsNullOrEmpty(_tickerChartChartControl.CompanySymbol))
                return;
            try
            {

                int lastIndex = _adArrVolumeValue.Length - 1;

                // Walks back over trailing bars whose volume is NaN, which are the padded future
                // bars added by an earlier pass. This leaves lastIndex on the last real bar, so
                // repeated calls re-pad rather than stack padding on padding. The loop stops at
                // index 0, so an all-NaN series keeps one bar.
                while (lastIndex > 0 && double.IsNaN(_adArrVolumeValue[lastIndex]))
                {
                    lastIndex--;
                }

                // Number of real bars. Everything from this index on is regenerated as future
                // padding below.
                int cropedLength = lastIndex + 1;

                // A packet whose date is not in the series, or that lands on a padded slot, is
                // appended as a new real bar right after the last real one. The arrays are cut to
                // the real bars plus one slot, which drops the old padding before new padding is
                // built.
                if (newPacket != null)
                {
                    cropedLength++;

                    Array.Resize(ref _adArrDateTime, cropedLength);
                    Array.Resize(ref _adArrOpen, cropedLength);
                    Array.Resize(ref _adArrHigh, cropedLength);
                    Array.Resize(ref _adArrLow, cropedLength);
                    Array.Resize(ref _adArrClose, cropedLength);
                    Array.Resize(ref _adArrVolumeValue, cropedLength);

                    lastIndex++;

                    _adArrDateTime[lastIndex] = newPacket.DoubleDate;
                    _adArrOpen[lastIndex] = newPacket.Open;
                    _adArrHigh[lastIndex] = newPacket.High;
                    _adArrLow[lastIndex] = newPacket.Low;
                    _adArrClose[lastIndex] = newPacket.Close;
                    _adArrVolumeValue[lastIndex] = newPacket.Volume;
                }

                // Calendar days per bar, used only to size the padding and the extend-ratio step.
                // Minute also counts as 1. An interval not listed leaves 0, so no padding is
                // added, and a positive ExtendRatio would then divide by zero in the loop below.
                int daysInInterval = 0;

                switch (_tickerChartChartControl.CompanyInterval)
                {
                    case EnumIntervals.Minute:
                        daysInInterval = 1;
                        break;
                    case EnumIntervals.Day:
                        daysInInterval = 1;
                        break;
                    case EnumIntervals.Week:
                        daysInInterval = 7;
                        break;
                    case EnumIntervals.Month:
                        daysInInterval = 30;
                        break;
                    case EnumIntervals.Quarter:
                        daysInInterval = 90;
                        break;
                    case EnumIntervals.Year:
                        daysInInterval = 365;
                        break;
                    default:
                        break;

                }

                double endDate = GetStartBarDate(false).ToOADate();
                int actualIntervalNumber = 0;
                // Counts bars from the last real bar back to the first bar on or before the
                // visible start date. The count includes that bar, so it is the number of bars in
                // the visible period, plus one when the start date falls between bars.
                for (int i = lastIndex; i >= 0; i--)
                {
                    actualIntervalNumber++;
                    if (endDate >= _adArrDateTime[i])
                    {
                        break;
                    }
                }

                int minimumFutureBars = _minimumFutureBars;
                // For a custom period that ends past the last bar, one extra bar is added per
                // calendar day of the gap, so the empty area reaches the requested end date. With
                // a 10 day gap and the default 4, that makes 14.
                if (_tickerChartChartControl.CompanyPeriod == EnumPeriods.CustomPeriod && _tickerChartChartControl.CustomPeriodEndDate > GetLastBarDate(true))
                {
                    int daysDifference = (_tickerChartChartControl.CustomPeriodEndDate - GetLastBarDate(true)).Days;
                    minimumFutureBars += daysDifference;
                }
                if(_tickerChartChartControl.ExtendRatio>0)
                {
                    int extendBarsCount = 0;                  
                    // Adds about a tenth of the visible span for each step of ExtendRatio, growing
                    // with each step. For example, with 50 visible daily bars and ExtendRatio 2:
                    // 50*1/1/10 = 5 plus 50*2/1/10 = 10, so 15 more bars. Integer division
                    // truncates, so short spans add nothing.
                    for (int i = 1; i <= _tickerChartChartControl.ExtendRatio;i++ )
                    {
                        extendBarsCount += (actualIntervalNumber * i) / daysInInterval / 10;
                    }
                    minimumFutureBars += extendBarsCount;
                }
                


                double[] newArrDateTime = _adArrDateTime;
                double[] newArrOpen = _adArrOpen;
                double[] newArrHigh = _adArrHigh;
                double[] newArrLow = _adArrLow;
                double[] newArrClose = _adArrClose;
                double[] newArrVolumeValue = _adArrVolumeValue;


                // Total future slots are the bar count times daysInInterval. A weekly chart with 4
                // bars therefore gets 28 slots, each one repeat apart, and not 4 weeks.
                Array.Resize(ref newArrDateTime, cropedLength + minimumFutureBars * daysInInterval);
                Array.Resize(ref newArrOpen, cropedLength + minimumFutureBars * daysInInterval);
                Array.Resize(ref newArrHigh, cropedLength + minimumFutureBars * daysInInterval);
                Array.Resize(ref newArrLow, cropedLength + minimumFutureBars * daysInInterval);
                Array.Resize(ref newArrClose, cropedLength + minimumFutureBars * daysInInterval);
                Array.Resize(ref newArrVolumeValue, cropedLength + minimumFutureBars * daysInInterval);

                // Guard for an empty series. lastIndex is at least 0 after the loop above unless
                // the arrays had length 0, and in that case the resized arrays are discarded and
                // the finally block still rebinds.
                if (lastIndex == -1)
                {
                    return;
                }

                // Padding starts from the last real bar's date. Each slot steps from the previous
                // one through the market's session and trading-day rules, so padded dates stay
                // strictly increasing.
                double nextDate = newArrDateTime[lastIndex];

                for (int i = cropedLength; i <= (newArrDateTime.Length - 1); i++)
                {
                    switch (_tickerChartChartControl.CompanyInterval)
                    {
                        case EnumIntervals.Minute:
                            nextDate = GetNextCandleOADate(nextDate);
                            break;
                        case EnumIntervals.Day:
                        case EnumIntervals.Week:
                        case EnumIntervals.Month:
                        case EnumIntervals.Quarter:
                        case EnumIntervals.Year:
                            nextDate = GetNextCandleOADate(nextDate);
                            break;
                    }

                    newArrDateTime[i] = nextDate;


                    // NaN volume marks a slot as padding. Both the trim loop above and the NaN
                    // check in AddNewRealTimePacket rely on this to tell future bars from real
                    // ones.
                    newArrOpen[i] = double.NaN;
                    newArrHigh[i] = double.NaN;
                    newArrLow[i] = double.NaN;
                    newArrClose[i] = double.NaN;
                    newArrVolumeValue[i] = double.NaN;
                }

                Array.Resize(ref this._adArrDateTime, newArrDateTime.Length);
                Array.Resize(ref this._adArrOpen, newArrOpen.Length);
                Array.Resize(ref this._adArrHigh, newArrHigh.Length);
                Array.Resize(ref this._adArrLow, newArrLow.Length);
                Array.Resize(ref this._adArrClose, newArrClose.Length);
                Array.Resize(ref this._adArrVolumeValue, newArrVolumeValue.Length);

                _adArrDateTime = newArrDateTime;
                _adArrOpen = newArrOpen;
                _adArrHigh = newArrHigh;
                _adArrLow = newArrLow;
                _adArrClose = newArrClose;
                _adArrVolumeValue = newArrVolumeValue;
            }
            finally
            {
                LoadData(_adArrOpen, _adArrHigh, _adArrLow, _adArrClose, _adArrVolumeValue, _adArrDateTime);

                if (doLoadingZoom)
                {
                    _tickerChartChartControl.TickerChartControl_Zoom.LoadCompanyZoom();
                }
            }
        }

        //GET NEXT CANDLE OA DATE
        public double GetNextCandleOADate(double date)
        {
            string marketCode = StringSearchUtil.GetMarketAbrvFromSymbol(_tickerChartChartControl.CompanySymbol);

            MarketRowInfo mRow = DataSourceManager.MarketsInfo.GetMarketInfoByAbrv(marketCode);

            DateTime currentDate = ConversionUtils.ParseOADate(date);

            if (_tickerChartChartControl.CompanyInterval == EnumIntervals.Minute)
            {
                if (marketCode == AppEasyChartLiveIds.Crypto)
                {
                    currentDate = currentDate.AddMinutes(_tickerChartChartControl.CompanyIntervalRepeat);
                }
                else
                {
                    DateTime sessionStartTime =new DateTime();
                    DateTime sessionEndTime=new DateTime();
                    switch (_tickerChartChartControl.ChartWinControl1.TradingSessionType)
                    {
                        case SessionTradingHours.MarketTradingSessionType.RegularSession:
                        case SessionTradingHours.MarketTradingSessionType.ExtSessionNoVolumeData:
                            sessionStartTime = mRow.TradingSessions.RegularSessionStartTime;
                            sessionEndTime = mRow.TradingSessions.RegularSessionEndTime;
                            break;
                        case SessionTradingHours.MarketTradingSessionType.ExtSessionWithVolumeData:
                            if (!_tickerChartChartControl.ChartWinControl1.HasExtendedTradingSession)
                            {
                                sessionStartTime = mRow.TradingSessions.RegularSessionStartTime;
                                sessionEndTime = mRow.TradingSessions.RegularSessionEndTime;
                            }
                            else
                            {
                                sessionStartTime = mRow.TradingSessions.ExtendedSessionStartTime;
                                sessionEndTime = mRow.TradingSessions.ExtendedSessionEndTime;
                            }
                            break;
                    }

                    // The session end is pushed back by repeat-1 minutes, so a partial last bar
                    // that starts before the close is still allowed. With 5-minute bars and a
                    // 16:00 end, the cutoff is 16:04.
                    sessionEndTime = sessionEndTime.AddMinutes(_tickerChartChartControl.CompanyIntervalRepeat - 1);

                    currentDate = currentDate.AddMinutes(_tickerChartChartControl.CompanyIntervalRepeat);

                    if (currentDate.TimeOfDay > sessionEndTime.TimeOfDay)
                    {
                        // After wrapping, the time is session start plus one repeat, which is the
                        // first bar's time stamp, and then the date moves to the next day. The
                        // date is built from the already advanced currentDate, so a step that
                        // crosses midnight would move two days.
                        currentDate = new DateTime(currentDate.Year, currentDate.Month, currentDate.Day, sessionStartTime.Hour, sessionStartTime.Minute, sessionStartTime.Second);
                        currentDate = currentDate.AddMinutes(_tickerChartChartControl.CompanyIntervalRepeat);
                        currentDate = currentDate.AddDays(1);//pana aici candla este incomplet deci trebuie adaugata o zi
                    }
                }
            }
            else
            {
                // Daily and longer intervals advance by repeat calendar days for every interval
                // kind, including week, month, quarter and year.
                currentDate = currentDate.AddDays(_tickerChartChartControl.CompanyIntervalRepeat);
            }


            List<DayOfWeek> marketTradingDays = mRow.TradingSessions.MarketTradingDays;
            if (marketTradingDays != null)
            {
                if (!marketTradingDays.Contains(currentDate.DayOfWeek))
                    currentDate = NextTradingDay(currentDate,marketTradingDays);
            }

            return currentDate.ToOADate();
        }

        //GET SHIFTED CANDLE TIME
        public int GetShiftedCandleTime(DateTime candleDateTime)
        {
            string marketCode = StringSearchUtil.GetMarketAbrvFromSymbol(_tickerChartChartControl.CompanySymbol);

            return DataSourceManager.MarketsInfo.GetMarketInfoByAbrv(marketCode).TradingSessions.GetShiftTime(candleDateTime);
        }

        //NEXT TRADING DAY
        private DateTime NextTradingDay(DateTime currentDate,List<DayOfWeek> tradingDays)
        {
            currentDate = currentDate.AddDays(1);

            while (!tradingDays.Contains(currentDate.DayOfWeek))
            {
                currentDate = currentDate.AddDays(1);
            }
            return currentDate;
        }

        //UPDATE DATA DATE FORMAT
        private void UpdateDataDateFormat()
        {
            try
            {
                if (_tickerChartChartControl.CompanyInterval == EnumIntervals.Minute)
                {
                    TickerChartChartControl.ChartWinControl1.Chart.XCursorFormat = "yyyy-MM-dd HH:mm";
                }
                else
                {
                    TickerChartChartControl.ChartWinControl1.Chart.XCursorFormat = "yyyy-MM-dd";
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        //UPDATE DATA CYCLE
        public void UpdateDataCycle()
        {
            try
            {
                switch (_tickerChartChartControl.CompanyInterval)
                {
                    case EnumIntervals.Minute:
                        TickerChartChartControl.ChartWinControl1.CurrentDataCycle = DataCycle.Minute;
                        break;
                    case EnumIntervals.Day:
                        TickerChartChartControl.ChartWinControl1.CurrentDataCycle = DataCycle.Day;
                        break;
                    case EnumIntervals.Week:
                        TickerChartChartControl.ChartWinControl1.CurrentDataCycle = DataCycle.Week;
                        break;
                    case EnumIntervals.Month:
                        TickerChartChartControl.ChartWinControl1.CurrentDataCycle = DataCycle.Month;
                        break;
                    case EnumIntervals.Quarter:
                        TickerChartChartControl.ChartWinControl1.CurrentDataCycle = DataCycle.Quarter;
                        break;
                    case EnumIntervals.Year:
                        TickerChartChartControl.ChartWinControl1.CurrentDataCycle = DataCycle.Year;
                        break;
                    default:
                        break;
                }
                TickerChartChartControl.ChartWinControl1.CurrentDataCycle.Repeat = _tickerChartChartControl.CompanyIntervalRepeat;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        //UPDATE AFTER BARS
        public void UpdateAfterBars()
        {
            try
            {
                switch (_tickerChartChartControl.CompanyInterval)
                {
                    case EnumIntervals.Minute:
                        TickerChartChartControl.ChartWinControl1.AfterBars = 20;
                        break;
                    case EnumIntervals.Day:
                        TickerChartChartControl.ChartWinControl1.AfterBars = 20;
                        break;
                    case EnumIntervals.Week:
                        TickerChartChartControl.ChartWinControl1.AfterBars = 4;
                        break;
                    case EnumIntervals.Month:
                        TickerChartChartControl.ChartWinControl1.AfterBars = 1;
                        break;
                    case EnumIntervals.Quarter:
                        TickerChartChartControl.ChartWinControl1.AfterBars = 1;
                        break;
                    case EnumIntervals.Year:
                        TickerChartChartControl.ChartWinControl1.AfterBars = 1;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        //UPDATE MINIMUM FUTURE BARS
        public void UpdateMinimumFutureBars()
        {
            // Replay mode keeps no empty space on the right, so padding is left as it is.
            if (_tickerChartChartControl.ChartWinControl1.InReplayingMode)//Eliminam spatiu dreapta daca suntem in Mod ReplayingMode
                return;

            int maximumLRShiftedIndicatorBarsNumber = 4;
            int indicFutureShift = GetIndicatorHorizontalShift();
            // Reserves enough future bars for the largest forward shift of any indicator, plus a
            // fixed margin of 4.
            _minimumFutureBars = maximumLRShiftedIndicatorBarsNumber + indicFutureShift;

            LoadFutureData(true);
        }

        //GET INDICATOR HORIZONTAL SHIFT
        public int GetIndicatorHorizontalShift()
        {            
            int maxHorizontalShift = 0;

            foreach (TickerChartLib.FormulaArea formulaArea in TickerChartChartControl.ChartWinControl1.Chart.Areas)
            {
                foreach (TickerChartLib.FormulaBase formula in formulaArea.Formulas)
                {
                    int horizontalShift = formula.GetHorizontalShift();
                    maxHorizontalShift = Math.Max(maxHorizontalShift, horizontalShift);
                }
            }

            return maxHorizontalShift;
        }

        //BIND AD LINE DATA
        public void BindADLineData()
        {
            try
            {
                foreach (TickerChartLib.FormulaArea formulaArea in TickerChartChartControl.ChartWinControl1.Chart.Areas)
                {
                    if (formulaArea.Name == XIndicatorNames.Breadth_Market)
                    {
                        DataSourceManager.GetActualGeneralDataForADLineIndicator(TickerChartChartControl.ChartWinControl1.Chart.DataProvider[XConstants.DATAPROVIDER_DATE],
                            formulaArea);
                    }
                    else
                        if (formulaArea.Name == XIndicatorNames.Breadth_Sector)
                        {
                            DataSourceManager.GetActualSectorDataForADLineIndicator(TickerChartChartControl.ChartWinControl1.Chart.DataProvider[XConstants.DATAPROVIDER_DATE],
                                formulaArea);
                        }
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        //SET AD LINE DATA
        public void SetADLineData(double[][] arrResult, TickerChartLib.FormulaArea formulaArea)
        {
            try
            {
                // Index 1 of the result holds the values for the breadth area. The area's first
                // data series is replaced with it as is, with no date alignment.
                if (arrResult.Length < 2 || arrResult[1] == null)
                    return;

                formulaArea.FormulaDataArray[0].Data = arrResult[1];

                TickerChartChartControl.ChartWinControl1.NeedRedraw(formulaArea);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        //BIND COMPARISION
        public void BindComparision()
        {
            try
            {
                foreach (FormulaArea area in TickerChartChartControl.ChartWinControl1.Chart.Areas)
                    foreach (FormulaPackage package in area.Packages)
                    {
                        FormulaData data = package[0];
                        // Only series on the main area's primary Y axis are rescaled to the price
                        // level. Elsewhere the raw index values are kept.
                        bool isChartNormalized = area.IsMain && data.AxisYIndex == 0;

                        switch (package[0].ParentFormula.Name)
                        {
                            case XIndicatorNames.General_Index:
                                {
                                    double[][] gipwa = GetCompanyDailyDataGeneral(isChartNormalized);

                                    // Null means the provider returned no data, so this package
                                    // keeps its old data. The empty arrays returned on other
                                    // failures are still assigned.
                                    if (gipwa == null)
                                        continue;

                                    data.Data = TickerChartChartControl.ChartWinControl1.Chart.MainArea.Formulas[0].
                                        AdjustDateTime(gipwa[1], gipwa[0]);
                                    data = FormulaBase.FILLNAN(data, TickerChartChartControl.ChartWinControl1.Chart.
                                        MainArea.FormulaDataArray[0]);
                                    break;
                                }
                            case XIndicatorNames.Sector:
                                {

                                    double[][] sipwa = GetCompanyDailyDataSector(isChartNormalized);

                                    if (sipwa == null)
                                        continue;

                                    data.Data = TickerChartChartControl.ChartWinControl1.Chart.MainArea.Formulas[0].
                                        AdjustDateTime(sipwa[1], sipwa[0]);
                                    data = FormulaBase.FILLNAN(data, TickerChartChartControl.ChartWinControl1.Chart.
                                        MainArea.FormulaDataArray[0]);

                                    break;
                                }

                            case XIndicatorNames.Comparison:
                                {
                                    string symbol = data.ParentFormula.GetParam(XConstants.PARAM_INDICATOR_COMPARISON);

                                    double[][] comp = GetCompanyDailyDataCompany(symbol, isChartNormalized);

                                    if (comp == null)
                                        continue;


                                    data.Data = TickerChartChartControl.ChartWinControl1.Chart.MainArea.Formulas[0].
                                        AdjustDateTime(comp[1], comp[0]);
                                    data = FormulaBase.FILLNAN(data, TickerChartChartControl.ChartWinControl1.Chart.
                                        MainArea.FormulaDataArray[0]);

                                    break;
                                }
                        }
                    }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        //GET COMPANY DAILY DATA SECTOR
        private double[][] GetCompanyDailyDataSector(bool changeNormalizedDataValues)
        {
            try
            {
                if (string.IsNullOrEmpty(_tickerChartChartControl.CompanySymbol))
                    return new double[][] { new double[0], new double[0] };

                double[][] arrData = DataSourceManager.GetCompanySectorData(_tickerChartChartControl.CompanySymbol);

                if (arrData.Length == 0)
                    return null;

                Dictionary<string, double[]> groupedData = ChartDataProvider.GroupData(
                    new[] { arrData[0], arrData[1], arrData[2], arrData[3], arrData[4], arrData[5], arrData[3] },
                    _tickerChartChartControl.ChartWinControl1.CurrentDataCycle);

                double[] _sectClose = groupedData[TickerChartLib.XConstants.DATAPROVIDER_CLOSE];
                double[] _sectDate = groupedData[TickerChartLib.XConstants.DATAPROVIDER_DATE];
                double[] companyDate = _tickerChartChartControl.ChartWinControl1.Chart.DataProvider[XConstants.DATAPROVIDER_DATE];

                double[] companyClose = _tickerChartChartControl.ChartWinControl1.Chart.DataProvider[XConstants.
                    DATAPROVIDER_CLOSE];

                if (_sectClose == null || _sectClose.Length == 0 || _sectDate == null || _sectDate.Length == 0 ||
                    companyClose == null || companyClose.Length == 0 || companyDate == null || companyDate.Length == 0)
                    return new double[][] { new double[0], new double[0] };

                double[] normadlizedClose = GetNormalizedData(companyDate, companyClose, _sectDate, _sectClose, changeNormalizedDataValues);
                if (normadlizedClose==null)
                    return new double[][] { new double[0], new double[0] };

                return new double[][] { normadlizedClose, companyDate };
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            return new double[][] { new double[0], new double[0] };
        }

        //GET COMPANY DAILY DATA GENERAL
        private double[][] GetCompanyDailyDataGeneral(bool changeNormalizedDataValues)
        {
            try
            {
                if (string.IsNullOrEmpty(_tickerChartChartControl.CompanySymbol))
                    return new double[][] { new double[0], new double[0] };

                double[][] arrData = DataSourceManager.GetCompanyGeneralIndexData(_tickerChartChartControl.CompanySymbol);

                if (arrData.Length == 0)
                    return null;

                Dictionary<string, double[]> groupedData = ChartDataProvider.GroupData(
                    new[] { arrData[0], arrData[1], arrData[2], arrData[3], arrData[4], arrData[5], arrData[3] },
                    _tickerChartChartControl.ChartWinControl1.CurrentDataCycle);

                double[] _indexClose = groupedData[TickerChartLib.XConstants.DATAPROVIDER_CLOSE];
                double[] _indexDate = groupedData[TickerChartLib.XConstants.DATAPROVIDER_DATE];

                double[] companyDate = _tickerChartChartControl.ChartWinControl1.Chart.DataProvider[XConstants.DATAPROVIDER_DATE];

                double[] companyClose = _tickerChartChartControl.ChartWinControl1.Chart.DataProvider[XConstants.
                    DATAPROVIDER_CLOSE];

                if (_indexClose == null || _indexClose.Length == 0 || _indexDate == null || _indexDate.Length == 0 ||
                    companyClose == null || companyClose.Length == 0 || companyDate == null || companyDate.Length == 0)
                    return new double[][] { new double[0], new double[0] };

                double[] normadlizedClose = GetNormalizedData(companyDate, companyClose, _indexDate, _indexClose, changeNormalizedDataValues);
                if (normadlizedClose==null)
                    return new double[][] { new double[0], new double[0] };

                return new double[][] { normadlizedClose, companyDate };
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            return new double[][] { new double[0], new double[0] };
        }

        //GET NORMALIZED DATA
        private double[] GetNormalizedData(double[] dCompanyDate, double[] dCompanyClose, double[] dGeneralDate, double[] dGeneralClose, bool changeNormalizedDataValues)
        {

            double[] result = new double[dCompanyClose.Length];

            for (int i = 0; i < result.Length; i++)
            {
                result[i] = GetCloseValueAtDate(dGeneralDate, dGeneralClose, dCompanyDate[i]);

            }

            if (changeNormalizedDataValues)
            {
                double cvt = double.NaN;
                for (int i = 0; i < result.Length; i++)
                {
                    if (double.IsNaN(cvt) && !double.IsNaN(result[i]))
                    {
                        // The factor comes from the first bar with a match and applies from there
                        // on. Earlier bars stay NaN. A NaN company close at that bar makes the
                        // factor NaN, so the next match is tried.
                        cvt = dCompanyClose[i] / result[i];
                    }
                    if (!double.IsNaN(cvt))
                    {
                        result[i] *= cvt;
                    }
                }
            }
            return result;
        }

        //GET CLOSE VALUE AT DATE
        private double GetCloseValueAtDate(double[] dDate, double[] dClose, double searchedDate)
        {
            int min = 0;
            int max = dDate.Length - 1;

            int k = 0;
            do
            {
                k = min + (max - min) / 2;
                if (searchedDate > dDate[k])
                {
                    min = k + 1;
                }
                else
                {
                    max = k - 1;
                }
            }
            while (dDate[k] != searchedDate && min <= max);

            if (k >= 0 && k < dClose.Length && searchedDate >= dDate[0])
            {
                return dClose[k];
            }
            else
            {
                return double.NaN;
            }
        }

        //GET COMPANY DAILY DATA COMPANY
        private double[][] GetCompanyDailyDataCompany(string symbol, bool changeNormalizedDataValues)
        {
            try
            {
                if (String.IsNullOrEmpty(symbol))
                    return new double[][] { new double[0], new double[0] };

                // Unlike the sector and index paths, an empty result is not checked here. Indexing
                // arrData throws, and the catch then returns empty arrays.
                double[][] arrData = DataSourceManager.GetCompanyData(symbol);
                Dictionary<string, double[]> groupedData = ChartDataProvider.GroupData(
                    new[] { arrData[0], arrData[1], arrData[2], arrData[3], arrData[4], arrData[5], arrData[3] },
                    _tickerChartChartControl.ChartWinControl1.CurrentDataCycle);
                double[] companyDate = _tickerChartChartControl.ChartWinControl1.Chart.DataProvider[XConstants.DATAPROVIDER_DATE];
                double[] companyClose = _tickerChartChartControl.ChartWinControl1.Chart.DataProvider[XConstants.
                    DATAPROVIDER_CLOSE];

                if (groupedData[TickerChartLib.XConstants.DATAPROVIDER_CLOSE] == null || groupedData[TickerChartLib.XConstants.DATAPROVIDER_CLOSE].Length == 0 ||
                    groupedData[TickerChartLib.XConstants.DATAPROVIDER_DATE] == null || groupedData[TickerChartLib.XConstants.DATAPROVIDER_DATE].Length == 0 ||
                    companyClose == null || companyClose.Length == 0 || companyDate == null || companyDate.Length == 0)
                    return new double[][] { new double[0], new double[0] };

                double[] normalizedClose = GetNormalizedData(companyDate, companyClose, groupedData[TickerChartLib.XConstants.DATAPROVIDER_DATE], groupedData[TickerChartLib.XConstants.DATAPROVIDER_CLOSE], changeNormalizedDataValues);

                if (normalizedClose==null)
                    return new double[][] { new double[0], new double[0] };

                return new double[][] { normalizedClose, companyDate };
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            return new double[][] { new double[0], new double[0] };
        }

        //GET CURRENT PERIOD LAST BAR DATE
        public DateTime GetCurrentPeriodLastBarDate(bool needLastRealDate)
        {
            if (TickerChartChartControl.ChartWinControl1.Chart == null)
                return DateTime.Now;

            if (TickerChartChartControl.ChartWinControl1.Chart.DataProvider == null)
                return DateTime.Now;

            if (_tickerChartChartControl.CompanyPeriod == EnumPeriods.CustomPeriod)
                return TickerChartChartControl.CustomPeriodEndDate;

            return GetLastBarDate(needLastRealDate);
        }

        //GET LAST BAR DATE
        public DateTime GetLastBarDate(bool needLastRealDate)
        {
            double[] arrDateTime = TickerChartChartControl.ChartWinControl1.Chart.DataProvider[TickerChartLib.XConstants.DATAPROVIDER_DATE];
            double[] arrVolume = TickerChartChartControl.ChartWinControl1.Chart.DataProvider[TickerChartLib.XConstants.DATAPROVIDER_VOLUME];

            int lastRealDateIndex = arrVolume.Length - 1;

            if (needLastRealDate)
            {
                // With needLastRealDate set, trailing NaN-volume padding is skipped to reach the
                // last real bar. Without it the date of the last padded slot is returned.
                while (lastRealDateIndex > 0 && double.IsNaN(arrVolume[lastRealDateIndex]))
                    lastRealDateIndex--;
            }

            DateTime lastDate = DateTime.Now;
            if (arrDateTime.Length != 0)
                lastDate = ConversionUtils.ParseOADate(arrDateTime[lastRealDateIndex]);

            return lastDate;
        }

        //FIX PERIOD FOR NOT TRADING DAYS
        public EnumPeriods FixPeriodForNotTradingDays(EnumPeriods period)
        {
            // Moves short periods to one month when the last trading date falls on days where the
            // short window would hold too few bars. GetStartBarDate then moves the start forward
            // again, which makes up the difference.
            DateTime lastTradingDate = ConversionUtils.ParseOADate(DataSourceManager.GetMarketLastTradingDate(_tickerChartChartControl.CompanySymbol));
            switch (period)
            {
                case EnumPeriods.OneWeek:
                    if (lastTradingDate.DayOfWeek == DayOfWeek.Sunday)
                    {
                        return EnumPeriods.OneMonth;
                    }
                    break;
                case EnumPeriods.TwoWeeks:
                    if (lastTradingDate.DayOfWeek == DayOfWeek.Monday || lastTradingDate.DayOfWeek == DayOfWeek.Sunday)
                    {
                        return EnumPeriods.OneMonth;
                    }
                    break;
            }

            return period;
        }

        //GET START BAR DATE
        public DateTime GetStartBarDate(bool isPeriodChanged)
        {
            try
            {
                if (TickerChartChartControl.ChartWinControl1.Chart == null)
                    return new DateTime();

                if (TickerChartChartControl.ChartWinControl1.Chart.DataProvider == null)
                    return new DateTime();

                if (_tickerChartChartControl.CompanyPeriod == EnumPeriods.CustomPeriod)
                    return TickerChartChartControl.CustomPeriodStartDate;

                DateTime startDate = new DateTime();
                // Floor drops the time part, so every period is measured from the start of the
                // last trading day.
                DateTime lastTradingDate = ConversionUtils.ParseOADate(Math.Floor(DataSourceManager.GetMarketLastTradingDate(_tickerChartChartControl.CompanySymbol)));
                EnumPeriods period = _tickerChartChartControl.CompanyPeriod;

                if (isPeriodChanged)
                {
                    period = FixPeriodForNotTradingDays(_tickerChartChartControl.CompanyPeriod);
                }

                switch (period)
                {
                    // The offsets are smaller than the period names suggest. OneWeek goes back one
                    // day and Year goes back three months. These values set the initial visible
                    // window and must match what the zoom code expects.
                    case EnumPeriods.OneDay:
                        startDate = lastTradingDate;
                        break;
                    case EnumPeriods.OneWeek:
                        startDate = lastTradingDate.AddDays(-1);
                        break;
                    case EnumPeriods.TwoWeeks:
                        startDate = lastTradingDate.AddDays(-2);
                        break;
                    case EnumPeriods.OneMonth:
                        startDate = lastTradingDate.AddDays(-7);
                        break;
                    case EnumPeriods.TwoMonths:
                        startDate = lastTradingDate.AddDays(-14);
                        break;
                    case EnumPeriods.ThreeMonths:
                        startDate = lastTradingDate.AddMonths(-1);
                        break;
                    case EnumPeriods.SixMonths:
                        startDate = lastTradingDate.AddMonths(-2);
                        break;
                    case EnumPeriods.Year:
                        startDate = lastTradingDate.AddMonths(-3);
                        break;
                    case EnumPeriods.TwoYears:
                        startDate = lastTradingDate.AddMonths(-6);
                        break;
                    case EnumPeriods.YearToDate:
                        startDate = new DateTime(lastTradingDate.Year, 1, 1);
                        break;
                    case EnumPeriods.OneYear:
                        startDate = lastTradingDate.AddYears(-1);
                        break;
                    case EnumPeriods.TwoYear:
                        startDate = lastTradingDate.AddYears(-2);
                        break;
                    case EnumPeriods.ThreeYears:
                        startDate = lastTradingDate.AddYears(-3);
                        break;
                    case EnumPeriods.FiveYears:
                        startDate = lastTradingDate.AddYears(-5);
                        break;
                    case EnumPeriods.TenYears:
                        startDate = lastTradingDate.AddYears(-10);
                        break;
                    case EnumPeriods.TwentyYears:
                        startDate = lastTradingDate.AddYears(-20);
                        break;
                    case EnumPeriods.OneHundredYears:
                        startDate = lastTradingDate.AddYears(-100);
                        break;

                }


                // When FixPeriodForNotTradingDays changed the period, the one-month start of -7
                // days becomes -3 for OneWeek and -4 for TwoWeeks.
                if (period != _tickerChartChartControl.CompanyPeriod)
                {
                    if (_tickerChartChartControl.CompanyPeriod == EnumPeriods.OneWeek)
                    {
                        startDate = startDate.AddDays(4);
                    }
                    else if (_tickerChartChartControl.CompanyPeriod == EnumPeriods.TwoWeeks)
                    {
                        startDate = startDate.AddDays(3);
                    }

                }

                return startDate;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            return new DateTime();
        }

        //INVERT SCALE
        public void InvertScale()
        {
            TickerChartChartControl.ChartWinControl1.Chart.MainArea.AxisY.InvertScale = !TickerChartChartControl.ChartWinControl1.Chart.MainArea.AxisY.InvertScale;
        }

        //REPLAY BARS CROPED DATA
        public void ReplayBarsCroppedData(int arrayLength, int futureBarsCount)
        {
            TickerChartLib.FormulaChart chart = TickerChartChartControl.ChartWinControl1.Chart;

            // Blanks every bar from arrayLength on, so replay shows only the bars revealed so far.
            // Dates stay in place, so the axis keeps its full length.
            for (int i = arrayLength; i < _adArrDateTime.Length; i++)
            {
                _adArrOpen[i] = double.NaN;
                _adArrHigh[i] = double.NaN;
                _adArrLow[i] = double.NaN;
                _adArrClose[i] = double.NaN;
                _adArrVolumeValue[i] = double.NaN;
            }

            int endTimeIndex = chart.DateToIndex(chart.EndTime);
            int startTimeIndex = chart.DateToIndex(chart.StartTime);
            int differenceVisibleBars = Math.Abs(endTimeIndex - startTimeIndex);

            int maximumEndTimeIndex = _adArrDateTime.Length - 1;
            // The right edge is placed futureBarsCount bars past the last revealed bar, or on the
            // last slot when that runs past the end. The visible width is kept, and the window is
            // moved right if its left edge would go below 0.
            if ((arrayLength - 1 + futureBarsCount) < _adArrDateTime.Length)
            {
                maximumEndTimeIndex = chart.DateToIndex(_adArrDateTime[arrayLength - 1 + futureBarsCount]);
            }

            int newStartTimeIndex = maximumEndTimeIndex - differenceVisibleBars;
            if (newStartTimeIndex < 0)
            {
                maximumEndTimeIndex = maximumEndTimeIndex + Math.Abs(newStartTimeIndex);
                newStartTimeIndex = 0;
            }

            TickerChartChartControl.ChartWinControl1.StartTime = chart.IndexToDate(newStartTimeIndex);
            TickerChartChartControl.ChartWinControl1.EndTime = chart.IndexToDate(maximumEndTimeIndex);

            LoadData(_adArrOpen, _adArrHigh, _adArrLow, _adArrClose, _adArrVolumeValue, _adArrDateTime);

        }

        //RELOAD_REPLAY_BARS_INITIAL_DATA
        public void ReloadReplayBarsInitialData(ReplayBarsInitialData replayBarsInitialData, int startIndex)
        {
            for (int i = startIndex; i < replayBarsInitialData.Count; i++)
            {
                _adArrOpen[i] = replayBarsInitialData.Open[i];
                _adArrHigh[i] = replayBarsInitialData.High[i];
                _adArrLow[i] = replayBarsInitialData.Low[i];
                _adArrClose[i] = replayBarsInitialData.Close[i];
                _adArrVolumeValue[i] = replayBarsInitialData.VolumeValue[i];
            }
            LoadData(_adArrOpen, _adArrHigh, _adArrLow, _adArrClose, _adArrVolumeValue, _adArrDateTime);
        }

        //ADD REPLAY BAR PACKET
        public void AddReplayBarPacket(ReplayBarsInitialData replayBarsInitialData, int index, int futureBarsCount)
        {
            _adArrOpen[index] = replayBarsInitialData.Open[index];
            _adArrHigh[index] = replayBarsInitialData.High[index];
            _adArrLow[index] = replayBarsInitialData.Low[index];
            _adArrClose[index] = replayBarsInitialData.Close[index];
            _adArrVolumeValue[index] = replayBarsInitialData.VolumeValue[index];
            LoadData(_adArrOpen, _adArrHigh, _adArrLow, _adArrClose, _adArrVolumeValue, _adArrDateTime);
            // Scrolls one block when the revealed bar plus its future margin passes the visible
            // right edge.
            if (TickerChartChartControl.ChartWinControl1.Chart.IndexToDate(index + futureBarsCount) > TickerChartChartControl.ChartWinControl1.EndTime)
            {
                TickerChartChartControl.TickerChartControl_Zoom.ScrollOnCandle(AppEasyChartReplayCommonConst.ACT_SHIFTBLOCK);
            }
        }

        //APPLY GROUPED CHART DATA
        public void ApplyGroupedChartData()
        {
            // Takes the provider's grouped arrays as the working series, so later updates and
            // padding work on the grouped bars.
            _adArrDateTime = _tickerChartChartControl.ChartWinControl1.Chart.DataProvider[TickerChartLib.XConstants.DATAPROVIDER_DATE];
            _adArrOpen = _tickerChartChartControl.ChartWinControl1.Chart.DataProvider[TickerChartLib.XConstants.DATAPROVIDER_OPEN];
            _adArrHigh = _tickerChartChartControl.ChartWinControl1.Chart.DataProvider[TickerChartLib.XConstants.DATAPROVIDER_HIGH];
            _adArrLow = _tickerChartChartControl.ChartWinControl1.Chart.DataProvider[TickerChartLib.XConstants.DATAPROVIDER_LOW];
            _adArrClose = _tickerChartChartControl.ChartWinControl1.Chart.DataProvider[TickerChartLib.XConstants.DATAPROVIDER_CLOSE];
            _adArrVolumeValue = _tickerChartChartControl.ChartWinControl1.Chart.DataProvider[TickerChartLib.XConstants.DATAPROVIDER_VOLUME];

            LoadData(_adArrOpen, _adArrHigh, _adArrLow, _adArrClose, _adArrVolumeValue, _adArrDateTime);
        }
    }

}
