/*
 * Hosts a chart-alerts tab control as a docked panel of a chart center screen and keeps it in step
 * with one chart screen. The constructor builds a tab strip holding a single
 * ChartAlertsCenterTabControl and hands it the parent's active chart. Assigning ChartScreen calls
 * LoadData, which re-subscribes this screen to the chart's drawing, lock, hide and undo/redo
 * events and reloads the alerts list. Each of those events feeds the same chart back into
 * ChartScreen, so any drawing change triggers a full reload. Disposal detaches those handlers,
 * unregisters from the docked-screen service and closes the tab control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ChartControl4;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls.CustomTabControl;
using TickerChartDocking.Docking;
using TickerChartLive.Services.ChartCenter.DockedScreens;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.Alerts;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using ObtaRia;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace TickerChartLive.Views.Screens.ObjectTree
{
    public class ChartAlertsCenterScreen : TCDockContent, IChartCenterDockedScreen
    {
        #region Fields

        private ChartScreen _chartScreen;
        private ChartCenterScreen _chartArtCenter;
        private CustomTabControl _customTabControl;
        private ChartAlertsCenterTabControl _chartAlertsTabControl;
        private IContainer components;

        #endregion

        #region Properties

        public override ScreenType Type
        {
            get { return ScreenType.ChartCenterAlerts; }
        }

        public override Size DefaultSize
        {
            get { return new Size(1020, 750); }
        }


        public override string GetWatchlistID()
        {
            return null;
        }


        #region Authorization

        /// <summary>
        /// Both the FAVORITE and the Alert features must be authorized; missing either one returns
        /// false.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.FAVORITE))
                    return false;
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Alert))
                    return false;
                return true;
            }
        }

        #endregion

        #region Title

        /// <summary>
        /// Uses CustomTitle when it has text and falls back to the translated default title when
        /// CustomTitle yields null or empty text.
        /// </summary>
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            WindowTitleInfo windowTitleInfo = new WindowTitleInfo();
            windowTitleInfo.Title = new WindowTitleTextItem(CustomTitle);
            if (string.IsNullOrEmpty(windowTitleInfo.Title.Text))
            {
                windowTitleInfo.Title = new WindowTitleTextItem(GetWindowTitle());    
            }
            
            return windowTitleInfo;
        }

        private string GetWindowTitle()
        {
            return TcTextTranslation.ArabizingFormText("Alert Center", 149);
        }

        #endregion

        /// <summary>
        /// Write-only: the tab control always receives the new value, even null, but LoadData runs
        /// only for a non-null chart because it dereferences _chartScreen without checking.
        /// </summary>
        public ChartScreen ChartScreen
        {
            set
            {
                _chartScreen = value;
                _chartAlertsTabControl.chartScreen = _chartScreen;

                if (_chartScreen != null)
                {
                    LoadData();
                }
            }
        }

        #endregion

        #region Constructor

        public ChartAlertsCenterScreen(ChartCenterScreen parentForm)
        {
            try
            {
                // Registration happens before anything else in the constructor, and the Disposed
                // handler undoes it.
                ChartScreenDockedScreenService.Instance.RegisterListener(this);
                // The tab control is given this same chart a few lines below, but no chart events
                // are subscribed until ChartScreen is assigned and LoadData runs.
                _chartScreen = parentForm.ActiveChartScreen;

                InitializeComponent();

                OptionsButtonVisible = false;
                CloseButtonVisible = false;
                AutoLinkButtonVisible = false;

                // The Arabic flag drives both the form's RightToLeft and the tab strip's Mirrored
                // setting, so the whole layout flips together.
                RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;

                _chartArtCenter = parentForm;

                _customTabControl = new CustomTabControl();
                _customTabControl.ActiveTapChanged += ActiveTapChanged;
                _customTabControl.Mirrored = GlobalFlags.IsArabic;
                _customTabControl.ShowBorder = false;
                _customTabControl.Dock = DockStyle.Fill;
                _customTabControl.TitleBackColor = Main.CurrentTheme.AutoHideToolbar_SemiActiveBackColor;
                Controls.Add(_customTabControl);

                _chartAlertsTabControl = new ChartAlertsCenterTabControl();
                // Symbol picks inside the alerts list reach SymbolChanged, which asks the parent
                // to show that symbol's chart.
                _chartAlertsTabControl.SymbolChanged += SymbolChanged;

                _chartAlertsTabControl.chartScreen = _chartScreen;
                _chartAlertsTabControl.Font = Main.CurrentTheme.NormalFont.NonResizableFont;
                _customTabControl.AddTabPage(_chartAlertsTabControl);

                _customTabControl.Font = Main.CurrentTheme.NormalFont.NonResizableFont;
                _customTabControl.Dock = DockStyle.Fill;

                ShowIcon = false;
                ShowInTaskbar = false;
                Disposed += ChartAlertsCenterScreen_Disposed;
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Unregisters, detaches the handlers attached to the chart's events and tells the tab
        /// control to close.
        /// </summary>
        private void ChartAlertsCenterScreen_Disposed(object sender, EventArgs e)
        {
            // Detaches the same seven chart handlers that LoadData attaches, plus the chart's
            // Disposed handler, so a chart that outlives this screen stops calling into it.
            ChartScreenDockedScreenService.Instance.UnRegisterListener(this);
            if (_chartScreen != null)
            {
                _chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.TickerChart_Object_Manager_AfterDelete -= objectTree_AfterCreateFinished;
                _chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.AfterCreateFinished -= ObjectManager_AfterSelect;
                _chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.LockAllChecked -= TickerChartChartControl1OnLockAllChecked;
                _chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.HideAllChecked -= TickerChartChartControl1OnHideAllChecked;
                _chartScreen.tickerChartControl.UndoRedoClicked -= TickerChartChartControl1_UndoRedoClicked;
                _chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.DrawingSettingsChanged -= DrawingSettingsChangedEvent;
                _chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.TechnicalDrawingAdded -= objectTree_AddTechnicalDrawing;
                _chartScreen.Disposed -= ChartScreenOnDisposed;
            }
            _chartAlertsTabControl.OnClosed();
        }

        #endregion

        #region Methods

        /// <summary>
        /// The tab control's own load step runs before its page is made active.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            _chartAlertsTabControl.OnLoad();
            // Making the page active may raise ActiveTapChanged, which reloads the tab control's
            // data.
            _customTabControl.ActiveTabPage = _chartAlertsTabControl;
        }

        private void ActiveTapChanged(object sender, EventArgs e)
        {
            // Drawing is suspended around the reload so the list repaints once rather than for
            // each change.
            DrawingUtils.beginUpdate(this);
            _chartAlertsTabControl.LoadData();
            DrawingUtils.endUpdate(this);
        }


        /// <summary>
        /// Precondition: _chartScreen must be non-null. Callers go through the ChartScreen setter,
        /// which checks for that.
        /// </summary>
        public void LoadData()
        {
            // Each handler is removed before it is added. LoadData runs on every refresh,
            // including refreshes raised by these same events. Without the removal, three
            // refreshes would leave three copies of each handler, and one chart event would then
            // reload the list three times.
            _chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.TickerChart_Object_Manager_AfterDelete -= objectTree_AfterCreateFinished;
            _chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.AfterCreateFinished -= ObjectManager_AfterSelect;
            _chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.LockAllChecked -= TickerChartChartControl1OnLockAllChecked;
            _chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.HideAllChecked -= TickerChartChartControl1OnHideAllChecked;
            _chartScreen.tickerChartControl.UndoRedoClicked -= TickerChartChartControl1_UndoRedoClicked;
            _chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.DrawingSettingsChanged -= DrawingSettingsChangedEvent;
            _chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.TechnicalDrawingAdded -= objectTree_AddTechnicalDrawing;

            // The chart's deletion event is routed to objectTree_AfterCreateFinished and its
            // create-finished event to ObjectManager_AfterSelect. All of these handlers do the
            // same refresh.
            _chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.TickerChart_Object_Manager_AfterDelete += objectTree_AfterCreateFinished;
            _chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.AfterCreateFinished += ObjectManager_AfterSelect;
            _chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.LockAllChecked += TickerChartChartControl1OnLockAllChecked;
            _chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.HideAllChecked += TickerChartChartControl1OnHideAllChecked;
            _chartScreen.tickerChartControl.UndoRedoClicked += TickerChartChartControl1_UndoRedoClicked;
            _chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.DrawingSettingsChanged += DrawingSettingsChangedEvent;
            _chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.TechnicalDrawingAdded += objectTree_AddTechnicalDrawing;

            _chartScreen.Disposed += ChartScreenOnDisposed;
            _chartAlertsTabControl.LoadData();
        }

        private void ChartScreenOnDisposed(object sender, EventArgs e)
        {
            // The sender check makes a Disposed raised by a chart other than the current one leave
            // the tab control's chart untouched. The _chartScreen field itself is not cleared.
            if (sender == _chartScreen)
                _chartAlertsTabControl.chartScreen = null;
        }


        /// <summary>
        /// Reassigning the current chart reruns the setter as a refresh: the handlers are
        /// re-subscribed and the alerts list is reloaded. The handlers below do the same.
        /// </summary>
        private void objectTree_AfterCreateFinished(object sender, BaseObject baseObject)
        {
            ChartScreen = _chartScreen;
        }

        private void objectTree_AddTechnicalDrawing(object sender, Type obj, string init)
        {
            ChartScreen = _chartScreen;
        }

        private void DrawingSettingsChangedEvent(object sender, EventArgs eventArgs)
        {
            ChartScreen = _chartScreen;
        }

        private void TickerChartChartControl1_UndoRedoClicked()
        {
            ChartScreen = _chartScreen;
        }

        private void ObjectManager_AfterSelect(object sender, BaseObject Object)
        {
            ChartScreen = _chartScreen;
        }

        private void TickerChartChartControl1OnHideAllChecked()
        {
            ChartScreen = _chartScreen;
        }

        private void TickerChartChartControl1OnLockAllChecked()
        {
            ChartScreen = _chartScreen;
        }

        /// <summary>
        /// Forwards the symbol chosen in the alerts list to the parent chart center, which opens
        /// its chart.
        /// </summary>
        public void SymbolChanged(string symbol)
        {
            _chartArtCenter.ShowChart(symbol);
        }

        public void RefreshTabsVisibility()
        {
        }

        public void CollectProperties()
        {
        }

        #endregion

        #region Designer generated code

        /// <summary>
        /// Base disposal raises the Disposed event, and ChartAlertsCenterScreen_Disposed then
        /// detaches the chart handlers.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets only the form's scaling, size and names. The tab controls are built in the
        /// constructor instead.
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(320, 666);
            this.Name = "ChartAlertsCenterScreen";
            this.Text = "ChartAlertsCenterScreen";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
