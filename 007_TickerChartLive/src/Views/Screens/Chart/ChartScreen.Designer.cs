using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.AsyncWorker;
using Common.SessionTradingHours;
using Microsoft.VisualBasic.CompilerServices;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using TickerChartLib.DataProvider;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.ChartIndicators;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.ChartPeriods;
using TickerChartLive.Services.CurrentMinuteDay;
using TickerChartLive.Services.Database;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.VolumeProfiler;
using TickerChartLive.Views.Controls.ChartControl.ChartWaitingData;
using TickerChartLive.Views.Controls.ChartControl.MoreOptionsContextMenu;
using TickerChartLive.Views.Controls.CompanySummary;
using TickerChartLive.Views.Controls.MarketDepthAnnotation;
using TickerChartLive.Views.Controls.Trading.ContextMenu;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive_Properties;
using Constants = TickerChartLive.Properties.Constants;

namespace TickerChartLive.Views.Screens.Chart
{
	[DesignerGenerated()]
	public partial class ChartScreen : TCDockContent, ChartControl4.IChartDataSource,
                                   Services.Screens.IScreen, IAlertsListeners, 
                                        Services.IndicatorBuilder.ICustomIndicators, Services.Announcements.IChartAnnouncementSubscriber,
                                        Services.CurrentMinuteDay.ICurrentMinuteDaySubscriber
	{
        private System.ComponentModel.Container components;
        private double _currentPrice;
        private string _formattedPrice;
        private string _currentChartTemplatePath;
        protected TickerChartLive_Properties.clsChartProperties _Properties;
        internal ChartControl4.TickerChartChartControl tickerChartControl;
        internal System.Windows.Forms.Panel chartPanel;
        private InternalFlatContextMenu plusSignContextMenu;
        private FlatContextMenuSubItem addAlertMenuItem;
        private FlatMenuStripSeparator tradingSeparator;
        private TradingContextMenuItems tradingContextMenuItems;
        private FlatMenuStripSeparator smartOrderSeparator;
        private FlatContextMenuSubItem addSmartOrderMenuItem;
        private MoreOptionsContextMenuControl moreOptionsContextMenu;
        internal ChartWaitingDataControl picWaitingData;
        internal CompanySummaryBarControl companySummaryBarControl;
        internal MarketDepthAnnotationControl marketDepthAnnotationControl;
        private string _companySymbol;
        private TickerChartLive_Properties.EnumIntervals _companyInterval;
        private int _companyIntervalRepeat;
        private PeriodInfo _periodInfo;
        private CurrentMinuteDayMode _currentMinuteDayMode;
        private clsRequestInfo _historicalDataRequest;
        private VolumeProfilerCalculator _volumeProfilerCalculator;
        protected List<DataPacket> _DataPackets = new List<DataPacket>();
        private bool _isHistoricalDataPushed;
        private bool _isSnapshotReceived;
        private object _currentMinuteDayLock = new object();
        private double[] _opens;
        private double[] _highs;
        private double[] _lows;
        private double[] _closes;
        private double[] _volumes;
        private double[] _dates;
        private SortedList<double, TickerChartLive_Properties.SplitInfo> _splits;
        private string _waitingDataText;
        private object _realTimePacketLock = new object();
        private double _lastDate;
        private double _lastOpen;
        private double _lastHigh;
        private double _lastLow;
        private double _lastClose;
        private double _lastVolume;
        private bool _isInternalClose;
        private EventHandler _chartPropertiesUpdated;
        private List<string> _indicatorsToAdd;
        private TickerChartLive_Properties.clsChartPersistor _indicatorBuilderPersistor;
        private string _copiedFormulaName;
        private static bool _showChartClosingConfirmatioMessage;
        public ChartControl4.TickerChartChartControl TickerChartChartControl1 => tickerChartControl;
        public ChartControl4.TickerChartChartControl TickerChartControl => tickerChartControl;
        public ChartControl4.TickerChartChartControl TickerChartControl1 => tickerChartControl;
        // The chart's state (its symbol) is held by its chart control.
        public ChartControl4.TickerChartChartControl ChartStateService => tickerChartControl;
        public ChartControl4.TickerChartChartControl TickerChartChartControl => tickerChartControl;
        public ChartControl4.TickerChartChartControl ChartView => tickerChartControl;
        public ChartControl4.TickerChartChartControl ChartControl => tickerChartControl;
        public ChartControl4.TickerChartChartControl ChartContainer => tickerChartControl;
        public ChartControl4.TickerChartChartControl ChartContent => tickerChartControl;
        public ChartControl4.TickerChartChartControl ChartCore1 => tickerChartControl;
        public ChartControl4.TickerChartChartControl dChartControl => tickerChartControl;
        public ChartControl4.TickerChartChartControl chartScreenContainer => tickerChartControl;
        public ChartControl4.TickerChartChartControl Data_UltraChart => tickerChartControl;
        public ChartControl4.TickerChartChartControl calsaNorControlMain => tickerChartControl;
        public ChartControl4.TickerChartChartControl tckchrtLive => tickerChartControl;
        public ChartControl4.TickerChartChartControl chartScreen_CustomControl_ChartScreen_Chart_MainArea => tickerChartControl;
        public ChartControl4.TickerChartChartControl ChartSpecific => tickerChartControl;
        public TickerChartLib.TickerForm.ChartWinControl ChartWinControl1 => tickerChartControl.ChartWinControl1;
        public CompanySummaryBarControl CompanySummaryBar => companySummaryBarControl;

		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
		{
			this.SuspendLayout();
            //
            //ChartScreen
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.Shown += new System.EventHandler(ChartScreen_Shown);
            this.Disposed += new System.EventHandler(ChartScreen_Disposed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(ChartScreen_FormClosing);

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ClientSize = new System.Drawing.Size(1261, 460);
            this.Font = new Font(Constants.FontGlobalStyle, 8);
            this.MinimumSize = new Size(100, 100);
            this.Name = Constants.KeyChartScreenStatistics;
            this.Opacity = 0;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
		}

        public override Services.Screens.ScreenType Type => Services.Screens.ScreenType.Chart;

        public override Size DefaultSize => new Size(1020, 750);

        public override String GetWatchlistID()
        {
			return null;
		}

        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                //Check authorized for chart screen
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.ChartScreen))
                {
                    return false;
                }

