/*
 * Shows the technical drawings of the chart center's active chart in one tab page, hosted by a
 * custom tab control that fills this docked screen. The constructor registers with the
 * docked-screen service, builds both controls and wires the tab's symbol-change and
 * drawing-removed callbacks. Chart events are hooked only when the ChartScreen setter runs
 * LoadData with a non-null chart. After that, every drawing event raised by the chart (delete,
 * create finished, settings change, drawing added, undo/redo, hide all, lock all) reassigns the
 * current chart, which runs LoadData again: it rewires the handlers and reloads the tab. On
 * disposal the screen unregisters from the service and detaches the same handlers from the chart
 * it last held.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Views.Screens.TickerChartDockContent;

namespace TickerChartLive.Views.Screens.ObjectTree
{
    public class ChartTechnicalDrawingsScreen : TCDockContent ,Services.ChartCenter.DockedScreens.IChartCenterDockedScreen
    {
        #region Fields

        /// <summary>
        /// Backing delegate for the AfterCreateFinished event; it is changed only through the
        /// lock-free add and remove accessors below.
        /// </summary>
        private TickerChart_Object_Manager_AfterCreateFinishedEventHandler _afterCreateFinished;

        /// <summary>
        /// Chart whose drawings are listed. It starts as the parent's active chart, may be null,
        /// and is replaced only through the ChartScreen setter.
        /// </summary>
        private ChartScreen _chartScreen;
        /// <summary>
        /// Kept so SymbolChanged can ask the chart center to open a chart for a symbol picked in
        /// the tab.
        /// </summary>
        private ChartCenterScreen _chartCenter;

        private FenvoVo.CustomControls.CustomTabControl.CustomTabControl _tabControl;
        /// <summary>
        /// The only page added to _tabControl; it does the actual listing and loading of drawings.
        /// </summary>
        private global::TickerChartLive.Controls.ObjectTree.ChartCompainesTabControl chartCompainesTabControl;

        System.ComponentModel.IContainer components;

        #endregion Fields

        #region public events

        /// <summary>
        /// Thread-safe accessors. Each one reads the current delegate, builds the combined list,
        /// and publishes it with CompareExchange only if the field still holds the value that was
        /// read. Otherwise it retries with the newer value, so concurrent subscribers never
        /// overwrite each other.
        /// </summary>
        public event TickerChart_Object_Manager_AfterCreateFinishedEventHandler AfterCreateFinished
        {
            add
            {
                TickerChart_Object_Manager_AfterCreateFinishedEventHandler handler = this._afterCreateFinished;
                TickerChart_Object_Manager_AfterCreateFinishedEventHandler handler2;
                do
                {
                    handler2 = handler;
                    var handler3 =
                        (TickerChart_Object_Manager_AfterCreateFinishedEventHandler)
                        Delegate.Combine(handler2, value);
                    // CompareExchange returns the value the field held before the call. If that
                    // differs from handler2, another thread changed the list in between and the
                    // loop runs again.
                    handler = System.Threading.Interlocked.CompareExchange(ref _afterCreateFinished, handler3, handler2);
                } while (handler != handler2);
            }
            remove
            {
                TickerChart_Object_Manager_AfterCreateFinishedEventHandler handler =
                this._afterCreateFinished;
                TickerChart_Object_Manager_AfterCreateFinishedEventHandler handler2;
                do
                {
                    handler2 = handler;
                    var handler3 =
                        (TickerChart_Object_Manager_AfterCreateFinishedEventHandler)
                        Delegate.Remove(handler2, value);
                    // Same retry loop as add. Removing a handler that was never added leaves the
                    // list unchanged, so the loop still ends after one pass.
                    handler = System.Threading.Interlocked.CompareExchange(ref _afterCreateFinished, handler3, handler2);
                } while (handler != handler2);
            }

        }

        #endregion public events

        #region public properties

        public override Services.Screens.ScreenType Type
        {
            get
            {
                return Services.Screens.ScreenType.ChartCenterTechnicalDrawings;
            }
        }

        public override Size DefaultSize
        {
            get
            {
                return new Size(1020, 750);
            }
        }

        #endregion public properties

        #region Methods.helper.private

        /// <summary>
        /// No watchlist is tied to this screen, so callers get null.
        /// </summary>
        public override string GetWatchlistID()
        {
            return null;
        }

        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                // The screen's own features count as authorized only when the TechnicalDrawing
                // feature is authorized.
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TechnicalDrawing))
                {
                    return false;
                }
                return true;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Prefers CustomTitle and falls back to the translated default title when CustomTitle is
        /// null or empty.
        /// </summary>
        public override TickerChartDocking.Docking.IWindowTitleInfo GetWindowTitleInfo()
        {
            TickerChartLive.Views.Screens.TickerChartDockContent.WindowTitleInfo info = new TickerChartLive.Views.Screens.TickerChartDockContent.WindowTitleInfo();
            info.Title = new TickerChartDocking.Docking.WindowTitleTextItem(this.CustomTitle);

            if (string.IsNullOrEmpty(info.Title.Text))
            {
                info.Title = new TickerChartDocking.Docking.WindowTitleTextItem(GetWindowTitle());
            }

            return info;
        }

        private string GetWindowTitle()
        {
            string res = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Technical Drawings", 1);
            return res;
        }

        /// <summary>
        /// Write-only. The chart is handed to the tab control even when it is null, but handlers
        /// are wired and data reloaded only for a non-null chart. The drawing-event handlers below
        /// reuse this setter as their shared reload path.
        /// </summary>
        public ChartScreen ChartScreen
        {
            set
            {
                this._chartScreen = value;
                chartCompainesTabControl.ChartScreen = _chartScreen;
                if (_chartScreen != null)
                {
                    LoadData();
                }
            }
        }

        /// <summary>
        /// The constructor hands the active chart (possibly null) to the tab control but does not
        /// call LoadData. Chart events stay unhooked until ChartScreen is assigned or a later
        /// reload runs. InitializeComponent runs before any child control is added.
        /// </summary>
        public ChartTechnicalDrawingsScreen(ChartCenterScreen parentForm)
        {
            TickerChartLive.Services.ChartCenter.DockedScreens.ChartScreenDockedScreenService.Instance.RegisterListener(this);
            _chartScreen = parentForm.ActiveChartScreen;
            InitializeComponent();
            OptionsButtonVisible = false;
            CloseButtonVisible = false;
            AutoLinkButtonVisible = false;

            // Mirrors the screen's layout when the application runs in Arabic; the tab control is
            // mirrored by the same flag below.
            RightToLeft = Common.GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            _chartCenter = parentForm;

            _tabControl = new FenvoVo.CustomControls.CustomTabControl.CustomTabControl();
            // Whenever the active tab changes, the handler reloads the companies tab without
            // rewiring chart events.
            _tabControl.ActiveTapChanged += ActiveTapChanged;
            _tabControl.Mirrored = Common.GlobalFlags.IsArabic;
            _tabControl.ShowBorder = false;
            _tabControl.Dock = DockStyle.Fill;
            _tabControl.TitleBackColor = ObtaRia.Main.CurrentTheme.AutoHideToolbar_SemiActiveBackColor;
            this.Controls.Add(_tabControl);

            chartCompainesTabControl = new global::TickerChartLive.Controls.ObjectTree.ChartCompainesTabControl();
            chartCompainesTabControl.SymbolChanged += SymbolChanged;
            chartCompainesTabControl.ChartScreen = _chartScreen;

            chartCompainesTabControl.InformTechnicalDrawingRemoved += InformTechnicalDrawingRemoved;
            chartCompainesTabControl.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            _tabControl.AddTabPage(chartCompainesTabControl);

            _tabControl.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            _tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;

            // Cleanup runs from the Disposed event rather than the Dispose override, and it needs
            // _chartScreen to still hold the chart that LoadData wired.
            this.Disposed += ChartTechnicalDrawingsScreen_Disposed;
        }

        /// <summary>
        /// Detaches from the currently held chart the same handlers that LoadData attaches, then
        /// tells the tab control the screen closed. When no chart is held, only the unregister and
        /// the close notification run.
        /// </summary>
        private void ChartTechnicalDrawingsScreen_Disposed(object sender, EventArgs e)
        {
            TickerChartLive.Services.ChartCenter.DockedScreens.ChartScreenDockedScreenService.Instance.UnRegisterListener(this);
            if (this._chartScreen != null)
            {
                this._chartScreen.TickerChartControl1.TickerChartControl_TechnicalDrawings.TickerChart_Object_Manager_AfterDelete -= new ChartControl4.TickerChartChartControl_TechnicalDrawings.TickerChart_Object_Manager_AfteDeleteEventHandler(_AfterCreateFinished);
                this._chartScreen.TickerChartControl1.TickerChartControl_TechnicalDrawings.ObjectManager.AfterCreateFinished -= new RalreVel.TickerDrawing.ObjectEventHandler(_AfterSelect);
                this._chartScreen.TickerChartControl1.TickerChartControl_TechnicalDrawings.LockAllChecked -= new ChartControl4.TickerChartChartControl_TechnicalDrawings.LockAllCheckedEventHandler(_LockAllChecked);
                this._chartScreen.TickerChartControl1.TickerChartControl_TechnicalDrawings.HideAllChecked -= new ChartControl4.TickerChartChartControl_TechnicalDrawings.HideCheckedEventHandler(_HideAllChecked);
                this._chartScreen.TickerChartControl1.UndoRedoClicked -= new ChartControl4.TickerChartChartControl.UndoRedoClickedEventHandler(TickerChartChartControl1_UndoRedoClicked);
                this._chartScreen.TickerChartControl1.TickerChartControl_TechnicalDrawings.DrawingSettingsChanged -= DrawingSettingsChangedEvent;
                this._chartScreen.TickerChartControl1.TickerChartControl_TechnicalDrawings.TechnicalDrawingAdded -= _AddTechnicalDrawing;
                this._chartScreen.Disposed -= ChartScreenOnDisposed;
            }
            chartCompainesTabControl.OnClosed();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            chartCompainesTabControl.OnLoad();

            // Selects the single tab page after the tab control has run its own load step.
            _tabControl.ActiveTabPage = chartCompainesTabControl;
        }

        private void ActiveTapChanged(object sender, EventArgs e)
        {
            // The tab reload is bracketed by DrawingUtils begin/end update calls on this screen.
            DrawingUtils.beginUpdate(this);
            chartCompainesTabControl.LoadData();
            DrawingUtils.endUpdate(this);
        }

        /// <summary>
        /// Dereferences _chartScreen without a check, so it must only run while a chart is set; the
        /// ChartScreen setter guarantees this. Every handler is removed before it is added.
        /// LoadData runs again on every drawing event, so this keeps each of these handlers
        /// attached once rather than once per reload. Removing one that is not attached does
        /// nothing, and a new delegate wrapping the same method and target matches the attached
        /// one.
        /// </summary>
        public void LoadData()
        {
            this._chartScreen.TickerChartControl1.TickerChartControl_TechnicalDrawings.TickerChart_Object_Manager_AfterDelete -= new ChartControl4.TickerChartChartControl_TechnicalDrawings.TickerChart_Object_Manager_AfteDeleteEventHandler(_AfterCreateFinished);
            this._chartScreen.TickerChartControl1.TickerChartControl_TechnicalDrawings.ObjectManager.AfterCreateFinished -= new RalreVel.TickerDrawing.ObjectEventHandler(_AfterSelect);
            this._chartScreen.TickerChartControl1.TickerChartControl_TechnicalDrawings.LockAllChecked -= new ChartControl4.TickerChartChartControl_TechnicalDrawings.LockAllCheckedEventHandler(_LockAllChecked);
            this._chartScreen.TickerChartControl1.TickerChartControl_TechnicalDrawings.HideAllChecked -= new ChartControl4.TickerChartChartControl_TechnicalDrawings.HideCheckedEventHandler(_HideAllChecked);
            this._chartScreen.TickerChartControl1.UndoRedoClicked -= new ChartControl4.TickerChartChartControl.UndoRedoClickedEventHandler(TickerChartChartControl1_UndoRedoClicked);

            this._chartScreen.TickerChartControl1.TickerChartControl_TechnicalDrawings.DrawingSettingsChanged -= DrawingSettingsChangedEvent;

            this._chartScreen.TickerChartControl1.TickerChartControl_TechnicalDrawings.TechnicalDrawingAdded -= _AddTechnicalDrawing;
            // The chart's AfterDelete event is wired to _AfterCreateFinished, and the object
            // manager's AfterCreateFinished event to _AfterSelect. Both handlers perform the same
            // reload, so the pairing does not change behavior.
            this._chartScreen.TickerChartControl1.TickerChartControl_TechnicalDrawings.TickerChart_Object_Manager_AfterDelete += new ChartControl4.TickerChartChartControl_TechnicalDrawings.TickerChart_Object_Manager_AfteDeleteEventHandler(_AfterCreateFinished);
            this._chartScreen.TickerChartControl1.TickerChartControl_TechnicalDrawings.ObjectManager.AfterCreateFinished += new RalreVel.TickerDrawing.ObjectEventHandler(_AfterSelect);
            this._chartScreen.TickerChartControl1.TickerChartControl_TechnicalDrawings.LockAllChecked += new ChartControl4.TickerChartChartControl_TechnicalDrawings.LockAllCheckedEventHandler(_LockAllChecked);
            this._chartScreen.TickerChartControl1.TickerChartControl_TechnicalDrawings.HideAllChecked += new ChartControl4.TickerChartChartControl_TechnicalDrawings.HideCheckedEventHandler(_HideAllChecked);
            this._chartScreen.TickerChartControl1.UndoRedoClicked += new ChartControl4.TickerChartChartControl.UndoRedoClickedEventHandler(TickerChartChartControl1_UndoRedoClicked);
            this._chartScreen.TickerChartControl1.TickerChartControl_TechnicalDrawings.DrawingSettingsChanged += DrawingSettingsChangedEvent;
            this._chartScreen.TickerChartControl1.TickerChartControl_TechnicalDrawings.TechnicalDrawingAdded += _AddTechnicalDrawing;
            // Lets the screen clear the tab control's chart when the chart is disposed.
            this._chartScreen.Disposed += ChartScreenOnDisposed;
            this.chartCompainesTabControl.LoadData();
        }

        private void ChartScreenOnDisposed(object sender, EventArgs e)
        {
            // Reacts only if the disposed chart is still the current one. _chartScreen itself
            // keeps its reference; only the tab control's chart is cleared.
            if (sender == _chartScreen)
                chartCompainesTabControl.ChartScreen = null;
        }

        /// <summary>
        /// This handler and the six below ignore their arguments and reassign the current chart.
        /// For a non-null chart that runs LoadData, a full rewire and reload of the list, on each
        /// event.
        /// </summary>
        private void _AfterCreateFinished(object sender, RalreVel.TickerDrawing.TechnicalDrawing.Bases.BaseObject baseObject)
        {
            ChartScreen = _chartScreen;
        }

        private void _AddTechnicalDrawing(object sender, Type obj, string init)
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

        private void _AfterSelect(object sender, RalreVel.TickerDrawing.TechnicalDrawing.Bases.BaseObject Object)
        {
            ChartScreen = _chartScreen;
        }

        private void _HideAllChecked()
        {
            ChartScreen = _chartScreen;
        }

        private void _LockAllChecked()
        {
            ChartScreen = _chartScreen;
        }

        /// <summary>
        /// A symbol picked in the tab opens through the chart center that created this screen.
        /// </summary>
        public void SymbolChanged(string symbol)
        {
            _chartCenter.ShowChart(symbol);
        }

        /// <summary>
        /// Forwards the removed drawing to the tab control; sender is not used.
        /// </summary>
        internal void InformTechnicalDrawingRemoved(RalreVel.TickerDrawing.TechnicalDrawing.Bases.BaseObject obj, object sender)
        {
            chartCompainesTabControl.OnRemoveTechnicalDrawing(obj);
        }

        public void RefreshTabsVisibility()
        {
            //do nothing....
        }

        public void CollectProperties()
        {
            //do nothing....
        }

        #endregion Methods

        #region Dispose | Design code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 666);
            this.Name = "Options";
            this.Text = "Options";
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code

        #endregion Dispose | Design code

        #region Delegates

        /// <summary>
        /// Signature used by the AfterCreateFinished event: sender plus the drawing object
        /// involved.
        /// </summary>
        public delegate void TickerChart_Object_Manager_AfterCreateFinishedEventHandler(object sender, RalreVel.TickerDrawing.TechnicalDrawing.Bases.BaseObject Object);

        #endregion Delegates
    }
}
