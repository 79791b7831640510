/*
 * Shows one back-tested strategy's historical results as a chart screen. Once data arrives, the
 * main price area holds market change and a second area holds either change percentages or capital
 * values. StrategyDataChanged rebuilds the chart areas, fills six parallel arrays from the update
 * list, sets the interval and period, and binds the main data. SetIndicatorData then redraws the
 * second area from those arrays, following whichever of the two toolbar toggles is checked. The
 * toggle state is the only record of the view mode, and GetProperties and SetProperties keep it in
 * step with the saved screen properties.
 */
using Common;
using Common.ServerLogger;
using FenvoVo.AutoHideToolbar;
using TickerChartDocking.Docking;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Services.ChartPeriods;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using ChartControl4.DataProvider;
using TickerChartLib;
using TickerChartLib.DataProvider;
using MiveDex;
using ObtaRia;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Screens.StrategyBackTesting
{
    public class ChartStrategyHistoricalDataScreen : ChartScreen
    {
        /// <summary>
        /// Screen-specific settings. They are created from defaults in the constructor, replaced by
        /// SetProperties, and refreshed from the base chart settings and the toggle state by
        /// GetProperties.
        /// </summary>
        private clsBackTesting_Screen_ChartHistoricalData_Properties _screenProperties;
        /// <summary>
        /// Set by StrategyDataChanged and used only to pick the window title.
        /// </summary>
        private string _strategyId;
        /// <summary>
        /// The non-main chart area that InitChart creates. It stays null until the first data load,
        /// and SetIndicatorData does nothing while it is null.
        /// </summary>
        private FormulaArea _performanceArea;
        internal CustomAutoHideToolbar _flatToolbar;
        private FlatAutoHideToolbarItem _titleItem;
        private FlatAutoHideToolbarItem _strategyPerformanceItem;
        private FlatAutoHideToolbarItem _capitalPerformanceItem;
        /// <summary>
        /// The six arrays are parallel and indexed by position in the last update list, so they all
        /// have the same length after StrategyDataChanged. Dates are stored as OLE Automation
        /// values so they can sit in a double series.
        /// </summary>
        private double[] _dates;
        private double[] _marketChangePct;
        private double[] _strategyChangePct;
        private double[] _differencePct;
        private double[] _marketCapital;
        private double[] _strategyCapital;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Hides the base property so that reads and writes go through this screen's GetProperties
        /// and SetProperties overrides, which carry the view mode.
        /// </summary>
        public new clsProperties Properties
        {
            get
            {
                return GetProperties();
            }
            set
            {
                SetProperties(value);
            }
        }

        /// <summary>
        /// Copies the base chart settings into the screen's own settings object and then records
        /// the view mode from the toggle state. The strategy toggle being checked means
        /// StrategyPerformance, and anything else means CapitalPerformance. If copying throws, the
        /// error is logged and the object is returned as far as it got.
        /// </summary>
        public override clsProperties GetProperties()
        {
            try
            {
                clsPropertiesReadWrite.CopyObject(base.GetProperties(), _screenProperties);
                if (_strategyPerformanceItem.Checked)
                    _screenProperties.HistoricalChartPerformance = EnumStrategyBackTestingHistoricalChartPerformance.StrategyPerformance;
                else
                    _screenProperties.HistoricalChartPerformance = EnumStrategyBackTestingHistoricalChartPerformance.CapitalPerformance;
            }
            catch (System.Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return _screenProperties;
        }

        /// <summary>
        /// Expects a clsBackTesting_Screen_ChartHistoricalData_Properties instance. Any other type
        /// throws on the cast, and the exception is logged with nothing stored. The toggles are set
        /// from the stored mode, but the second area's series are not rebuilt here; they change the
        /// next time SetIndicatorData runs.
        /// </summary>
        public override void SetProperties(clsProperties lProperties)
        {
            try
            {
                // When the screen theme differs from the application's current theme, the incoming
                // object gets fresh theme colors before it is kept.
                if (Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.ScreenTheme != ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentTheme)
                    ((clsBackTesting_Screen_ChartHistoricalData_Properties)lProperties).SetThemeColors();
                _screenProperties = (clsBackTesting_Screen_ChartHistoricalData_Properties)lProperties;


                // The base receives a separate plain chart-properties copy, not the
                // screen-specific object itself.
                clsChartProperties temp = new clsChartProperties();
                clsPropertiesReadWrite.CopyObject(_screenProperties, temp);

                base.SetProperties(temp);

                // Only CapitalPerformance checks the capital toggle; every other stored value
                // falls through to strategy performance.
                if (_screenProperties.HistoricalChartPerformance == EnumStrategyBackTestingHistoricalChartPerformance.CapitalPerformance)
                {
                    _strategyPerformanceItem.Checked = false;
                    _capitalPerformanceItem.Checked = true;
                }
                else
                {
                    _strategyPerformanceItem.Checked = true;
                    _capitalPerformanceItem.Checked = false;
                }

            }
            catch (System.Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Starts with a fixed translated title. That title is replaced by the strategy's own title
        /// only when a strategy id has been set and the back-testing operation still finds that
        /// strategy.
        /// </summary>
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            WindowTitleInfo ret = new WindowTitleInfo();
            ret.Title = new WindowTitleTextItem(TcTextTranslation.ArabizingFormText(bv.ajz.hNl6cQS06("pv.µqåé.Út»ce·", 0), 10));
            if (!string.IsNullOrEmpty(_strategyId))
            {
                cls_BackTesting_Info Strategy = cls_StrategyBackTesting_Operation.Instance.GetStrategy(_strategyId);
                if (Strategy != null)
                {
                    ret.Title = new WindowTitleTextItem(TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic, cls_StrategyBackTesting_Operation.Instance.GetStrategyTitle(Strategy.Identifier)));
                }
            }
            return ret;
        }

        /// <summary>
        /// Exceptions during setup are logged rather than thrown, so the screen can be constructed
        /// with a partly built toolbar.
        /// </summary>
        public ChartStrategyHistoricalDataScreen()
            : base()
        {
            try
            {
                InitializeComponent();
                // Default settings are loaded before the toolbar is built. Their view mode takes
                // effect only once SetProperties is called.
                this._screenProperties = (clsBackTesting_Screen_ChartHistoricalData_Properties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsBackTesting_Screen_ChartHistoricalData_Properties));
                InitFlatToolbar();
                // Allows docking to any side or as a document; floating is not among the allowed
                // areas.
                this.DockAreas = DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom | DockAreas.Document;
            }
            catch (System.Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Builds the top toolbar: a non-selectable title label and two mutually exclusive toggles
        /// for the strategy and capital views. The capital toggle starts checked. Each toggle's
        /// click handler keeps exactly one toggle checked and then redraws the series.
        /// </summary>
        private void InitFlatToolbar()
        {
            try
            {
                _flatToolbar = new CustomAutoHideToolbar();
                _flatToolbar.Dock = DockStyle.Top;
                _flatToolbar.Location = new Point(0, 0);
                _flatToolbar.Name = bv.ajz.hNl6cQS06("ÀḾĆÌ˴ʲȹÅĀǫ·ƢƣǪǻǪǧǭǤžħ", 1);
                _flatToolbar.Padding = new Padding(5);
                _flatToolbar.Size = new Size(544, 30);
                _flatToolbar.TabIndex = 24;
                _flatToolbar.TabStop = true;
                Controls.Add(_flatToolbar);
                if (GlobalFlags.IsArabic)
                    _flatToolbar.RightToLeft = RightToLeft.Yes;

                // Registers this control as the screen's toolbar with the base class, in addition
                // to adding it to the form's controls.
                Toolbar = _flatToolbar;

                _titleItem = new FlatAutoHideToolbarItem();

                _titleItem.ItemText = TcTextTranslation.ArabizingFormText(bv.ajz.hNl6cQS06("˼ͭ˘˶̐ᴐ˾˿̆̃éæíāëæíĀúēċ", 2), 7);
                _titleItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                _titleItem.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
                _titleItem.Selectable = false;
                _titleItem.ItemImage = null;
                if (GlobalFlags.IsArabic)
                    _titleItem.RightToLeft = RightToLeft.Yes;

                _strategyPerformanceItem = new FlatAutoHideToolbarItem();
                // The toggle first inherits the form's direction and is then forced to
                // right-to-left when the interface is Arabic.
                _strategyPerformanceItem.RightToLeft = this.RightToLeft;

                _strategyPerformanceItem.ItemText = TcTextTranslation.ArabizingFormText(bv.ajz.hNl6cQS06("ÀḾĆÌ˴ʲȹʵȷȤȽǩȷȤȽ˨ʲǪǧǭǤžħ", 3), 8);
                _strategyPerformanceItem.Tag = EnumShareHolderOrCompany.Company;
                _strategyPerformanceItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                _strategyPerformanceItem.ItemImage = null;
                _strategyPerformanceItem.Checked = false;
                _strategyPerformanceItem.Click += new System.EventHandler(this._autoHideToolBarPerformance_Click);
                if (GlobalFlags.IsArabic)
                    _strategyPerformanceItem.RightToLeft = RightToLeft.Yes;

                _capitalPerformanceItem = new FlatAutoHideToolbarItem();
                _capitalPerformanceItem.RightToLeft = this.RightToLeft;

                _capitalPerformanceItem.ItemText = TcTextTranslation.ArabizingFormText(bv.ajz.hNl6cQS06("ÀḾʺ˾ī˴ʲȹĂƜǏƗǤžħ", 4), 9);
                _capitalPerformanceItem.Tag = EnumShareHolderOrCompany.Share;
                _capitalPerformanceItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                _capitalPerformanceItem.ItemImage = null;
                _capitalPerformanceItem.Checked = true;
                _capitalPerformanceItem.Click += new System.EventHandler(this.AutoHideToolBarCapitalPerformanceClick);
                if (GlobalFlags.IsArabic)
                    _capitalPerformanceItem.RightToLeft = RightToLeft.Yes;

                this._flatToolbar.Controls.Add(this._titleItem);

                this._flatToolbar.Controls.Add(this._capitalPerformanceItem);
                this._flatToolbar.Controls.Add(this._strategyPerformanceItem);
            }
            catch (System.Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Resets the chart so that it holds only main areas plus one freshly added area, which
        /// becomes the performance area. It runs on every data load, so repeated loads do not pile
        /// up extra areas.
        /// </summary>
        private void InitChart()
        {
            try
            {
                this.ChartControlProperties.X_Axis_Grid_ShowGrid = false;
                this.tickerChartControl.ChartControlProperties.SetThemeColors();
                tickerChartControl.ReloadChartProperties();
                // Removal goes from the last index down so that RemoveAt never shifts an area that
                // has not been checked yet.
                for (int i = tickerChartControl.ChartWinControl1.Chart.Areas.Count - 1; i >= 0; i--)
                {
                    if (!tickerChartControl.ChartWinControl1.Chart.Areas[i].IsMain)
                        tickerChartControl.ChartWinControl1.Chart.Areas.RemoveAt(i);
                }
                this.AddIndicatorOnNewArea(bv.ajz.hNl6cQS06("˸̄ͿΛ˸̄ͿͧΛ̂˾̄˿", 5));
                // Relies on AddIndicatorOnNewArea appending its area at the end of the area list.
                this._performanceArea = tickerChartControl.ChartWinControl1.Chart.Areas[tickerChartControl.ChartWinControl1.Chart.Areas.Count - 1];
                this._performanceArea.AreaID = bv.ajz.hNl6cQS06("Â¾æüŧÏѥ", 6);
                // The area is made non-selectable and its area toolbar is hidden, leaving the
                // toolbar toggles as the only way to change what it shows.
                this._performanceArea.Selectable = false;
                tickerChartControl.ResizeAreaClicked(this._performanceArea);
                this._performanceArea.AreaToolBarDrawer.Visible = false;
            }
            catch (System.Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Switches to the percentage view. Clicking it while it is already checked still rebuilds
        /// the series. Before any data load the performance area is null, so only the toggles
        /// change.
        /// </summary>
        private void _autoHideToolBarPerformance_Click(object sender, System.EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.StrategyBackTesting_ChartStatementsPerformanceHistory_ChangingCapitalViewModeToStrategyPerformance,
                                            "", "");
            _strategyPerformanceItem.Checked = true;
            _capitalPerformanceItem.Checked = false;
            SetIndicatorData();
        }
        /// <summary>
        /// Switches to the capital view. Like the strategy handler, it rebuilds the series even
        /// when it is already selected.
        /// </summary>
        private void AutoHideToolBarCapitalPerformanceClick(object sender, System.EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.StrategyBackTesting_ChartStatementsPerformanceHistory_ChangingCapitalViewModeToCapitalPerformance,
                                            "", "");
            _strategyPerformanceItem.Checked = false;
            _capitalPerformanceItem.Checked = true;
            SetIndicatorData();
        }

        /// <summary>
        /// Loads one strategy's history. InitChart must run first so that _performanceArea points
        /// at the new area before SetIndicatorData uses it. A null list throws after the chart has
        /// already been reset, and the exception is logged.
        /// </summary>
        public void StrategyDataChanged(string strategyID, TickerChartLive.Services.ChartIntervals.IntervalInfo interval, System.Collections.Generic.List<cls_StrategyHistoricalData_Info> listUpdates)
        {
            try
            {
                InitChart();
                // The X-axis grid setting is applied again after InitChart has reloaded the chart
                // properties.
                ChartControlProperties.X_Axis_Grid_ShowGrid = false;
                this._strategyId = strategyID;
                _dates = new double[listUpdates.Count];
                _marketChangePct = new double[listUpdates.Count];
                _strategyChangePct = new double[listUpdates.Count];
                _differencePct = new double[listUpdates.Count];
                _marketCapital = new double[listUpdates.Count];
                _strategyCapital = new double[listUpdates.Count];

                for (int i = 0; i < listUpdates.Count; i++)
                {
                    _dates[i] = listUpdates[i].Date.ToOADate();
                    _marketChangePct[i] = listUpdates[i].MarketCapitalChangePct;
                    _strategyChangePct[i] = listUpdates[i].StrategyCapitalChangePct;
                    // The difference is strategy change minus market change. For example, a
                    // strategy change of 12.5 and a market change of 8.0 give 4.5, and a strategy
                    // change of 3.0 against a market change of 5.0 gives -2.0.
                    _differencePct[i] = _strategyChangePct[i] - _marketChangePct[i];
                    _marketCapital[i] = listUpdates[i].MarketCapital;
                    _strategyCapital[i] = listUpdates[i].StrategyCapital;
                }
                // A OneMonth interval shows weekly bars and a OneYear interval shows monthly bars.
                // Any other interval leaves CompanyInterval as it was.
                switch (interval.Interval)
                {
                    case EnumIntervals.OneMonth:
                        this.CompanyInterval = EnumIntervals.OneWeek;
                        break;
                    case EnumIntervals.OneYear:
                        this.CompanyInterval = EnumIntervals.Monthly;
                        break;
                }
                this.CompanyIntervalRepeat = 1;
                // OneMonth limits the period to five years; every other interval uses the maximum
                // period.
                if (interval.Interval == EnumIntervals.OneMonth)
                    this.PeriodInfo = new PeriodInfo(EnumPeriods.FiveYears);
                else
                    this.PeriodInfo = new PeriodInfo(EnumPeriods.MaxPeriod);

                this.tickerChartControl.CompanySymbol = bv.ajz.hNl6cQS06("ÂæÌΣʶ˹ͽɶϤŢĦĜŤş", 7);
                this.tickerChartControl.CompanyInterval = this.CompanyInterval;
                this.tickerChartControl.CompanyIntervalRepeat = this.CompanyIntervalRepeat;

                this.tickerChartControl.CompanyPeriod = this.PeriodInfo.Period;
                this.tickerChartControl.CustomPeriodStartDate = this.PeriodInfo.StartDate;
                this.tickerChartControl.CustomPeriodEndDate = this.PeriodInfo.EndDate;

                // The chart control's interval and period are set before the data cycle is
                // updated, so the update uses the new values.
                this.tickerChartControl.TickerChartControl_Data.UpdateDataCycle();

                this.tickerChartControl.ChartWinControl1.DataProvider = ChartControl4.DataProvider.ChartDataProvider.CreateDataProvider(StockRenderType.HistoricalData);
                // The main area's data is built from the market change percentage in every value
                // slot except the sixth, which holds the dates. The main series therefore follows
                // the market change line.
                this.tickerChartControl.ChartWinControl1.DataProvider.LoadBinary(new double[][] { _marketChangePct, _marketChangePct, _marketChangePct, _marketChangePct, _marketChangePct, _dates, _marketChangePct });
                this.tickerChartControl.ChartWinControl1.BindData();
                this.tickerChartControl.TickerChartControl_Zoom.Chart_ZoomReset();
                // Runs after BindData and the zoom reset so the second area's series are added to
                // the newly bound chart.
                SetIndicatorData();

                // Runs last, once _strategyId is set, so the title can show the strategy's name.
                base.UpdateWindowTitle();
            }
            catch (System.Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Rebuilds the performance area from the stored arrays according to the checked toggle.
        /// The strategy view adds three series: the difference histogram, then the strategy line,
        /// then the market line. The capital view adds two lines, strategy capital then market
        /// capital. Strategy and market series use the same theme color keys in both views.
        /// </summary>
        private void SetIndicatorData()
        {
            try
            {
                if (this._performanceArea != null)
                {
                    // Indexing the first package throws if the area has none, and that exception
                    // is caught and logged below.
                    FormulaPackage myPackage = this._performanceArea.Packages[0];

                    if (myPackage != null)
                    {
                        // The package is emptied first so a mode switch never leaves series from
                        // the other view behind.
                        while (myPackage.Count > 0)
                        {
                            myPackage.RemoveAt(0);
                        }

                        if (_strategyPerformanceItem.Checked)
                        {
                            this._performanceArea.Formulas[0].Name = TcTextTranslation.ArabizingFormText(bv.ajz.hNl6cQS06("ɦˈ˵ϮȢ˴ʲȹƆòǑšǤžħ", 8), 17);
                            FormulaData myFormulaData1 = new FormulaData(_strategyChangePct);
                            myFormulaData1.ParentFormula = this._performanceArea.Formulas[0];
                            myFormulaData1.RenderType = FormulaRenderType.Line;
                            myFormulaData1.FormulaUpColor = ObtaRia.Main.CurrentTheme.StrategyHistoricalData_FormulaData1_UpColor;
                            myFormulaData1.FormulaDownColor = ObtaRia.Main.CurrentTheme.StrategyHistoricalData_FormulaData1_DownColor;
                            myFormulaData1.LineWidth = 2;
                            myFormulaData1.Name = TcTextTranslation.ArabizingFormText(bv.ajz.hNl6cQS06("ÀÊĽĜʓ˻˪ʲȹʵȷȤΐĽǪǻǧǤžħ", 9), 19);
                            FormulaData myFormulaData2 = new FormulaData(_marketChangePct);
                            myFormulaData2.ParentFormula = this._performanceArea.Formulas[0];
                            myFormulaData2.RenderType = FormulaRenderType.Line;
                            myFormulaData2.FormulaUpColor = ObtaRia.Main.CurrentTheme.StrategyHistoricalData_FormulaData2_UpColor;
                            myFormulaData2.FormulaDownColor = ObtaRia.Main.CurrentTheme.StrategyHistoricalData_FormulaData2_DownColor;
                            myFormulaData2.LineWidth = 2;
                            myFormulaData2.Name = TcTextTranslation.ArabizingFormText(bv.ajz.hNl6cQS06("ÀÊĽăưʰ˯͓ʲȹʵȷȤΐĽǪǻǧǤžħ", 10), 20);
                            FormulaData myFormulaData3 = new FormulaData(_differencePct);
                            myFormulaData3.ParentFormula = this._performanceArea.Formulas[0];
                            myFormulaData3.RenderType = FormulaRenderType.Histograms;
                            myFormulaData3.FormulaUpColor = ObtaRia.Main.CurrentTheme.StrategyHistoricalData_FormulaData3_UpColor;
                            myFormulaData3.FormulaDownColor = ObtaRia.Main.CurrentTheme.StrategyHistoricalData_FormulaData3_DownColor;
                            myFormulaData3.Name = TcTextTranslation.ArabizingFormText(bv.ajz.hNl6cQS06("ÀÊĽăưʰ˯͓ʲȹʵȷȤΐĽǪǻǧǤžħ", 11), 21);
                            myPackage.Add(myFormulaData3);
                            myPackage.Add(myFormulaData1);
                            myPackage.Add(myFormulaData2);
                        }
                        else
                        {
                            this._performanceArea.Formulas[0].Name = TcTextTranslation.ArabizingFormText(bv.ajz.hNl6cQS06("ɦˈ˵ϮȢ˴ʲȹɨȹȦȽ͑ǪǧǭǤžħ", 12), 18);
                            FormulaData myFormulaData1 = new FormulaData(_strategyCapital);
                            myFormulaData1.ParentFormula = this._performanceArea.Formulas[0];
                            myFormulaData1.RenderType = FormulaRenderType.Line;
                            myFormulaData1.FormulaUpColor = ObtaRia.Main.CurrentTheme.StrategyHistoricalData_FormulaData1_UpColor;
                            myFormulaData1.FormulaDownColor = ObtaRia.Main.CurrentTheme.StrategyHistoricalData_FormulaData1_DownColor;
                            myFormulaData1.LineWidth = 2;
                            myFormulaData1.Name = TcTextTranslation.ArabizingFormText(bv.ajz.hNl6cQS06("ÀÊĽĜʓʵȷȤʲϯǪǻǧǤžħ", 13), 22);
                            FormulaData myFormulaData2 = new FormulaData(_marketCapital);
                            myFormulaData2.ParentFormula = this._performanceArea.Formulas[0];
                            myFormulaData2.RenderType = FormulaRenderType.Line;
                            myFormulaData2.FormulaUpColor = ObtaRia.Main.CurrentTheme.StrategyHistoricalData_FormulaData2_UpColor;
                            myFormulaData2.FormulaDownColor = ObtaRia.Main.CurrentTheme.StrategyHistoricalData_FormulaData2_DownColor;
                            myFormulaData2.LineWidth = 2;
                            myFormulaData2.Name = TcTextTranslation.ArabizingFormText(bv.ajz.hNl6cQS06("ÀÊĽăưʰ˯͓ɪˀʲϯǪǻǧǤžħ", 14), 23);
                            myPackage.Add(myFormulaData1);
                            myPackage.Add(myFormulaData2);
                        }


                        // The area's drawn series list is replaced with the package contents, and
                        // only then is a redraw requested.
                        this._performanceArea.FormulaDataArray.Clear();
                        this._performanceArea.FormulaDataArray.AddRange(myPackage);
                        this.tickerChartControl.ChartWinControl1.NeedRedraw();
                    }
                }
            }
            catch (System.Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Clears the main chart by binding an empty data set in the same seven-slot layout that
        /// StrategyDataChanged uses. Only the four percentage and date arrays are reset; the two
        /// capital arrays and the performance area's series are left as they were. Unlike the other
        /// methods, it does not catch exceptions.
        /// </summary>
        public void EmptyChart()
        {
            _dates = new double[0];
            _marketChangePct = new double[0];
            _strategyChangePct = new double[0];
            _differencePct = new double[0];

            tickerChartControl.ChartWinControl1.DataProvider = ChartControl4.DataProvider.ChartDataProvider.CreateDataProvider(StockRenderType.HistoricalData);
            tickerChartControl.ChartWinControl1.DataProvider.LoadBinary(new double[][] { _marketChangePct, _marketChangePct, _marketChangePct, _marketChangePct, _marketChangePct, _dates, _marketChangePct });
            tickerChartControl.ChartWinControl1.BindData();
        }

        /// <summary>
        /// Disposes the designer container created in InitializeComponent before the base class
        /// disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates the components container that Dispose releases and sets font-based auto scaling.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }

}