                //Check authorized custom interval for chart
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.CustomedIntervalIndicator))
                {
                    //Search in chart intervals for custom interval
                    foreach (IntervalInfo info in ChartIntervalsService.Instance.GetChartIntervals(_Properties.Interval).Values)
                    {
                        if ((info.Interval == _Properties.Interval) && (info.IntervalRepeat == _Properties.IntervalRepeat) && info.IsCustomInterval)
                        {
                            return false;
                        }
                    }
                }

                //Check authorized intraday interval for chart
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.IntraDayInterval))
                {
                    //Check if period info is in intraday
                    if (_Properties.Period == EnumPeriods.Intraday)
                    {
                        return false;
                    }
                }

                //Check indicators and formula calculators licensing
                foreach (TickerChartLib.FormulaArea area in tickerChartControl.ChartWinControl1.Chart.Areas)
                {
                    for (int i = 0; i < area.Formulas.Count; i++)
                    {
                        TickerChartLib.FormulaBase formula = area.Formulas[i];
                        var authorized = ChartIndicatorsService.Instance.IsAuthorizedIndicator(formula).Item1;
                        if (!authorized)
                        {
                            return false;
                        }
                    }
                }

                //Check the number of chart screens
                if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(Type))
                {
                    return false;
                }

                //Check successfull
                return true;
            }
        }

        #region Dcoking
        public event BeforeUpdateDataEventHandler BeforeUpdateData;
        public event AfterUpdateDataEventHandler AfterUpdateData;
        public event PaperTradingDrawingsPropertiesChanged DrawingsPropertiesChanged;
        public event AlertsOnChartPropertiesChanged AlertsOnChartPropertiesChangedEvent;
        public event SmartOrdersOnChartPropertiesChanged SmartOrdersOnChartPropertiesChangedEvent;
        #endregion

        #region Information of the company / chart
        public virtual TickerChartLive_Properties.clsChartControlProperties ChartControlProperties
        {
            get { return tickerChartControl.ChartControlProperties; }
            set
            {
                tickerChartControl.ChartControlProperties = value;
                companySummaryBarControl.Visible = value.ShowCompanySummaryBar;
            }
        }

        public double[][] GetCompanyGeneralIndexData(string symbol)
        {
            try
            {
                var company = MarketsInfoService.Instance.GetCompanyInfo(symbol);
                //verify that the company is in market which has a general index
                if (company == null || company.Market.Abrv == Common.Constants.KeyCSEIndex)
                {
                    return new double[0][];
                }

                //get the symbol of the general index of the company
                var generalIndexSymbol = MarketsInfoService.Instance.GetGeneralIndexSymbol(symbol);

                var result = HistoricalDataService.Instance.GetHistoricalData(this, generalIndexSymbol, CompanyInterval, _companyIntervalRepeat, PeriodInfo, clsChartGlobaleProperties.AdjustData, MarketTradingSessionType.Regular);
                if (result == null)
                {
                    return new double[0][];
                }

                return new[] { result.Opens, result.Highs, result.Lows, result.Closes, result.Volumes, result.Dates };
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            
            return new double[0][];
        }

        public double[][] GetCompanyData(string symbol)
        {
            try
            {
                var company = MarketsInfoService.Instance.GetCompanyInfo(symbol);
                //verify that the company exists
                if (company == null)
                {
                    return new double[0][];
                }

                var result = HistoricalDataService.Instance.GetHistoricalData(this, symbol, CompanyInterval, _companyIntervalRepeat, PeriodInfo, clsChartGlobaleProperties.AdjustData, GetTradingSessionType());
                if (result == null)
                {
                    return new double[0][];
                }

                return new[] { result.Opens, result.Highs, result.Lows, result.Closes, result.Volumes, result.Dates };
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            
            return new double[0][];
        }

        public double[][] GetCompanySectorData(string symbol)
        {
            try
            {
                //get the symbol of the sector index
                var sectorIndexSymbol = MarketsInfoService.Instance.GetSectorIndexSymbol(symbol);

                var result = HistoricalDataService.Instance.GetHistoricalData(this, sectorIndexSymbol, CompanyInterval, _companyIntervalRepeat, PeriodInfo, clsChartGlobaleProperties.AdjustData, MarketTradingSessionType.Regular);
                if (result == null)
                {
                    return new double[0][];
                }

                return new[] { result.Opens, result.Highs, result.Lows, result.Closes, result.Volumes, result.Dates };
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            
            return new double[0][];
        }

        public double GetMarketLastTradingDate(string symbol)
        {
            var marketAbrv = StringSearchUtil.GetMarketAbrvFromSymbol(symbol);
            var market = MarketsInfoService.Instance.GetMarketByAbrv(marketAbrv);

            if (market != null && market.LastTradingDate > 0)
            {
                //if server informs  of last trading date, use it
                return market.LastTradingDate;
            }

            //otherwise calculate  it localy
            var serverDate = AuthorizationSessionService.Instance.CurrentServerDate.Date;

            while (MarketsInfoService.Instance.IsMarketHoliday(marketAbrv, serverDate, false))
            {
                serverDate = serverDate.AddDays(-1);
            }

            return serverDate.ToOADate();
        }

        public Common.Interfaces.IMarketInfoPublisher MarketsInfo => MarketsInfoService.Instance;

        public double CurrentPrice
        {
            get { return _currentPrice; }
            set { _currentPrice = value; }
        }

        public string FormattedPrice
        {
            get { return _formattedPrice; }
            set { _formattedPrice = value; }
        }

        public string CurrentChartTemplatePath
        {
            get { return _currentChartTemplatePath; }
            set { _currentChartTemplatePath = value; }
        }
        #endregion

        protected override string GetPersistString()
		{
			return this.GetType().ToString() + TickerChartLive.Properties.Constants.ChartScreenPersistDelimiter + WindowGUID;
		}

        public override TickerChartDocking.Docking.IWindowTitleInfo GetWindowTitleInfo()
        {
            var retVal = new CompanyWindowTitleInfo();
            retVal.Title = new TickerChartDocking.Docking.WindowTitleTextItem(CustomTitle);
            if (string.IsNullOrEmpty(retVal.Title.Text))
            {
                //The Title is empty, calculate automatic title based on the properties
                retVal.CompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(_companySymbol);
                retVal.TitleEndExtraParams.Add(new TickerChartDocking.Docking.WindowTitleTextItem(string.Format("({0} {1})", TcTextTranslation.ArabizingFormText("LBL_INTERVAL_CAP", 1), IntervalPeriodMapper.MapIntervalToText(CompanyInterval, CompanyIntervalRepeat))));
            }
            return retVal;
        }

        #region Properties / persistence

        public TickerChartLive_Properties.clsProperties Properties
        {
            get { return GetProperties(); }
            set { SetProperties(value); }
        }

        public virtual TickerChartLive_Properties.clsProperties GetProperties()
        {
            _Properties.ChartPersistor = tickerChartControl.ChartPersistor;
            _Properties.DefaultFormulas = null;
            _Properties.AreaPercent = null;
            _Properties.ChartControlProperties = null;
            _Properties.TechnicalDrawingsXml = null;
            _Properties.NewFormatIndicators = null;

            //General properties
            _Properties.ExtendRatio = tickerChartControl.ExtendRatio;
            _Properties.MoveChart = tickerChartControl.AllowChartDrag;
            _Properties.PriceLine = tickerChartControl.ShowPriceLine;
            _Properties.MarketDepthShown = this.IsMarketDepthAnnotationShown;
            _Properties.MagnetActive = tickerChartControl.MagnetActive;
            ((TickerChartLive_Properties.clsProperties)_Properties).WindowGUID = this.WindowGUID;
            _Properties.AutoLink = this.AutoLink;
            _Properties.SyncTechnicalDrawingsAndCrossHair = this.tickerChartControl.SyncTechnicalDrawingsAndCrossHair;
            _Properties.CrossHair = tickerChartControl.Chart_CrossHair;
            _Properties.Title = CustomTitle;
            //Company properties
            _Properties.Symbol = CompanySymbol;
            _Properties.Period = PeriodInfo.Period;
            _Properties.CustomPeriodStartDate = PeriodInfo.StartDate;
            _Properties.CustomPeriodEndDate = PeriodInfo.EndDate;
            _Properties.Interval = CompanyInterval;
            _Properties.IntervalRepeat = CompanyIntervalRepeat;

            //Return the properties
            return _Properties;
        }

        public virtual void SetProperties(TickerChartLive_Properties.clsProperties lProperties)
        {
            _Properties = (TickerChartLive_Properties.clsChartProperties)lProperties;
            
            //General properties
            tickerChartControl.ExtendRatio = _Properties.ExtendRatio;
            tickerChartControl.AllowChartDrag = _Properties.MoveChart;
            tickerChartControl.ShowPriceLine = _Properties.PriceLine;
            if (_Properties.MarketDepthShown)
                this.ShowMarketDepthAnnotation();
            else
                this.HideMarketDepthAnnotation();
            tickerChartControl.MagnetActive = _Properties.MagnetActive;
            tickerChartControl.SyncTechnicalDrawingsAndCrossHair = _Properties.SyncTechnicalDrawingsAndCrossHair;
            tickerChartControl.Chart_CrossHair = _Properties.CrossHair;
            this.AutoLink = _Properties.AutoLink;
            CustomTitle = _Properties.Title;
            //Company properties
            CompanySymbol = _Properties.Symbol;
            PeriodInfo = new PeriodInfo(_Properties.Period, _Properties.CustomPeriodStartDate, _Properties.CustomPeriodEndDate);
            CompanyInterval = _Properties.Interval;
            CompanyIntervalRepeat = _Properties.IntervalRepeat;
            
            //Load the persistor
            if (ChartControl4.OldFormatChartContentHandler.UseOldFormatProperties((TickerChartLive_Properties.clsProperties)_Properties))
            {
                ChartControl4.OldFormatChartContentHandler.LoadOldFormatChartPersistor(tickerChartControl, (TickerChartLive_Properties.clsTabProperties)_Properties);
            }
            else
            {
                tickerChartControl.ChartPersistor = _Properties.ChartPersistor;
            }

            //Update the company summary bar
            companySummaryBarControl.Visible = _Properties.ChartPersistor.ChartControlProperties.ShowCompanySummaryBar;

            tickerChartControl.ChartWinControl1.Chart.MainArea.AxisY.LastValueInExtendedMinutesUpdatesRequested -= MainAreaAxisY_LastValueInExtendedMinutesUpdatesRequested;
            tickerChartControl.ChartWinControl1.Chart.MainArea.AxisY.LastValueInExtendedMinutesUpdatesRequested += MainAreaAxisY_LastValueInExtendedMinutesUpdatesRequested;
        }
        #endregion
    }
}
