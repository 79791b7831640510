/*
 * Hosts a financial chart inside a Windows Forms user control. It builds the inner chart surface,
 * a replay-bars panel and a bottom footer holding a scroll bar with space and zoom buttons, then
 * hands data, zoom, drawings, replay, technical drawings, indicators, printing and annotations to
 * helper objects that each receive this control. Mouse and key events from the inner chart drive
 * cursors, data tooltips, the series context menu, per-area toolbar buttons, formula drag-and-drop
 * and undo states. Setting ChartPersistor or ChartControlProperties rebuilds areas or reapplies
 * colors, axes, grids and break lines, and re-hooks the watermark painter and the per-area
 * pre-render painter that shades extended trading sessions. Construction stops after creating the
 * persistor unless the pass string's MD5 digest matches a fixed value, so every other member stays
 * unset in that case.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ChartControl4.Annotations;
using ChartControl4.DataProvider;
using ChartControl4.RecognitionEngine;
using ChartControl4.Syncroizer;
using ChartControl4.GaldaTix;
using ChartControl4.GaldaTix.CustomControls;
using ChartControl4.Views.ToolTips;
using Common;
using Common.ServerLogger;
using Common.SessionTradingHours;
using Microsoft.VisualBasic;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartHorizontalNaviagtor;
using FenvoVo.ToolTips;
using TickerChartLib;
using TickerChartLib.TickerForm;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.SVG;
using Arabinator = ChartControl4.FormTextLocalizer;

#endregion

namespace ChartControl4
{
    /// <summary>
    /// Summary description for TickerChartControl.
    /// </summary>
    public partial class TickerChartChartControl : UserControl
    {
        #region Delegates
        /// <summary>
        /// The optional openDialog flag defaults to false; ShowIndicatorBuilder in this control
        /// raises the event with only sender and formula, so handlers reached through it see false.
        /// </summary>
        public delegate void ShowIndicatorBuilderRequestedEventHandler(object sender, String formula, bool openDialog = false);
        public delegate void ShowAnnouncementCompanyRequestedEventHandler(String announcementID);
        public delegate void OpenCorporateActionsRequestedEventHandler();
        public delegate void AnnouncementDetailsRequestedEventHandler(DateTime announcementDate);
        public delegate void ShowAddEditTrendAlertEventHandler(BaseObject baseObject);
        public delegate void ShowAddEditSmartOrderEventHandler(TickerChartLive_Properties.clsAlertInfo alertInfo);
        public delegate void ShowChartAnnouncementToolTipRequestedEventHandler(AnnotationOnChart annotationOnChart);
        public delegate void TechnicalDrawingsPropertiesUpdatedEventHandler(BaseObject updatedObject);
        public delegate void UndoRedoClickedEventHandler();
        public delegate void OpenTradingPropertiesEventHandler();
        public delegate void EditCustomIndicatorsConditionFormatRequestedEventHandler(object sender, FormulaData formulaData);
        #endregion

        #region Private Member Variables
        /// <summary>
        /// Designer container created in InitializeComponent; Dispose disposes it only when
        /// disposing is true and the container exists.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Backing field for ShowIndicatorBuilderRequested; the event accessors swap it atomically
        /// and ShowIndicatorBuilder reads it to raise the event.
        /// </summary>
        private ShowIndicatorBuilderRequestedEventHandler _ShowIndicatorBuilderRequestedEvent;
        private ShowAnnouncementCompanyRequestedEventHandler _ShowAnnouncementCompanyRequestedEvent;

        private OpenCorporateActionsRequestedEventHandler _OpenCorporateActionsRequestedEvent;
        /// <summary>
        /// Backing field for ShowMoreOptionsContextMenu, invoked from the area toolbar's More
        /// button in the mouse-up handler with the click point and the area.
        /// </summary>
        private MoreOptionsIconClicked _MoreOptionsIconClicked;
        private OpenTradingPropertiesEventHandler _OpenTradingPropertiesRequestedEvent;

        private EventHandler _MainSeriesDoubleClicked;
        private MouseEventHandler _RightMouseButtonClicked = null;
        /// <summary>
        /// Public delegate fields, not events: any caller can assign them, and an assignment
        /// replaces every earlier subscriber instead of adding to them. The matching helper methods
        /// null-check them before invoking.
        /// </summary>
        public TechnicalDrawingsPropertiesUpdatedEventHandler TechnicalDrawingsPropertiesUpdatedRequested;
        private EventHandler _CreateUndoRedoStateChanged;
        private UndoRedoClickedEventHandler _UndoRedoClickedEvent;
        public ShowAddEditTrendAlertEventHandler ShowAddEditTrendAlertRequested;
        public ShowAddEditSmartOrderEventHandler ShowAddEditSmartOrderRequested;
        public TechnicalDrawingSmartOrderEventHandler TechnicalDrawingSmartOrderRequested;
        private ShowChartAnnouncementToolTipRequestedEventHandler _ShowChartAnnouncementToolTipRequestedEvent;
        public EventHandler UpdateChartStateRequested;
        public EventHandler UpdateChartPeriodInfoRequested;
        public EventHandler OverlayVolumeRemoved;
        public EditCustomIndicatorsConditionFormatRequestedEventHandler EditCustomIndicatorConditionFormatRequested;

        /// <summary>
        /// Cursor fields exposed through the read-only cursor properties; InitializeChartCursors
        /// fills them from theme bitmaps and embedded cursor resources at the end of construction.
        /// </summary>
        private Cursor _ZoomRectCursor;
        private Cursor _MoveChartCursor;
        private Cursor _EraserCursor;
        private Cursor _EraserHoverCursor;
        private Cursor _ReplayBarsCursor;
        private Cursor _DraggingCursor;
        private Cursor _AllowDropCursor;
        private bool _ShowPriceLine = false;
        private String _CompanySymbol = "";
        private String _CompanyName = "";
        /// <summary>
        /// Starts as the zero value of the interval enum; InitializeChart sets Daily, and the
        /// extended-session shading only draws when this is Intraday.
        /// </summary>
        private TickerChartLive_Properties.EnumIntervals _CompanyInterval = 0;
        private int _CompanyIntervalRepeat = 1;
        private TickerChartLive_Properties.EnumPeriods _CompanyPeriod = 0;
        private DateTime _CustomPeriodStartDate = new DateTime();
        private DateTime _CustomPeriodEndDate = new DateTime();
        /// <summary>
        /// Last mouse position seen by HandleMouseMove, in the inner chart's client coordinates.
        /// GetHitInfo hit-tests at this point and the data tooltip is placed from it.
        /// </summary>
        private Point _ChartContextMenuPosition = new Point();
        private bool _AllowChartDrag = false;
        /// <summary>
        /// Number of extra future-space steps; ShrinkChart and ExpandChart keep it between 0 and 5
        /// in steps of one before reloading future data.
        /// </summary>
        private float _ExtendRatio = 0f;
        private bool _Chart_CrossHair;

        /// <summary>
        /// Helper objects are public fields set in the constructor; the undo manager and the others
        /// receive this control so they can reach the chart and each other.
        /// </summary>
        public UndoRedoManager UndoRedoManager;
        private ClipboardFormulas Clipboard;
        public TickerChartChartControl_Annotations Annotations;
        public TickerChartChartControl_Indicators TickerChartControl_Indicators;
        public TickerChartChartControl_Print TickerChartChartControlPrint;
        public TickerChartChartControl_TechnicalDrawings TickerChartControl_TechnicalDrawings;
        public TickerChartChartControl_Data TickerChartControl_Data;
        public TickerChartChartControl_Zoom TickerChartControl_Zoom;
        public TickerChartChartControl_Drawings TickerChartControl_Drawings;
        public TickerChartChartControl_ReplayBars TickerChartChartControl_ReplayBars;
        private ChartTemplate _ChartTemplate;
        public ChartControl4.Syncroizer.ChartElementsSyncronizer ChartElementsSyncronizer;
        public ChartControl4.RecognitionEngine.Analyzer Analyzer;

        /// <summary>
        /// Created before the pass check, so it exists even when the rest of construction is
        /// skipped; InitDesigner reads its ChartControlProperties for the replay panel color.
        /// </summary>
        private TickerChartLive_Properties.clsChartPersistor _ChartPersistor;


        /// <summary>
        /// Icon drawn in the watermark beside the text; its width and height set the frame size in
        /// MainArea_CustomDrawChartWaterMark.
        /// </summary>
        private Image _WaterMarkIcon;
        /// <summary>
        /// Intraday exchange description passed to the inner chart as IntradayInfo; InitDesigner
        /// gives it an empty period list.
        /// </summary>
        private TickerChartLib.ExchangeIntraday _IndradayExchange;

        internal System.Windows.Forms.Panel pnlChartMain;
        public TickerChartLib.TickerForm.ChartWinControl ChartWinControl1;
        public ChartControl4.Views.Controls.CustomControls.ReplayBars.ReplayBarsPanelControl ReplayBarsPanelControl;
        internal System.Windows.Forms.Panel pnlScroll;
        internal FenvoVo.CustomControls.CustomHorizentalSeparator SeparatorRemoveSpace;
        public System.Windows.Forms.Button BtnRemoveSpace;
        public System.Windows.Forms.Button BtnAddSpace;
        public System.Windows.Forms.Button BtnZoom;
        public System.Windows.Forms.Button BtnZoomReset;
        public System.Windows.Forms.Button BtnZoomOut;
        public System.Windows.Forms.Button BtnZoomIn;
        private FenvoVo.CustomControls.CustomHorizentalSeparator SeparatorZoomIn;
        public FenvoVo.CustomControls.ChartHorizontalNaviagtor.ChartHorizontalNaviagtorControl ChartHorizontalNaviagtor;
        public ChartHScrollBar HScrollBar;
        public ChartControl4.GaldaTix.SeriesContextMenu _SeriesContextMenu;
        /// <summary>
        /// Last area the mouse was over; HandleMouseMove updates it only when the hit reports a
        /// different, non-null area.
        /// </summary>
        private FormulaArea _CurHoveredFormulaArea;
        /// <summary>
        /// Where the mouse went down on the chart, used as the origin when measuring whether a
        /// press has become a formula drag.
        /// </summary>
        private Point _MouseDownLocation;
        /// <summary>
        /// True once a press on a selected formula has moved more than 10 pixels; mouse-up then
        /// moves the formula and clears the flag.
        /// </summary>
        private bool _IsDragOnFormula;
        /// <summary>
        /// Set on every mouse-down and cleared on mouse-up, so drag detection in HandleMouseMove
        /// only runs while a button is held.
        /// </summary>
        private bool _IsMouseDownOnFormula;
        /// <summary>
        /// Gate for the watermark painter; while false, MainArea_CustomDrawChartWaterMark returns
        /// before drawing anything.
        /// </summary>
        public bool ShowTickerChartLogo;

        #endregion

        #region Ctor

        /// <summary>
        /// Builds the control in a fixed order: persistor, pass check, layout, helpers, chart
        /// defaults, watermark icon, cursors. Helpers must exist before InitializeChart because it
        /// adds indicator areas and updates after-bars through them.
        /// </summary>
        public TickerChartChartControl(String pass = "1x1")
        {
            _CompanyIntervalRepeat = 1;
            _ChartPersistor = new TickerChartLive_Properties.clsChartPersistor();

            // On a failed check the constructor returns with no child controls, helpers or
            // cursors, so any later member that touches them would find null.
            if (!CheckPassword(pass))
                return;

            // InitializeComponent creates the components container and base sizing; InitDesigner
            // then creates and wires the chart, panels and footer buttons used by all later steps.
            InitializeComponent();
            InitDesigner();

            UndoRedoManager = new UndoRedoManager(this);
            Clipboard = new ClipboardFormulas(this);
            _ChartTemplate = new ChartTemplate();

            // Helpers are created before InitializeChart; each takes this control, so they can
            // reach the inner chart and the other helpers once construction finishes.
            TickerChartControl_Data = new TickerChartChartControl_Data(this);
            TickerChartControl_Zoom = new TickerChartChartControl_Zoom(this);
            TickerChartControl_Drawings = new TickerChartChartControl_Drawings(this);
            TickerChartChartControl_ReplayBars = new TickerChartChartControl_ReplayBars(this);
            TickerChartControl_TechnicalDrawings = new TickerChartChartControl_TechnicalDrawings(this);
            TickerChartControl_Indicators = new TickerChartChartControl_Indicators(this);
            // New indicator areas get the extended-session pre-render handler through this
            // subscription, matching what the persistor and properties setters do for existing
            // areas.
            TickerChartControl_Indicators.IndicatorAdded += TickerChartControlIndicators_IndicatorAdded;
            TickerChartChartControlPrint = new TickerChartChartControl_Print(this);

            Annotations = new TickerChartChartControl_Annotations(this);

            // Both the pattern analyzer and the elements synchronizer are shared singleton
            // instances, not per-control objects.
            Analyzer = RecognitionEngine.Analyzer.Instance;
            ChartElementsSyncronizer = ChartControl4.Syncroizer.ChartElementsSyncronizer.Instance;
            SetControlsDirection();
            // Applies theme images, chart defaults and the default indicator areas; any exception
            // inside is logged and construction carries on.
            InitializeChart();

            _WaterMarkIcon = ObtaRia.Main.CurrentTheme.ChartWaterMarkIcon;

            // Cursors come last because they read theme bitmaps; until this runs the cursor
            // properties return null.
            InitializeChartCursors();
        }

        /// <summary>
        /// Standard disposal: releases the designer container when called from Dispose, then lets
        /// the base class release the control and its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets font-based autoscaling and a 1261 by 460 default size with a 100 by 100 minimum;
        /// the child controls are created in InitDesigner.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.MinimumSize = new System.Drawing.Size(100, 100);
            this.Size = new System.Drawing.Size(1261, 460);
        }

        #endregion

        #region Events

        /// <summary>
        /// Each accessor swaps the backing field with a compare-and-swap loop, so concurrent
        /// subscribe and unsubscribe calls from different threads cannot drop one another's
        /// handlers.
        /// </summary>
        public event ShowIndicatorBuilderRequestedEventHandler ShowIndicatorBuilderRequested
        {
            add
            {
                ShowIndicatorBuilderRequestedEventHandler preHandler;
                ShowIndicatorBuilderRequestedEventHandler newHandler = _ShowIndicatorBuilderRequestedEvent;

                do
                {
                    preHandler = newHandler;
                    ShowIndicatorBuilderRequestedEventHandler combineHandler =
                        (ShowIndicatorBuilderRequestedEventHandler)Delegate.Combine(preHandler, value);

                    // Delegate.Combine builds a new delegate; CompareExchange stores it only if
                    // the field still holds the value read, and returns the field's actual value.
                    // If another thread changed it meanwhile, the loop retries from that newer
                    // value.
                    newHandler = Interlocked.CompareExchange(
                        ref _ShowIndicatorBuilderRequestedEvent,
                        combineHandler, preHandler);
                } while (newHandler != preHandler);
            }
            // Removal follows the same retry loop with Delegate.Remove; removing a handler that
            // was never added leaves the list unchanged and the swap still completes.
            remove
            {
                ShowIndicatorBuilderRequestedEventHandler preHandler;
                ShowIndicatorBuilderRequestedEventHandler newHandler = _ShowIndicatorBuilderRequestedEvent;

                do
                {
                    preHandler = newHandler;
                    ShowIndicatorBuilderRequestedEventHandler combineHandler =
                        (ShowIndicatorBuilderRequestedEventHandler)Delegate.Remove(preHandler, value);

                    newHandler = Interlocked.CompareExchange(
                        ref _ShowIndicatorBuilderRequestedEvent,
                        combineHandler, preHandler);
                } while (newHandler != preHandler);
            }
        }

        /// <summary>
        /// Same compare-and-swap subscription pattern as ShowIndicatorBuilderRequested, over the
        /// announcement-company backing field read by ShowAnnouncementCompany.
        /// </summary>
        public event ShowAnnouncementCompanyRequestedEventHandler ShowAnnouncementCompanyRequested
        {
            add
            {
                ShowAnnouncementCompanyRequestedEventHandler preHandler;
                ShowAnnouncementCompanyRequestedEventHandler newHandler = _ShowAnnouncementCompanyRequestedEvent;

                do
                {
                    preHandler = newHandler;
                    ShowAnnouncementCompanyRequestedEventHandler combineHandler =
                        (ShowAnnouncementCompanyRequestedEventHandler)Delegate.Combine(preHandler, value);

                    newHandler = Interlocked.CompareExchange(
                        ref _ShowAnnouncementCompanyRequestedEvent,
                        combineHandler, preHandler);
                } while (newHandler != preHandler);
            }
            remove
            {
                ShowAnnouncementCompanyRequestedEventHandler preHandler;
                ShowAnnouncementCompanyRequestedEventHandler newHandler = _ShowAnnouncementCompanyRequestedEvent;

                do
                {
                    preHandler = newHandler;
                    ShowAnnouncementCompanyRequestedEventHandler combineHandler =
                        (ShowAnnouncementCompanyRequestedEventHandler)Delegate.Remove(preHandler, value);

                    newHandler = Interlocked.CompareExchange(
                        ref _ShowAnnouncementCompanyRequestedEvent,
                        combineHandler, preHandler);
                } while (newHandler != preHandler);
            }
        }

        /// <summary>
        /// Same compare-and-swap pattern; OpenCorporateActions raises it with no arguments when at
        /// least one handler is attached.
        /// </summary>
        public event OpenCorporateActionsRequestedEventHandler OpenCorporateActionsRequested
        {
            add
            {
                OpenCorporateActionsRequestedEventHandler preHandler;
                OpenCorporateActionsRequestedEventHandler newHandler = _OpenCorporateActionsRequestedEvent;

                do
                {
                    preHandler = newHandler;
                    OpenCorporateActionsRequestedEventHandler combineHandler =
                        (OpenCorporateActionsRequestedEventHandler)Delegate.Combine(preHandler, value);

                    newHandler = Interlocked.CompareExchange(
                        ref _OpenCorporateActionsRequestedEvent,
                        combineHandler, preHandler);
                } while (newHandler != preHandler);
            }
            remove
            {
                OpenCorporateActionsRequestedEventHandler preHandler;
                OpenCorporateActionsRequestedEventHandler newHandler = _OpenCorporateActionsRequestedEvent;

                do
                {
                    preHandler = newHandler;
                    OpenCorporateActionsRequestedEventHandler combineHandler =
                        (OpenCorporateActionsRequestedEventHandler)Delegate.Remove(preHandler, value);

                    newHandler = Interlocked.CompareExchange(
                        ref _OpenCorporateActionsRequestedEvent,
                        combineHandler, preHandler);
                } while (newHandler != preHandler);
            }
        }

        /// <summary>
        /// Same compare-and-swap pattern over the More button field, which the area toolbar handler
        /// in ChartWinControl1_MouseUp invokes directly.
        /// </summary>
        public event MoreOptionsIconClicked ShowMoreOptionsContextMenu
        {
            add
            {
                MoreOptionsIconClicked preHandler;
                MoreOptionsIconClicked newHandler = _MoreOptionsIconClicked;

                do
                {
                    preHandler = newHandler;
                    MoreOptionsIconClicked combineHandler =
                        (MoreOptionsIconClicked)Delegate.Combine(preHandler, value);

                    newHandler = Interlocked.CompareExchange(
                        ref _MoreOptionsIconClicked,
                        combineHandler, preHandler);
                } while (newHandler != preHandler);
            }
            remove
            {
                MoreOptionsIconClicked preHandler;
                MoreOptionsIconClicked newHandler = _MoreOptionsIconClicked;

                do
                {
                    preHandler = newHandler;
                    MoreOptionsIconClicked combineHandler =
                        (MoreOptionsIconClicked)Delegate.Remove(preHandler, value);

                    newHandler = Interlocked.CompareExchange(
                        ref _MoreOptionsIconClicked,
                        combineHandler, preHandler);

                } while (newHandler != preHandler);
            }
        }

        /// <summary>
        /// Same compare-and-swap pattern; OpenTradingProperties raises it when a handler is
        /// present.
        /// </summary>
        public event OpenTradingPropertiesEventHandler OpenTradingPropertiesRequested
        {
            add
            {
                OpenTradingPropertiesEventHandler preHandler;
                OpenTradingPropertiesEventHandler newHandler = _OpenTradingPropertiesRequestedEvent;

                do
                {
                    preHandler = newHandler;
                    OpenTradingPropertiesEventHandler combineHandler =
                        (OpenTradingPropertiesEventHandler)Delegate.Combine(preHandler, value);

                    newHandler = Interlocked.CompareExchange(
                        ref _OpenTradingPropertiesRequestedEvent,
                        combineHandler, preHandler);
                } while (newHandler != preHandler);
            }
            remove
            {
                OpenTradingPropertiesEventHandler preHandler;
                OpenTradingPropertiesEventHandler newHandler = _OpenTradingPropertiesRequestedEvent;

                do
                {
                    preHandler = newHandler;
                    OpenTradingPropertiesEventHandler combineHandler =
                        (OpenTradingPropertiesEventHandler)Delegate.Remove(preHandler, value);

                    newHandler = Interlocked.CompareExchange(
                        ref _OpenTradingPropertiesRequestedEvent,
                        combineHandler, preHandler);
                } while (newHandler != preHandler);
            }
        }

        /// <summary>
        /// Plain get/set over a delegate field; setting it replaces the current handler rather than
        /// adding one.
        /// </summary>
        public EventHandler MainSeriesDoubleClicked
        {
            get { return _MainSeriesDoubleClicked; }
            set { _MainSeriesDoubleClicked = value; }
        }

        /// <summary>
        /// Invoked from ChartWinControl1_MouseDown for right-button presses when set; assigning
        /// replaces any earlier handler.
        /// </summary>
        public MouseEventHandler RightMouseButtonClicked
        {
            get { return _RightMouseButtonClicked; }
            set { _RightMouseButtonClicked = value; }
        }

        /// <summary>
        /// Uses ordinary += and -= on the backing field, unlike the compare-and-swap accessors
        /// above; CreateUndoRedoState raises it after each new undo state.
        /// </summary>
        public event EventHandler CreateUndoRedoStateChanged
        {
            add
            {
                _CreateUndoRedoStateChanged += value;
            }
            remove
            {
                _CreateUndoRedoStateChanged -= value;
            }
        }

        public event UndoRedoClickedEventHandler UndoRedoClicked
        {
            add
            {
                _UndoRedoClickedEvent += value;
            }
            remove
            {

                _UndoRedoClickedEvent -= value;
            }
        }

        /// <summary>
        /// Same compare-and-swap pattern; FireShowChartAnnouncementToolTip raises it with the
        /// annotation under the pointer.
        /// </summary>
        public event ShowChartAnnouncementToolTipRequestedEventHandler ShowChartAnnouncementToolTipRequested
        {
            add
            {
                ShowChartAnnouncementToolTipRequestedEventHandler preHandler;
                ShowChartAnnouncementToolTipRequestedEventHandler newHandler = _ShowChartAnnouncementToolTipRequestedEvent;

                do
                {
                    preHandler = newHandler;
                    ShowChartAnnouncementToolTipRequestedEventHandler combineHandler =
                        (ShowChartAnnouncementToolTipRequestedEventHandler)Delegate.Combine(preHandler, value);

                    newHandler = Interlocked.CompareExchange(
                        ref _ShowChartAnnouncementToolTipRequestedEvent,
                        combineHandler, preHandler);
                } while (newHandler != preHandler);
            }
            remove
            {
                ShowChartAnnouncementToolTipRequestedEventHandler preHandler;
                ShowChartAnnouncementToolTipRequestedEventHandler newHandler = _ShowChartAnnouncementToolTipRequestedEvent;

                do
                {
                    preHandler = newHandler;
                    ShowChartAnnouncementToolTipRequestedEventHandler combineHandler =
                        (ShowChartAnnouncementToolTipRequestedEventHandler)Delegate.Remove(preHandler, value);

                    newHandler = Interlocked.CompareExchange(
                        ref _ShowChartAnnouncementToolTipRequestedEvent,
                        combineHandler, preHandler);
                } while (newHandler != preHandler);
            }
        }

        #endregion Events

        #region Methods

        #region Union Events Methods

        /// <summary>
        /// These raise-helpers read the backing field, check for null and invoke it, so calling
        /// them with no subscriber does nothing.
        /// </summary>
        public void ShowAnnouncementCompany(String announcementID)
        {
            if (_ShowAnnouncementCompanyRequestedEvent != null)
            {
                _ShowAnnouncementCompanyRequestedEvent(announcementID);
            }
        }

        public void OpenCorporateActions()
        {
            if (_OpenCorporateActionsRequestedEvent != null)
            {
                _OpenCorporateActionsRequestedEvent();
            }
        }

        /// <summary>
        /// Passes this control as sender and leaves openDialog at its default of false.
        /// </summary>
        public void ShowIndicatorBuilder(String formula)
        {
            if (_ShowIndicatorBuilderRequestedEvent != null)
            {
                _ShowIndicatorBuilderRequestedEvent(this, formula);
            }
        }

        public void OpenTradingProperties()
        {
            if (_OpenTradingPropertiesRequestedEvent != null)
            {
                _OpenTradingPropertiesRequestedEvent();
            }
        }

        #endregion Union Events Methods

        #region Cursors

        /// <summary>
        /// Cursor properties are publicly readable but set only inside this class, from
        /// InitializeChartCursors.
        /// </summary>
        public Cursor ZoomRectCursor
        {
            get
            {
                return _ZoomRectCursor;
            }
            private set
            {
                _ZoomRectCursor = value;
            }
        }

        public Cursor MoveChartCursor
        {
            get
            {
                return _MoveChartCursor;
            }
            private set
            {
                _MoveChartCursor = value;
            }
        }

        public Cursor EraserCursor
        {
            get
            {
                return _EraserCursor;
            }
            private set
            {
                _EraserCursor = value;
            }
        }

        public Cursor EraserHoverCursor
        {
            get
            {
                return _EraserHoverCursor;
            }
            private set
            {
                _EraserHoverCursor = value;
            }
        }

        public Cursor ReplayBarsCursor
        {
            get
            {
                return _ReplayBarsCursor;
            }
            private set
            {
                _ReplayBarsCursor = value;
            }
        }

        public Cursor DraggingCursor
        {
            get
            {
                return _DraggingCursor;
            }
            private set
            {
                _DraggingCursor = value;
            }
        }

        public Cursor AllowDropCursor
        {
            get
            {
                return _AllowDropCursor;
            }
            private set
            {
                _AllowDropCursor = value;
            }
        }

        #endregion Cursors

        /// <summary>
        /// Returns Control.MousePosition, which is in screen coordinates, not chart client
        /// coordinates.
        /// </summary>
        public Point CurrentMousePosition
        {
            get
            {
                return Control.MousePosition;
            }
        }

        /// <summary>
        /// Hides the base property so that replacing the menu moves the Opening handler: the old
        /// menu is unhooked first, then the new one is hooked, leaving only the current menu wired
        /// to ChartContextMenuOpened.
        /// </summary>
        public new ContextMenuStrip ContextMenuStrip
        {
            get
            {
                return base.ContextMenuStrip;
            }
            set
            {
                if (base.ContextMenuStrip != null)
                {
                    base.ContextMenuStrip.Opening -= ChartContextMenuOpened;
                }
                base.ContextMenuStrip = value;
                if (base.ContextMenuStrip != null)
                {
                    base.ContextMenuStrip.Opening += ChartContextMenuOpened;
                }
            }
        }

        #region Public Properties

        /// <summary>
        /// Stored flag only; InitializeChart resets it to false.
        /// </summary>
        public bool ShowPriceLine
        {
            get
            {
                return _ShowPriceLine;
            }
            set
            {
                _ShowPriceLine = value;
            }
        }

        public String CompanySymbol
        {
            get
            {
                return _CompanySymbol;
            }
            set
            {
                _CompanySymbol = value;
            }
        }

        public String ChartCompanyName
        {
            get
            {
                return _CompanyName;
            }
            set
            {
                _CompanyName = value;
            }
        }

        public TickerChartLive_Properties.EnumIntervals CompanyInterval
        {
            get
            {
                return _CompanyInterval;
            }
            set
            {
                _CompanyInterval = value;
            }
        }

        /// <summary>
        /// Starts at 1 from both the field initializer and the constructor.
        /// </summary>
        public int CompanyIntervalRepeat
        {
            get
            {
                return _CompanyIntervalRepeat;
            }
            set
            {
                _CompanyIntervalRepeat = value;
            }
        }

        public TickerChartLive_Properties.EnumPeriods CompanyPeriod
        {
            get
            {
                return _CompanyPeriod;
            }
            set
            {
                _CompanyPeriod = value;
            }
        }

        /// <summary>
        /// Both custom period dates default to DateTime.MinValue from new DateTime().
        /// </summary>
        public DateTime CustomPeriodStartDate
        {
            get
            {
                return _CustomPeriodStartDate;
            }
            set
            {
                _CustomPeriodStartDate = value;
            }
        }

        public DateTime CustomPeriodEndDate
        {
            get
            {
                return _CustomPeriodEndDate;
            }
            set
            {
                _CustomPeriodEndDate = value;
            }
        }

        /// <summary>
        /// Set only inside this class, by HandleMouseMove on every mouse move.
        /// </summary>
        public Point ChartContextMenuPosition
        {
            get
            {
                return _ChartContextMenuPosition;
            }
            private set
            {
                _ChartContextMenuPosition = value;
            }
        }

        /// <summary>
        /// Hit-tests the inner chart at ChartContextMenuPosition on each read, so two reads between
        /// mouse moves return hits for the same point.
        /// </summary>
        public TickerChartLib.FormulaHitInfo GetHitInfo
        {
            get
            {
                return ChartWinControl1.Chart.GetHitInfo(ChartContextMenuPosition.X, ChartContextMenuPosition.Y);
            }
        }

        /// <summary>
        /// Drives both the chart drag mode chosen in DragMode and the move cursor chosen by
        /// GetDefaultCursor.
        /// </summary>
        public bool AllowChartDrag
        {
            get
            {
                return _AllowChartDrag;
            }
            set
            {
                _AllowChartDrag = value;
            }
        }

        /// <summary>
        /// Future-space step count read and written by ShrinkChart and ExpandChart; setting it
        /// directly does not reload data.
        /// </summary>
        public float ExtendRatio
        {
            get
            {
                return _ExtendRatio;
            }
            set
            {
                _ExtendRatio = value;
            }
        }

        /// <summary>
        /// Reads as active for any positive snap ratio; setting true writes 3 and false writes 0 to
        /// the drawing object manager.
        /// </summary>
        public bool MagnetActive
        {
            get
            {
                return (TickerChartControl_TechnicalDrawings.ObjectManager.SnapRatio > 0);
            }
            set
            {
                if (value)
                    TickerChartControl_TechnicalDrawings.ObjectManager.SnapRatio = 3;
                else
                    TickerChartControl_TechnicalDrawings.ObjectManager.SnapRatio = 0;
            }
        }

        public bool SyncTechnicalDrawingsAndCrossHair { get; set; }

        /// <summary>
        /// Keeps the stored flag and the inner chart's cross cursor in step; HandleMouseMove also
        /// shows the cross while Control alone is held.
        /// </summary>
        public bool Chart_CrossHair
        {
            get { return _Chart_CrossHair; }
            set
            {
                _Chart_CrossHair = value;
                ChartWinControl1.ShowCrossCursor = value;
            }
        }

        /// <summary>
        /// Reading checks whether a VOLUME indicator is on the chart; writing asks the indicators
        /// helper to add or remove the overlay volume.
        /// </summary>
        public bool ShowOverlayVolume
        {
            get
            {
                return TickerChartControl_Indicators.IsIndicatorExistOnChart("VOLUME");
            }
            set
            {
                TickerChartControl_Indicators.UpdateChartOverlayVolume(value);
            }
        }

        #endregion Public Properties

        #region Private and Internal Methods

        /// <summary>
        /// Returns supported mouse drag mode
        /// </summary>
        /// <returns></returns>
        private ChartDragMode DragMode()
        {
            // AllowChartDrag true gives VariableFormula dragging, otherwise SelectFormulas; the
            // catch and the final return both fall back to SelectFormulas.
            try
            {
                return this.AllowChartDrag ? ChartDragMode.VariableFormula : ChartDragMode.SelectFormulas;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return ChartDragMode.SelectFormulas;
        }



        /// <summary>
        /// Asks the inner chart to repaint; other helpers use this instead of reaching into
        /// ChartWinControl1.
        /// </summary>
        public void ChartNeedRedraw() => ChartWinControl1.NeedRedraw();



        /// <summary>
        /// While designing is on, HandleMouseMove hides the data tooltip and skips all hover and
        /// drag handling.
        /// </summary>
        public bool ChartDesigningMode
        {
            get
            {
                return ChartWinControl1.Designing;
            }
            set
            {
                ChartWinControl1.Designing = value;
            }
        }

        /// <summary>
        /// Returns -1 when no area is selected. Otherwise it converts the current mouse position to
        /// the chart's client space, maps its Y to an axis value and scales it by the axis
        /// MultiplyFactor.
        /// </summary>
        public double GetPriceAtCursor()
        {
            if (ChartWinControl1.Chart.SelectedArea == null) return -1;

            Point curCursorPos = ChartWinControl1.PointToClient(Control.MousePosition);

            return ChartWinControl1.Chart.SelectedArea.AxisY.GetValueFromY(curCursorPos.Y)
                   * ChartWinControl1.Chart.SelectedArea.AxisY.MultiplyFactor;
        }
        #endregion Private and Internal Methods

        #endregion Methods

        /// <summary>
        /// Runs once before the first instance and fills the head-and-shoulders drawing labels with
        /// localized texts, so every chart shares the same labels.
        /// </summary>
        static TickerChartChartControl()
        {
            RalreVel.TickerDrawing.HeadShoulderObject.HeadText =
                Arabinator.ArabizingFormText("HeadText", 231);
            RalreVel.TickerDrawing.HeadShoulderObject.LeftShoulderText =
                Arabinator.ArabizingFormText("LeftShoulderText", 232);
            RalreVel.TickerDrawing.HeadShoulderObject.RightShoulderText =
                Arabinator.ArabizingFormText("RightShoulderText", 233);
        }

        /// <summary>
        /// Round-trips the chart's saved state. Reading refreshes the stored object from the live
        /// chart; writing rebuilds the chart from the given object.
        /// </summary>
        public TickerChartLive_Properties.clsChartPersistor ChartPersistor
        {
            get
            {
                // Clearing the XML field and storing the live drawing objects makes the object
                // list the only drawing source in the returned persistor; the indicators helper
                // then writes areas and formulas into it.
                _ChartPersistor.TechnicalDrawingsXml = string.Empty;
                _ChartPersistor.TechnicalDrawings = TickerChartControl_TechnicalDrawings.TechnicalDrawings;
                TickerChartControl_Indicators.SaveChartToChartPersistor(_ChartPersistor);
                return _ChartPersistor;
            }
            // Replaces the stored persistor and rebuilds every chart area from it before restoring
            // drawings, because drawings attach to the rebuilt areas.
            set
            {
                _ChartPersistor = value;
                TickerChartControl_Indicators.ReBuildChartAreas(_ChartPersistor);
                // Removing before adding keeps exactly one watermark subscription even when the
                // setter runs several times on the same main area.
                ChartWinControl1.Chart.MainArea.CustomDrawChartWaterMark -= MainArea_CustomDrawChartWaterMark;
                ChartWinControl1.Chart.MainArea.CustomDrawChartWaterMark += MainArea_CustomDrawChartWaterMark;
                // Non-empty drawing XML takes precedence; only when it is null or empty are the
                // stored drawing objects used.
                if (!String.IsNullOrEmpty(_ChartPersistor.TechnicalDrawingsXml))
                {
                    TickerChartControl_TechnicalDrawings.TechnicalDrawingsXml = _ChartPersistor.TechnicalDrawingsXml;
                }
                else
                {
                    TickerChartControl_TechnicalDrawings.TechnicalDrawings = _ChartPersistor.TechnicalDrawings;
                }

                // Rebuilt areas are new objects, so each one needs the extended-session pre-render
                // handler hooked again.
                foreach (FormulaArea curArea in ChartWinControl1.Chart.Areas)
                {
                    AttachChartAreaBeforeRenderingHandler(curArea);
                }
            }
        }

        /// <summary>
        /// Copies only areas and control properties from the template, keeping the current
        /// persistor's other state. The main area's ID is saved first and written back after the
        /// rebuild, so the rebuilt main area keeps its old identity.
        /// </summary>
        public void ApplyTemplate(TickerChartLive_Properties.clsChartPersistor templateChartPersistor)
        {
            String selectedAreaIdentifier = ChartWinControl1.Chart.MainArea.AreaID;
            // Clear then AddRange replaces the area list; the template's area objects are added
            // as-is, not cloned here.
            _ChartPersistor.Areas.Clear();
            _ChartPersistor.Areas.AddRange(templateChartPersistor.Areas);
            _ChartPersistor.ChartControlProperties = templateChartPersistor.ChartControlProperties;
            TickerChartControl_Indicators.ReBuildChartAreas(templateChartPersistor);
            ChartWinControl1.Chart.MainArea.AreaID = selectedAreaIdentifier;
        }

        /// <summary>
        /// Reading exposes the persistor's properties object; writing replaces it and reapplies
        /// everything through ReloadChartProperties.
        /// </summary>
        public TickerChartLive_Properties.clsChartControlProperties ChartControlProperties
        {
            get
            {
                return _ChartPersistor.ChartControlProperties;
            }
            set
            {
                // The previous crosshair color is kept so drawing crosses are revalidated only
                // when that color actually changed.
                var previousCrossHairColor = _ChartPersistor.ChartControlProperties.CrossHair_Lines_Color;
                _ChartPersistor.ChartControlProperties = value;
                ReloadChartProperties();
                // Equals handles boxed color comparison; an unchanged crosshair color skips the
                // drawing revalidation.
                if (!Equals(previousCrossHairColor, _ChartPersistor.ChartControlProperties.CrossHair_Lines_Color))
                {
                    TickerChartControl_TechnicalDrawings.ValidateDrawingCross();
                }
                ChartWinControl1.Chart.MainArea.CustomDrawChartWaterMark -= MainArea_CustomDrawChartWaterMark;
                ChartWinControl1.Chart.MainArea.CustomDrawChartWaterMark += MainArea_CustomDrawChartWaterMark;

                foreach (FormulaArea curArea in ChartWinControl1.Chart.Areas)
                {
                    AttachChartAreaBeforeRenderingHandler(curArea);
                }
            }
        }

        /// <summary>
        /// Creates the chart surface and footer by hand. Layout is suspended while children are
        /// configured and resumed at the end without forcing an immediate layout pass.
        /// </summary>
        private void InitDesigner()
        {
            this._IndradayExchange = new TickerChartLib.ExchangeIntraday();
            this.ReplayBarsPanelControl = new ChartControl4.Views.Controls.CustomControls.ReplayBars.ReplayBarsPanelControl();
            this.pnlScroll = new System.Windows.Forms.Panel();
            this.BtnRemoveSpace = new System.Windows.Forms.Button();
            this.BtnAddSpace = new System.Windows.Forms.Button();
            this.SeparatorRemoveSpace = new FenvoVo.CustomControls.CustomHorizentalSeparator();
            this.BtnZoom = new System.Windows.Forms.Button();
            this.BtnZoomReset = new System.Windows.Forms.Button();
            this.BtnZoomOut = new System.Windows.Forms.Button();
            this.BtnZoomIn = new System.Windows.Forms.Button();
            this.SeparatorZoomIn = new FenvoVo.CustomControls.CustomHorizentalSeparator();
            this.ChartHorizontalNaviagtor = new FenvoVo.CustomControls.ChartHorizontalNaviagtor.ChartHorizontalNaviagtorControl();
            this.HScrollBar = new ChartHScrollBar();
            this.ChartWinControl1 = new TickerChartLib.TickerForm.ChartWinControl();
            this.pnlChartMain = new System.Windows.Forms.Panel();
            this.ReplayBarsPanelControl.SuspendLayout();
            this.pnlScroll.SuspendLayout();
            this.pnlChartMain.SuspendLayout();
            // The replay panel background comes from ChartControlProperties, which works here
            // because the constructor created the persistor before this method runs.
            this.SuspendLayout();
            //
            // ReplayBarsPanelControl
            //
            this.ReplayBarsPanelControl.BackColor = ChartControlProperties.X_Axis_Area_Background;
            this.ReplayBarsPanelControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            // Hidden at start, docked at the bottom above the scroll panel, and hides the data
            // tooltip when the mouse moves over it.
            this.ReplayBarsPanelControl.Visible = false;
            this.ReplayBarsPanelControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnReplayBarsAreaMouseMove);
            //
            // pnlScroll
            //
            this.pnlScroll.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.pnlScroll.Dock = System.Windows.Forms.DockStyle.Bottom;
            // The 24-pixel footer at y 436 plus the 436-pixel chart fill the 460-pixel default
            // height.
            this.pnlScroll.Location = new System.Drawing.Point(0, 436);
            this.pnlScroll.Size = new System.Drawing.Size(1261, 24);
            this.pnlScroll.TabIndex = 30;
            this.pnlScroll.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnScrollAreaMouseMove);
            // Resizing the footer recomputes the scroll bar width and repositions every footer
            // button through UpdateFooterControls.
            this.pnlScroll.SizeChanged += new System.EventHandler(this.PnlScroll_SizeChanged);
            this.pnlScroll.Controls.Add(this.BtnRemoveSpace);
            this.pnlScroll.Controls.Add(this.BtnAddSpace);
            this.pnlScroll.Controls.Add(this.SeparatorRemoveSpace);
            this.pnlScroll.Controls.Add(this.BtnZoom);
            this.pnlScroll.Controls.Add(this.BtnZoomReset);
            this.pnlScroll.Controls.Add(this.BtnZoomOut);
            this.pnlScroll.Controls.Add(this.BtnZoomIn);
            this.pnlScroll.Controls.Add(this.SeparatorZoomIn);
            this.pnlScroll.Controls.Add(this.ChartHorizontalNaviagtor);
            this.pnlScroll.Controls.Add(this.HScrollBar);
            //
            // HScrollBar
            //
            this.HScrollBar.Location = new System.Drawing.Point(2, 2);
            this.HScrollBar.Size = new System.Drawing.Size(500, 20);
            //
            // BtnRemoveSpace
            //
            this.BtnRemoveSpace.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.BtnRemoveSpace.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.BtnRemoveSpace.FlatAppearance.BorderSize = 0;
            this.BtnRemoveSpace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // Initial positions are placeholders; UpdateFooterControls chains each button to the
            // right edge of the one before it whenever the footer resizes.
            this.BtnRemoveSpace.Location = new System.Drawing.Point(934, 2);
            this.BtnRemoveSpace.Size = new System.Drawing.Size(24, 20);
            this.BtnRemoveSpace.TabIndex = 7;
            this.BtnRemoveSpace.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.BtnRemoveSpace.UseVisualStyleBackColor = true;
            // Clicking removes one step of future space, clicking the add-space button below adds
            // one.
            this.BtnRemoveSpace.Click += new System.EventHandler(this.ShrinkChart);
            this.BtnRemoveSpace.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtnRemoveSpace_MouseMove);
            this.BtnRemoveSpace.MouseLeave += new System.EventHandler(this.BtnRemoveSpace_MouseLeave);
            //
            // BtnAddSpace
            //
            this.BtnAddSpace.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.BtnAddSpace.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.BtnAddSpace.FlatAppearance.BorderSize = 0;
            this.BtnAddSpace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnAddSpace.Location = new System.Drawing.Point(958, 2);
            this.BtnAddSpace.Size = new System.Drawing.Size(24, 20);
            this.BtnAddSpace.TabIndex = 6;
            this.BtnAddSpace.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.BtnAddSpace.UseVisualStyleBackColor = true;
            this.BtnAddSpace.Click += new System.EventHandler(this.ExpandChart);
            this.BtnAddSpace.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtnAddSpace_MouseMove);
            // Every footer button and the navigator buttons share one MouseLeave handler that
            // hides the text tooltip.
            this.BtnAddSpace.MouseLeave += new System.EventHandler(this.BtnRemoveSpace_MouseLeave);
            //
            // SeparatorRemoveSpace
            //
            this.SeparatorRemoveSpace.Location = new System.Drawing.Point(984, 5);
            this.SeparatorRemoveSpace.Size = new System.Drawing.Size(2, 16);
            this.SeparatorRemoveSpace.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.SeparatorRemoveSpace.BackColor = ObtaRia.Main.CurrentTheme.ScrollBarThumbColorIdle;
            //
            // BtnZoom
            //
            this.BtnZoom.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.BtnZoom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.BtnZoom.FlatAppearance.BorderSize = 0;
            this.BtnZoom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnZoom.Location = new System.Drawing.Point(986, 2);
            this.BtnZoom.Size = new System.Drawing.Size(24, 20);
            this.BtnZoom.TabIndex = 4;
            this.BtnZoom.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.BtnZoom.UseVisualStyleBackColor = true;
            this.BtnZoom.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtnZoom_MouseMove);
            this.BtnZoom.MouseLeave += new System.EventHandler(this.BtnRemoveSpace_MouseLeave);
            //
            // BtnZoomReset
            //
            this.BtnZoomReset.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.BtnZoomReset.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.BtnZoomReset.FlatAppearance.BorderSize = 0;
            this.BtnZoomReset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnZoomReset.Location = new System.Drawing.Point(1034, 2);
            this.BtnZoomReset.Size = new System.Drawing.Size(24, 20);
            this.BtnZoomReset.TabIndex = 3;
            this.BtnZoomReset.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.BtnZoomReset.UseVisualStyleBackColor = true;
            this.BtnZoomReset.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtnZoomReset_MouseMove);
            this.BtnZoomReset.MouseLeave += new System.EventHandler(this.BtnRemoveSpace_MouseLeave);
            //
            // BtnZoomOut
            //
            this.BtnZoomOut.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.BtnZoomOut.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.BtnZoomOut.FlatAppearance.BorderSize = 0;
            this.BtnZoomOut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnZoomOut.Location = new System.Drawing.Point(1058, 2);
            this.BtnZoomOut.Size = new System.Drawing.Size(24, 20);
            this.BtnZoomOut.TabIndex = 2;
            this.BtnZoomOut.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.BtnZoomOut.UseVisualStyleBackColor = true;
            this.BtnZoomOut.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtnZoomOut_MouseMove);
            this.BtnZoomOut.MouseLeave += new System.EventHandler(this.BtnRemoveSpace_MouseLeave);
            //
            // BtnZoomIn
            //
            this.BtnZoomIn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.BtnZoomIn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.BtnZoomIn.FlatAppearance.BorderSize = 0;
            this.BtnZoomIn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnZoomIn.Location = new System.Drawing.Point(1082, 2);
            this.BtnZoomIn.Size = new System.Drawing.Size(24, 20);
            this.BtnZoomIn.TabIndex = 1;
            this.BtnZoomIn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.BtnZoomIn.UseVisualStyleBackColor = true;
            this.BtnZoomIn.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtnZoomIn_MouseMove);
            this.BtnZoomIn.MouseLeave += new System.EventHandler(this.BtnRemoveSpace_MouseLeave);
            //
            // SeparatorZoomIn
            //
            this.SeparatorZoomIn.Location = new System.Drawing.Point(1108, 5);
            this.SeparatorZoomIn.Size = new System.Drawing.Size(2, 16);
            this.SeparatorZoomIn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.SeparatorZoomIn.BackColor = ObtaRia.Main.CurrentTheme.ScrollBarThumbColorIdle;
            // Visible only together with the horizontal navigator;
            // ChartHorizontalNaviagtor_VisibleChanged keeps them in step.
            this.SeparatorZoomIn.Visible = false;
            //
            // ChartHorizontalNaviagtor
            //
            this.ChartHorizontalNaviagtor.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.ChartHorizontalNaviagtor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ChartHorizontalNaviagtor.Location = new System.Drawing.Point(1110, 2);
            this.ChartHorizontalNaviagtor.TabIndex = 1;
            this.ChartHorizontalNaviagtor.Text = "";
            this.ChartHorizontalNaviagtor.Visible = false;
            // Toggling the navigator changes the space the scroll bar may use, so its handler
            // reruns the footer layout.
            this.ChartHorizontalNaviagtor.VisibleChanged += new System.EventHandler(this.ChartHorizontalNaviagtor_VisibleChanged);
            this.ChartHorizontalNaviagtor.btnPreviousCompany.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtnPreviousCompany_MouseMove);
            this.ChartHorizontalNaviagtor.btnNextCompany.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtnNextCompany_MouseMove);
            this.ChartHorizontalNaviagtor.btnPreviousCompany.MouseLeave += new System.EventHandler(this.BtnRemoveSpace_MouseLeave);
            this.ChartHorizontalNaviagtor.btnNextCompany.MouseLeave += new System.EventHandler(this.BtnRemoveSpace_MouseLeave);
            //
            // _IndradayExchange
            //
            this._IndradayExchange.TimePeriods = new TickerChartLib.TimePeriod[0];
            this._IndradayExchange.TimeZone = -5d;
            // 
            // ChartWinControl1
            // 
            this.ChartWinControl1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ChartWinControl1.CausesValidation = false;
            this.ChartWinControl1.Designing = false;
            this.ChartWinControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            // Start and end times begin at tick zero, before any data is bound.
            this.ChartWinControl1.EndTime = new System.DateTime(0);
            this.ChartWinControl1.IntradayInfo = this._IndradayExchange;
            this.ChartWinControl1.FavoriteFormulas = "DATE,TIME,RSI,HIGH,LOW,OPEN,CLOSE,VOLUME,NEW_COLUMN,Mov,MACD,STOCH,ADD,New_Column" +
                ",New_Column,VOL_AVG(x,1),SMA,NEW COLUMN,Aroon,PARABOLIC SAR,Standard Deviation";
            this.ChartWinControl1.Location = new System.Drawing.Point(0, 0);
            this.ChartWinControl1.MaxPrice = 0;
            this.ChartWinControl1.MinPrice = 0;
            // The mouse wheel zooms the chart; InitializeChart sets the same mode again.
            this.ChartWinControl1.MouseWheelMode = TickerChartLib.TickerForm.MouseWheelMode.Zoom;
            this.ChartWinControl1.Name = "ChartWinControl1";
            this.ChartWinControl1.Size = new System.Drawing.Size(1261, 436);
            this.ChartWinControl1.StartTime = new System.DateTime(0);
            this.ChartWinControl1.TabIndex = 21;
            // Mouse and key events of the inner chart feed the hover, tooltip, selection, toolbar,
            // drag and keyboard handlers of this control.
            this.ChartWinControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ChartWinControl1_MouseMove);
            this.ChartWinControl1.MouseLeave += ChartWinControl1_MouseLeave;
            this.ChartWinControl1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ChartWinControl1_MouseUp);
            this.ChartWinControl1.AfterBindData += new System.EventHandler(this.ChartWinControl1_AfterBindData);
            this.ChartWinControl1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ChartWinControl1_MouseDoubleClick);
            this.ChartWinControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ChartWinControl1_MouseDown);
            this.ChartWinControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChartWinControl1_KeyDown);
            this.ChartWinControl1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ChartWinControl1_KeyUp);
            this.ChartWinControl1.MouseMoveOnEmptyDataArea += ChartWinControl1_MouseMoveOnEmptyDataArea;
            //
            // pnlChartMain
            //
            this.pnlChartMain.Controls.Add(this.ChartWinControl1);
            this.pnlChartMain.Controls.Add(this.ReplayBarsPanelControl);
            this.pnlChartMain.Controls.Add(this.pnlScroll);
            this.pnlChartMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlChartMain.Location = new System.Drawing.Point(0, 0);
            this.pnlChartMain.Name = "pnlChartMain";
            this.pnlChartMain.Size = new System.Drawing.Size(1261, 460);
            this.pnlChartMain.TabIndex = 0;

            this.Controls.Add(pnlChartMain);

            // Layout resumes inner panels first, then the control, passing false so no layout pass
            // is forced here.
            this.ReplayBarsPanelControl.ResumeLayout(false);
            this.pnlScroll.ResumeLayout(false);
            this.pnlChartMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Hashes the pass string with MD5 and compares it, ignoring case, with a fixed hex digest;
        /// any exception while hashing yields false.
        /// </summary>
        private static bool CheckPassword(string pass)
        {
            try
            {
                return CryptographyUtils.ComputeMD5(pass).
                    Equals("PASSWORD_MD5_HASH_PLACEHOLDER", StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// For Arabic UI the footer is kept left-to-right, so the left-to-right chain built by
        /// UpdateFooterControls is not mirrored.
        /// </summary>
        private void SetControlsDirection()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    this.pnlScroll.RightToLeft = RightToLeft.No;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #region Initilize Series,Chart ,Toolbar

        /// <summary>
        /// Applies theme images to the footer, sets the inner chart's defaults, adds the default
        /// Volume and LiveRSI areas, and builds the series context menu. Any exception is logged
        /// and leaves the remaining steps undone.
        /// </summary>
        private void InitializeChart()
        {
            try
            {
                pnlScroll.BackColor = ObtaRia.Main.CurrentTheme.Chart_Scrollbar_BackColor;
                BtnZoomIn.Image = ObtaRia.Main.CurrentTheme.Chart_Scrollbar_ZoomInImage;
                BtnZoomOut.Image = ObtaRia.Main.CurrentTheme.Chart_Scrollbar_ZoomOutImage;
                BtnZoomReset.Image = ObtaRia.Main.CurrentTheme.Chart_Scrollbar_ZoomResetImage;
                BtnZoom.Image = ObtaRia.Main.CurrentTheme.Chart_Scrollbar_ZoomImage;
                BtnRemoveSpace.Image = ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_ExtraSpaceLeft;
                BtnAddSpace.Image = ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_ExtraSpaceRight;

                // Texts are blanked so the buttons show only their theme images.
                BtnZoomIn.Text = "";
                BtnZoomOut.Text = "";
                BtnZoomReset.Text = "";
                BtnZoom.Text = "";
                BtnRemoveSpace.Text = "";
                BtnAddSpace.Text = "";

                ChartWinControl1.AutoAdjustYAxis();
                ChartWinControl1.AutoScaleAxisY();
                // Renko rendering, tick data cycle and a right-anchored zoom are the starting
                // chart settings; later property reloads may replace the render type.
                ChartWinControl1.CurrentDataCycle = DataCycle.Tick;
                ChartWinControl1.StockRenderType = StockRenderType.RenkoProvider;
                ChartWinControl1.ShowHorizontalGrid = TickerChartLib.TickerForm.ShowLineMode.None;
                ChartWinControl1.NativeContextMenu = false;
                ChartWinControl1.ShowCursorLabel = true;
                ChartWinControl1.ShowCrossCursor = false;
                ChartWinControl1.ShowTopLine = true;
                ChartWinControl1.ZoomPosition = ZoomCenterPosition.RightVisibleBar;
                // Bars are capped at 50 pixels wide and the time axis is not fixed, so zooming
                // changes bar width within that cap.
                ChartWinControl1.MaxColumnWidth = 50;
                ChartWinControl1.FixedTime = false;
                // Starts with 20 future bars of empty space and 150 bars shown.
                ChartWinControl1.AfterBars = 20;
                ChartWinControl1.StockBars = 150;
                ChartWinControl1.SelectFormulaMouseMode = TickerChartLib.MouseAction.Add;
                // Drag mode follows AllowChartDrag, which is false here, so formula selection is
                // the starting mode.
                ChartWinControl1.ChartDragMode = DragMode();
                ChartWinControl1.MouseWheelMode = TickerChartLib.TickerForm.MouseWheelMode.Zoom;
                ChartWinControl1.MouseZoomMode = TickerChartLib.TickerForm.MouseZoomMode.ZoomCurrent;
                ChartWinControl1.MouseReplayingMode = TickerChartLib.TickerForm.MouseReplayingMode.None;
                ChartWinControl1.Cursor = Cursors.Arrow;
                ChartWinControl1.Chart.ExpandDate = true;
                ChartWinControl1.ResetYAfterXChanged = false;
                

                // Adds Volume and LiveRSI each on a new area; the numeric and boolean arguments
                // are passed straight to the indicators helper.
                TickerChartControl_Indicators.AddIndicatorOnNewArea("Volume", 3, false);
                TickerChartControl_Indicators.AddIndicatorOnNewArea("@LiveRSI", 1, false);

                // Recomputes future empty bars after the default areas exist.
                TickerChartControl_Data.UpdateAfterBars();

                // One series context menu is reused; its events route property changes, properties
                // form, builder and removal back into this control.
                _SeriesContextMenu = new SeriesContextMenu(this);
                _SeriesContextMenu.PropertieValueChanged +=
                    ContextMenu_PropertiesUpdated;
                _SeriesContextMenu.OpenPropertiesRequested +=
                    ContextMenu_OpenProperties;
                _SeriesContextMenu.OpenBuilderRequestedEvent +=
                    ContextMenu_OpenBuilder;
                _SeriesContextMenu.RemoveSeriesRequested +=
                    ContextMenu_RemoveIndicator;

                ChartCompanyName = "";
                CompanySymbol = "";

                // Resets to Daily over three months with no symbol or name, no extra future space
                // and no price line.
                CompanyInterval = TickerChartLive_Properties.EnumIntervals.Daily;
                CompanyPeriod = TickerChartLive_Properties.EnumPeriods.ThreeMonths;

                ExtendRatio = 0f;
                _ShowPriceLine = false;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Builds each custom cursor from a theme bitmap with a hot spot, and the drag and drop
        /// cursors from embedded cursor data read through memory streams.
        /// </summary>
        private void InitializeChartCursors()
        {
            var zoomCursor = new clsCursor();
            // The zoom cursor clicks at its top-left pixel; the move, eraser and replay cursors
            // use their own hot-spot offsets.
            zoomCursor.SetHotSpot(0, 0);
            ZoomRectCursor = zoomCursor.CreateCursor((Bitmap)ObtaRia.Main.CurrentTheme.AutoCompleteTextBox_SearchImage);

            var moveCursor = new clsCursor();
            moveCursor.SetHotSpot(3, 20);
            MoveChartCursor = moveCursor.CreateCursor((Bitmap)ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_MoveChart);

            var eraserCursor = new clsCursor();
            eraserCursor.SetHotSpot(3, 20);
            EraserCursor = eraserCursor.CreateCursor((Bitmap)ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_ErazerDrawings_CursorIdle);

            var eraserHoverCursor = new clsCursor();
            eraserHoverCursor.SetHotSpot(3, 20);
            EraserHoverCursor = eraserHoverCursor.CreateCursor((Bitmap)ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_ErazerDrawings_CursorHover);

            var replayBarsCursor = new clsCursor();
            replayBarsCursor.SetHotSpot(24, 20);
            ReplayBarsCursor = replayBarsCursor.CreateCursor((Bitmap)ObtaRia.Main.CurrentTheme.Chart_ReplayBars_Cursor);

            // The embedded resources are cursor files; Cursor reads them from the stream.
            var draggingCursorStream = new System.IO.MemoryStream(CursorResources.cur00002);
            DraggingCursor = new System.Windows.Forms.Cursor(draggingCursorStream);

            var allowDragCursorStream = new System.IO.MemoryStream(CursorResources.cur00006);
            AllowDropCursor = new System.Windows.Forms.Cursor(allowDragCursorStream);
        }

        #endregion Initilize Series,Chart ,Toolbar

        /// <summary>
        /// Runs the pattern analyzer over bars 0 through the last data bar and calls back when
        /// done. It returns without running when no data provider exists or the Date column is
        /// empty.
        /// </summary>
        public void RunPatternRecognition(MethodInvoker finishCallback)
        {
            if (ChartWinControl1.Chart.DataProvider == null) return;
            int totalDataLength = ChartWinControl1.Chart.DataProvider["Date"].Length;
            if (totalDataLength == 0) return;

            // The last date is mapped back to a chart index and clamped; with 500 bars, an index
            // of 502 becomes 499, and an index of 300 is kept.
            int lastVisibleBarIndex = ChartWinControl1.Chart.DateToIndex(ChartWinControl1.Chart.DataProvider["Date"][totalDataLength - 1]);

            if (lastVisibleBarIndex >= totalDataLength)
                lastVisibleBarIndex = totalDataLength - 1;

            // The analyzer is told which chart it serves before Run, because the shared singleton
            // may have last served another chart.
            Analyzer.SetChart(this);
            Analyzer.Run(this, ChartWinControl1.Chart.DataProvider, 0, lastVisibleBarIndex, finishCallback);
        }

        /// <summary>
        /// Default overload that repaints the chart when analysis finishes.
        /// </summary>
        public void RunPatternRecognition()
        {
            RunPatternRecognition(new MethodInvoker(AnalyizerFinished));
        }

        private void AnalyizerFinished()
        {
            ChartWinControl1.NeedRedraw();
        }

        /// <summary>
        /// Sets the inner chart cursor directly, bypassing the drawing-tool check in
        /// SetCurrentCursor.
        /// </summary>
        public void ResetCursorToDefault()
		{
			ChartWinControl1.Cursor = GetDefaultCursor();
		}

		/// <summary>
		/// The chart cursor changes only when no drawing tool is active, so an active tool keeps
		/// its own cursor. The footer always goes back to the arrow.
		/// </summary>
		private void SetCurrentCursor(Cursor curCursor)
		{
			if (TickerChartControl_TechnicalDrawings.ObjectManager == null || TickerChartControl_TechnicalDrawings.ObjectManager.ObjectType == null)
				ChartWinControl1.Cursor = curCursor;
            pnlScroll.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Picks the resting cursor by priority: replay mode first, showing the replay cursor only
        /// for DragForward, then zoom-rectangle, then chart drag, then eraser, else the arrow.
        /// </summary>
        private Cursor GetDefaultCursor()
        {
            Cursor cursor = Cursors.Arrow;
            if (ChartWinControl1.InReplayingMode)
            {
                if (ChartWinControl1.MouseReplayingMode == MouseReplayingMode.DragForward)
                    cursor = ReplayBarsCursor;
            }
            else if (ChartWinControl1.MouseZoomMode == MouseZoomMode.ZoomRect)
                cursor = ZoomRectCursor;
            else if (AllowChartDrag)
                cursor = MoveChartCursor;
            else if (TickerChartControl_TechnicalDrawings.RemoveOnClick)
                cursor = EraserCursor;

            return cursor;
        }

        /// <summary>
        /// Does nothing while the inner chart is dragging, so the drag cursor is not replaced
        /// mid-drag. Unlisted cursor kinds fall through to the arrow.
        /// </summary>
        public void ApplyCurrentCursor(ChartCursor curChartCursor)
		{
            if (ChartWinControl1.IsDragging)
                return;

            var targetCursor = Cursors.Arrow;
            switch (curChartCursor)
            {
                case  ChartCursor.Default:
                    targetCursor = GetDefaultCursor();
                    break;

                case ChartCursor.Hand:
                    targetCursor = Cursors.Hand;
                    break;

                case  ChartCursor.Drag:
                    targetCursor = DraggingCursor;
                    break;

                case ChartCursor.Drawing:
                    targetCursor = TickerChartControl_TechnicalDrawings.DrawingCursor;
                    break;

                case ChartCursor.SizeNS:
                    targetCursor = Cursors.SizeNS;
                    break;
            }
            this.SetCurrentCursor(targetCursor);
		}

        /// <summary>
        /// Only SVG objects report no tooltip; every other drawing object does.
        /// </summary>
        public bool HasTooltip(BaseObject bo)
        {
            return !(bo is SvgObject);
        }

        public void Copy()
        {
            Clipboard.Copy();
        }

        /// <summary>
        /// Pasting changes the chart, so a new undo state is recorded; copying does not.
        /// </summary>
        public void Paste()
        {
            Clipboard.Paste();
            CreateUndoRedoState();
        }

        /// <summary>
        /// Records the state first and then notifies listeners, so a handler that queries CanUndo
        /// sees the new state.
        /// </summary>
        public void CreateUndoRedoState()
        {
            UndoRedoManager.CreateState();
            if (_CreateUndoRedoStateChanged != null)
                _CreateUndoRedoStateChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Undo and Redo both notify through the same UndoRedoClicked event after the manager
        /// changes state.
        /// </summary>
        public void Undo()
        {
            UndoRedoManager.Undo();
            if (_UndoRedoClickedEvent != null)
                _UndoRedoClickedEvent();
        }

        public void Redo()
        {
            UndoRedoManager.Redo();
            if (_UndoRedoClickedEvent != null)
                _UndoRedoClickedEvent();
        }

        /// <summary>
        /// Both queries are answered by the undo manager.
        /// </summary>
        public bool CanUndo()
        {
            return UndoRedoManager.CanUndo();
        }

        public bool CanRedo()
        {
            return UndoRedoManager.CanRedo();
        }

        /// <summary>
        /// Hooks the pre-render handler to areas added by the indicators helper so they get
        /// extended-session shading too.
        /// </summary>
        private void TickerChartControlIndicators_IndicatorAdded(object sender, FormulaArea indicatorArea)
        {
            AttachChartAreaBeforeRenderingHandler(indicatorArea);
        }

        /// <summary>
        /// The separator follows the navigator, and the footer is relaid out because the scroll bar
        /// width depends on the navigator's visibility.
        /// </summary>
        void ChartHorizontalNaviagtor_VisibleChanged(object sender, EventArgs eventArgs)
        {
            SeparatorZoomIn.Visible = ChartHorizontalNaviagtor.Visible;
            PnlScroll_SizeChanged(null, null);
        }

        /// <summary>
        /// Cancels the chart menu in replay mode, with no data, when the pointer is over the footer
        /// or outside the control, or when it is over area title text.
        /// </summary>
        public void ChartContextMenuOpened(object sender, CancelEventArgs e)
        {
            if (ChartWinControl1.InReplayingMode)
            {
                e.Cancel = true;
                return;
            }
            if (ChartWinControl1.Chart.DataProvider == null)
            {
                e.Cancel = true;
                return;
            }

            // Both tests use the current screen position converted to each control's client space;
            // a null footer skips the footer test.
            if ((pnlScroll != null && pnlScroll.ClientRectangle.Contains(pnlScroll.PointToClient(MousePosition)))
                || !this.ClientRectangle.Contains(this.PointToClient(Control.MousePosition)))
            {
                e.Cancel = true;
                return;
            }

            // Hits on area text or its trailing part get no chart menu; GetHitInfo reports the
            // last mouse-move position.
            if (GetHitInfo.HitType == FormulaHitType.AreaText || GetHitInfo.HitType == FormulaHitType.AreaTextTailing)
            {
                e.Cancel = true;
                return;
            }

        }

        /// <summary>
        /// Writes the menu's edited formula data into the formula at the menu's index in the
        /// selected area, then repaints and records an undo state.
        /// </summary>
        private void ContextMenu_PropertiesUpdated(object sender, EventArgs e)
        {
            String areaId = ChartWinControl1.Chart.SelectedArea.AreaID;
            int formulaIndex = _SeriesContextMenu.FormulaIndex;
            TickerChartChartControl_Indicators.UpdateFormulaDataProperties(ChartWinControl1.Chart.Areas[areaId][formulaIndex], _SeriesContextMenu.FormulaData, false);
            ChartWinControl1.NeedRedraw();
            CreateUndoRedoState();
        }

        /// <summary>
        /// Passes this control, the area, the formula index and the indicator name to the static
        /// helper that restores defaults.
        /// </summary>
        public void RestoreIndicatorToDefaultSettings(FormulaArea area, int formulaIndex, string indicatorName)
        {
            TickerChartChartControl_Indicators.RestoreIndicatorToDefaultSettings(this, area, formulaIndex, indicatorName);
        }

        private void ContextMenu_OpenBuilder(object sender, EventArgs e)
        {
            ShowIndicatorBuilder(_SeriesContextMenu.IndicatorName.TrimStart('@'));
        }

        /// <summary>
        /// Failures while opening the properties form are logged and not rethrown.
        /// </summary>
        private void ContextMenu_OpenProperties(object sender, EventArgs e)
        {
            try
            {
                TickerChartControl_Indicators.ShowPropertiesForm();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Removes the selected series through the indicators helper; errors are logged.
        /// </summary>
        private void ContextMenu_RemoveIndicator(object sender, EventArgs e)
        {
            try
            {
                TickerChartControl_Indicators.RemoveSelectedSeries();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        public void ChartWinControl1_MouseMove(object sender, MouseEventArgs e)
        {
            HandleMouseMove(e);
        }

        /// <summary>
        /// Leaving the chart hides the data tooltip.
        /// </summary>
        private void ChartWinControl1_MouseLeave(object sender, EventArgs e)
        {
            HideChartDateToolTip();
        }

        /// <summary>
        /// Per mouse move: updates the saved position and crosshair, tracks whether a held button
        /// has become a formula drag, and either shows drag cursors or the data tooltip for the
        /// hovered series.
        /// </summary>
        private void HandleMouseMove(MouseEventArgs e)
        {
            try
            {
                // In designing mode the tooltip is hidden and the rest of the handling is skipped.
                if (ChartWinControl1.Designing)
                {
                    HideChartDateToolTip();
                    return;
                }

                FormulaHitInfo hitInfo = GetHitInfo;

                ChartContextMenuPosition = new Point(e.X, e.Y);

                // The crosshair shows when the setting is on or when Control is the only modifier
                // held; Control with Shift does not count.
                bool showCrossCursor = _Chart_CrossHair;
                showCrossCursor = showCrossCursor || ModifierKeys == Keys.Control;
                ChartWinControl1.ShowCrossCursor = showCrossCursor;

                if (hitInfo.Area != null && hitInfo.Area != _CurHoveredFormulaArea)
                {
                    _CurHoveredFormulaArea = hitInfo.Area;
                }

                // Drag tracking only applies when the selected area has a selected formula with
                // data; otherwise the drag flag keeps its last value.
                if (ChartWinControl1.Chart.SelectedArea != null && ChartWinControl1.Chart.SelectedArea.SelectedFormula != null && !object.Equals(ChartWinControl1.Chart.SelectedArea.SelectedData, null))
                {
                    // A press counts toward a drag only while a button is held, the cursor index
                    // is inside the selected data, the chart is not in variable-formula drag mode
                    // and not replaying.
                    if (_IsMouseDownOnFormula && ChartWinControl1.Chart.CursorPos < ChartWinControl1.Chart.SelectedArea.SelectedData.Length && ChartWinControl1.ChartDragMode != ChartDragMode.VariableFormula && ChartWinControl1.InReplayingMode == false)
                    {
                        String curFormulaName = ChartWinControl1.Chart.SelectedArea.SelectedFormula.FormulaName;
                        // Broker orders and order-limit formulas are never dragged; the handler
                        // returns without touching the tooltip.
                        if (curFormulaName.ToUpper() == "LIVEBROKERORDERS")
                            return;
                        if (curFormulaName.ToUpper() == "ORDERSLIMITES")
                            return;
                        // A drag starts past 10 pixels: a press at (100,100) moved to (106,108) is
                        // exactly 10 away and does not drag, while (107,108) is about 10.6 away
                        // and does.
                        _IsDragOnFormula = Common.MathUtils.Distance(e.Location, _MouseDownLocation) > 10;
                    }
                    else _IsDragOnFormula = false;
                }

                // While dragging a formula, chart drag is switched off so the chart does not pan,
                // and the tooltip step is skipped.
                if (_IsDragOnFormula)
                {
                    ChartWinControl1.ChartDragMode = ChartDragMode.None;
                    Rectangle rect = ChartWinControl1.MouseDownInfo.Area.Rect;
                    // The dragging cursor shows while the pointer is vertically inside the area
                    // where the press started; outside it the drop cursor shows.
                    Cursor targetCursor = rect.Y < e.Y && e.Y < rect.Y + rect.Size.Height ? DraggingCursor : AllowDropCursor;
                    SetCurrentCursor(targetCursor);
                    return;
                }
                else
                {
                    // No data under the pointer, or broker-orders data, hides the tooltip.
                    if (Equals(hitInfo.Data, null) || hitInfo.Data.ParentFormula.FullName == Common.FormulaNames.LiveBrokerOrders)
                    {
                        HideChartDateToolTip();
                        return;
                    }
                    if (!Equals(hitInfo.Data, null))
                    {
                        // The tooltip is refilled and shown only when the tooltip singleton
                        // returns a non-empty item list for the hit.
                        var data = ChartCustomToolTip.Instance.GetToolTipData(this, hitInfo);

                        if (data != null && data.Count > 0)
                        {
                            ChartCustomToolTip.Instance.ClearLabels();
                            ChartCustomToolTip.Instance.FillToolTip(data);
                            ToolTipService.Instance.Show(ChartCustomToolTip.Instance, ChartWinControl1, PointToScreen(ChartContextMenuPosition));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Hides only the chart data tooltip, and only when it is visible.
        /// </summary>
        private void HideChartDateToolTip()
        {
			if (ToolTipService.Instance.IsToolTipVisible(ToolTipType.ChartDataToolTip))
			{
				ToolTipService.Instance.Hide(ToolTipType.ChartDataToolTip);
			}
        }

        /// <summary>
        /// Finishes a click: clears press state, notifies drawing listeners, shows the series menu
        /// or runs an area toolbar button, ends zoom-rectangle and formula drags, and records an
        /// undo state for edited drawings.
        /// </summary>
        public void ChartWinControl1_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Cleared first so any later mouse move stops drag detection.
                _IsMouseDownOnFormula = false;
                // A right click deselects the current drawing.
                if (e.Button == MouseButtons.Right)
                {
                    if (TickerChartControl_TechnicalDrawings.ObjectManager.SelectedObject != null)
                        TickerChartControl_TechnicalDrawings.ObjectManager.SelectedObject = null;
                }

                // Unless eraser mode is on, listeners get null while a drawing tool is active,
                // otherwise the selected drawing, which may also be null.
                if (!TickerChartControl_TechnicalDrawings.RemoveOnClick)
                {
                    if (TickerChartControl_TechnicalDrawings.ObjectManager.ObjectType != null)
                    {
                        if (TickerChartControl_TechnicalDrawings.TechnicalDrawingObject_Changed != null)
                            TickerChartControl_TechnicalDrawings.TechnicalDrawingObject_Changed(null);
                    }
                    else
                    {
                        if (TickerChartControl_TechnicalDrawings.TechnicalDrawingObject_Changed != null)
                            TickerChartControl_TechnicalDrawings.TechnicalDrawingObject_Changed(TickerChartControl_TechnicalDrawings.ObjectManager.SelectedObject);
                    }
                }

                // With no drawing selected, an open quick drawing editor is closed; only when that
                // does not apply does a right click go on to the series menu.
                if (TickerChartControl_TechnicalDrawings.ObjectManager.SelectedObject == null && QuickDrawingsPropertiesEditorDialog.IsShown)
                    ChartElementsSyncronizer.Hide(QuickDrawingsPropertiesEditorDialog.GlobalForm);
                else if (e.Button == MouseButtons.Right)
                {
                    #region Right Mouse Button Clicked
                    // Has selected Data
                    if (ChartWinControl1.Chart.SelectedArea != null && ChartWinControl1.Chart.SelectedArea.Selectable && ChartWinControl1.Chart.SelectedArea.SelectedFormula != null && !ChartWinControl1.Chart.MainArea.Formulas[0].CreateName.Equals(ChartWinControl1.Chart.SelectedArea.SelectedFormula.CreateName) && ChartWinControl1.InReplayingMode == false)
                    {
                        // The series menu appears only for a selectable area, a selected formula
                        // that is not the main area's first formula, outside replay mode, and only
                        // when the hit data is selectable; the data's index in the area's formula
                        // array goes to the menu.
                        FormulaHitInfo hitInfo = ChartWinControl1.Chart.GetHitInfo(e.X, e.Y);
                        if (!Equals(hitInfo.Data, null))
                        {
                            String FNameInfo = hitInfo.Formula.Name;
                            FormulaData data = hitInfo.Data;
                            if (data.Selectable)
                            {
                                _SeriesContextMenu.Show(Control.MousePosition, data, hitInfo.Area.FormulaDataArray.IndexOf(data), FNameInfo);
                            }
                        }
                    }
                    #endregion
                }
                // Each area's toolbar reports which button, if any, was clicked; the loop stops at
                // the first area that runs an action.
                bool actionPerformed = false;
                foreach (FormulaArea curArea in ChartWinControl1.Chart.Areas)
                {
                    AreaToolbarDrawer curAreaTBRDr = curArea.AreaToolBarDrawer;
                    int areaIndex = ChartWinControl1.Chart.Areas.IndexOf(curAreaTBRDr.Area);
                    // Left-side Y axes shift the toolbar's coordinate origin; with visible left
                    // axes 50 and 40 wide, the More menu opens 90 pixels left of the click.
                    int yAxisLeftTotalWidth = 0;
                    foreach (FormulaAxisY axisy in curArea.AxisYs)
                    {
                        if (axisy.AxisPos == AxisPos.Left && axisy.Visible)
                            yAxisLeftTotalWidth += axisy.Width;
                    }

                    // Options selects the area and its first formula and opens series properties;
                    // Close selects and removes the area; Maximize and Restore both toggle through
                    // ResizeAreaClicked.
                    switch (curAreaTBRDr.GetClickedButton())
                    {
                        case ToolbarDrawerItemType.Options:
                            ChartWinControl1.Chart.SelectedArea = curArea;
                            ChartWinControl1.Chart.SelectedArea.SelectedFormulaIndex = 0;
                            ServerLogger.Instance.LogAction(ServerLogMessageType.chart_mini_toollbar_settings);
                            TickerChartControl_Indicators.ShowSeriesProperties();
                            actionPerformed = true;
                            break;
                        case ToolbarDrawerItemType.Close:
                            ChartWinControl1.Chart.SelectedArea = curArea;
                            ServerLogger.Instance.LogAction(ServerLogMessageType.chart_mini_toollbar_close);
                            TickerChartControl_Indicators.RemoveSelectedArea();
                            actionPerformed = true;
                            break;
                        case ToolbarDrawerItemType.MaximizeArea:
                            ServerLogger.Instance.LogAction(ServerLogMessageType.chart_mini_toollbar_expand);
                            ResizeAreaClicked(curAreaTBRDr.Area);
                            actionPerformed = true;
                            break;
                        case ToolbarDrawerItemType.RestoreArea:
                            ServerLogger.Instance.LogAction(ServerLogMessageType.chart_mini_toollbar_collapse);
                            ResizeAreaClicked(curAreaTBRDr.Area);
                            actionPerformed = true;
                            break;
                        case ToolbarDrawerItemType.MoveUp:
                            ServerLogger.Instance.LogAction(ServerLogMessageType.chart_mini_toolbar_move_area_up);
                            // Up and down move the area one slot; the toolbar states set elsewhere
                            // disable these at the first and last slots and while maximized.
                            TickerChartControl_Indicators.MoveArea(curAreaTBRDr.Area, areaIndex - 1);
                            actionPerformed = true;
                            break;
                        case ToolbarDrawerItemType.MoveDown:
                            ServerLogger.Instance.LogAction(ServerLogMessageType.chart_mini_toolbar_move_area_down);
                            TickerChartControl_Indicators.MoveArea(curAreaTBRDr.Area, areaIndex + 1);
                            actionPerformed = true;
                            break;
                        case ToolbarDrawerItemType.More:
                            ServerLogger.Instance.LogAction(ServerLogMessageType.chart_mini_toolbar_more_options);
                            _MoreOptionsIconClicked(this, new MoreOptionsContextMenuArgs(new Point(e.X - yAxisLeftTotalWidth, e.Y), curArea));
                            actionPerformed = true;
                            break;
                    }

                    // Stops after the first handled button, because the action may have changed
                    // the area list being iterated.
                    if (actionPerformed)
                        break;
                }
                // Area order, count or maximized state may have changed, so move and close
                // availability is recomputed for every area.
                if (actionPerformed)
                {
                    UpdateAreasToolBarDrawerItems();
                }
                // Restores the normal drag mode, undoing the None set while a formula drag was in
                // progress.
                ChartWinControl1.ChartDragMode = DragMode();
                // A zoom rectangle lasts one drag: the current start time is saved for the zoom
                // helper, the mode returns to ZoomCurrent and the resting cursor is reapplied.
                if (ChartWinControl1.MouseZoomMode == MouseZoomMode.ZoomRect)
                {
                    TickerChartControl_Zoom.previousStartZoom = ChartWinControl1.StartTime;
                    ChartWinControl1.MouseZoomMode = MouseZoomMode.ZoomCurrent;
                    ApplyCurrentCursor(ChartCursor.Default);
                }

                // A completed formula drag is applied by the indicators helper and the flag is
                // reset for the next press.
                if (_IsDragOnFormula)
                {
                    _IsDragOnFormula = false;
                    TickerChartControl_Indicators.MoveFormula();
                }

                // A selected drawing with no active drawing tool means a drawing may have been
                // moved or edited, so an undo state is recorded.
                if (TickerChartControl_TechnicalDrawings.ObjectManager.SelectedObject != null && TickerChartControl_TechnicalDrawings.ObjectManager.ObjectType == null)
                {
                    CreateUndoRedoState();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Moving over the replay panel or the footer hides the chart data tooltip.
        /// </summary>
        private void OnReplayBarsAreaMouseMove(object sender, MouseEventArgs e)
        {
            HideChartDateToolTip();
        }

        /// <summary>
        /// Recomputes close and move availability for every area and clears hover focus; for three
        /// areas, the first cannot move up, the last cannot move down, and a maximized area cannot
        /// move at all.
        /// </summary>
        private void UpdateAreasToolBarDrawerItems()
        {
            foreach (FormulaArea curArea in ChartWinControl1.Chart.Areas)
            {
                var curAreaTBRDr = curArea.AreaToolBarDrawer;
                curAreaTBRDr.IsCloseDisabled = curArea.IsMain;
                var areaIndex = ChartWinControl1.Chart.Areas.IndexOf(curArea);
                curAreaTBRDr.IsAllowedToMoveUp = areaIndex != 0 && !curAreaTBRDr.IsMaximized;
                curAreaTBRDr.IsAllowedToMoveDown = areaIndex + 1 < ChartWinControl1.Chart.Areas.Count && !curAreaTBRDr.IsMaximized;
                curAreaTBRDr.ResetItemsFocusedState();
            }
        }

        private void OnScrollAreaMouseMove(object sender, MouseEventArgs e)
        {
            HideChartDateToolTip();
        }

        /// <summary>
        /// Double-clicking empty space with no drawing under the pointer and none selected resets
        /// zoom; otherwise it opens the properties form unless replaying.
        /// </summary>
        public void ChartWinControl1_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                FormulaHitInfo hitInfo = ChartWinControl1.Chart.GetHitInfo(e.X, e.Y);
                #region
                // Only when no series data is hit are drawings checked, using the drawing
                // manager's hit test at the click point.
                if (Equals(hitInfo.Data, null))
                {
                    Boolean showSVGProperties;
                    BaseObject curObject = TickerChartControl_TechnicalDrawings.ObjectManager.GetObjectAt(e.X, e.Y, out showSVGProperties);
                    if (curObject == null && TickerChartControl_TechnicalDrawings.ObjectManager.SelectedObject == null)
                    {
                        TickerChartControl_Zoom.Chart_ZoomReset();
                        return;
                    }
                }

                // Double-clicks on trailing area text or on a common constant do nothing.
                if ((hitInfo.HitType == FormulaHitType.AreaTextTailing || hitInfo.HitType == FormulaHitType.CommonConstant))
                    return;

                // Passes true when the hit is the area title or background, false for series hits.
                if (!ChartWinControl1.IsCurrentlyReplayingBars)
                {
                    TickerChartControl_Indicators.ShowPropertiesForm(hitInfo.HitType == FormulaHitType.AreaTitle ||
                                               hitInfo.HitType == FormulaHitType.AreaBack);
                }

                #endregion
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Marks a held button and its position for drag detection, closes the quick drawing
        /// editor, and forwards right-button presses to RightMouseButtonClicked.
        /// </summary>
        public void ChartWinControl1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                _IsMouseDownOnFormula = true;

                _MouseDownLocation = e.Location;

                if (QuickDrawingsPropertiesEditorDialog.IsShown)
                    ChartElementsSyncronizer.Hide(QuickDrawingsPropertiesEditorDialog.GlobalForm);
                FormulaHitInfo hitInfo = ChartWinControl1.Chart.GetHitInfo(e.X, e.Y);

                if (e.Button == MouseButtons.Right && _RightMouseButtonClicked != null)
                {
                    _RightMouseButtonClicked(this, e);
                }

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Keyboard shortcuts on the inner chart; exceptions are logged.
        /// </summary>
        public void ChartWinControl1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    // Control+C and Control+V both clear the system clipboard; the chart's own
                    // copy and paste run through Copy and Paste.
                    case Keys.C:
                        if (e.Control)
                        {
                            System.Windows.Forms.Clipboard.Clear();
                        }
                        break;
                    case Keys.V:
                        if (e.Control)
                        {
                            System.Windows.Forms.Clipboard.Clear();
                        }
                        break;
                    // Escape cancels the drawing in progress, except in replay mode, where it
                    // returns without acting.
                    case Keys.Escape:
                        if (ChartWinControl1.InReplayingMode)
                            return;
                        TickerChartControl_TechnicalDrawings.CancelCurrentDrawingOperation();
                        break;
                    // Alt with the arrow keys moves to the next or previous company only while the
                    // navigator is visible.
                    case Keys.Right:
                        if (e.Alt && ChartHorizontalNaviagtor.Visible)
                        {
                            ChartHorizontalNaviagtor.FireSelectNextCompany();
                        }

                        break;
                    case Keys.Left:
                        if (e.Alt && ChartHorizontalNaviagtor.Visible)
                        {
                            ChartHorizontalNaviagtor.FireSelectPreviousCompany();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

        }

        /// <summary>
        /// Delete removes the selected series on key release and records an undo state.
        /// </summary>
        public void ChartWinControl1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    TickerChartControl_Indicators.RemoveSelectedSeries();
                    CreateUndoRedoState();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Updates toolbar availability and hover focus while the pointer is over empty chart
        /// space, then picks the cursor: hand over a toolbar button, arrow over the rest of a
        /// toolbar, else the resting cursor.
        /// </summary>
        public void ChartWinControl1_MouseMoveOnEmptyDataArea(Point mouseLocation)
        {
            Cursor targetCursor = GetDefaultCursor();

            foreach (FormulaArea curArea in ChartWinControl1.Chart.Areas)
            {
                var curAreaTBRDr = curArea.AreaToolBarDrawer;
                curAreaTBRDr.IsCloseDisabled = curArea.IsMain;
                var areaIndex = ChartWinControl1.Chart.Areas.IndexOf(curArea);
                curAreaTBRDr.IsAllowedToMoveUp = areaIndex != 0 && !curAreaTBRDr.IsMaximized;
                curAreaTBRDr.IsAllowedToMoveDown = areaIndex + 1 < ChartWinControl1.Chart.Areas.Count && !curAreaTBRDr.IsMaximized;
                int yAxisLeftTotalWidth = 0;
                foreach (FormulaAxisY axisy in curArea.AxisYs)
                {
                    if (axisy.AxisPos == AxisPos.Left && axisy.Visible)
                        yAxisLeftTotalWidth += axisy.Width;
                }
                // Focus is tested in toolbar coordinates, shifting X left by the total width of
                // visible left Y axes; replay state is passed so the toolbar can judge its
                // buttons.
                bool mouseOnToolBarbItem = curAreaTBRDr.SetFocusedAtLocation(new Point(mouseLocation.X - yAxisLeftTotalWidth, mouseLocation.Y), ChartWinControl1.InReplayingMode, ChartWinControl1.IsCurrentlyReplayingBars);
                if (mouseOnToolBarbItem)
                {
                    ChartWinControl1.NeedRedraw(curAreaTBRDr.AreaRect);
                }
                // The first toolbar containing the pointer decides the cursor and ends the loop;
                // only a focused toolbar's rectangle is repainted.
                if (curAreaTBRDr.ContainsPoint(mouseLocation))
                {
                    targetCursor = mouseOnToolBarbItem ? Cursors.Hand : Cursors.Arrow;
                    break;
                }
            }
            SetCurrentCursor(targetCursor);
        }

        /// <summary>
        /// After data binding, automatic multiplying of stock Y axes is removed on every area, then
        /// the AD line, comparison and fill-region data are bound, in that order.
        /// </summary>
        public void ChartWinControl1_AfterBindData(object sender, EventArgs e)
        {
            try
            {
                foreach (FormulaArea chartArea in ChartWinControl1.Chart.Areas)
                    chartArea.RemoveAutoMultiplyForStockYAxis();
                TickerChartControl_Data.BindADLineData();
                TickerChartControl_Data.BindComparision();
                TickerChartControl_Indicators.BindFillRGN();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Draws a framed icon and text into a bitmap and blends it centered in the main area at
        /// 0.9 opacity, when the logo flag is on.
        /// </summary>
        private void MainArea_CustomDrawChartWaterMark(Graphics g, Rectangle bounds)
        {
            if (!ShowTickerChartLogo)
                return;

            const string TEXT = "TickerChart";
            const int IMAGE_SPACE = 5;
            Font font = new Font("Arial Bold", 18);
            SizeF textSize = TextUtils.MeasureString(g, TEXT, font);
            int frameWidth = 2;
            // Width is icon width, two frame widths, the 5-pixel gap and the rounded-up text
            // width; a 16-pixel icon and 120.3-pixel text give 16 + 4 + 5 + 121 = 146.
            int width = _WaterMarkIcon.Width + frameWidth * 2 + IMAGE_SPACE + (int)Math.Ceiling(textSize.Width);
            Rectangle rect = new Rectangle(0, 0, width, (int)Math.Ceiling(textSize.Height));

            // Color is the negative of the chart background, so it contrasts with dark and light
            // themes.
            Color waterColor = DrawingUtils.GetNegativeColor(ChartWinControl1.BackColor);

            using (Bitmap bitmap = new Bitmap(rect.Width, rect.Height))
            {
                using (Graphics gr = Graphics.FromImage(bitmap))
                {
                    // The frame sits 8 pixels down and the icon is drawn one pixel inside it; text
                    // starts 5 pixels right of the frame.
                    Rectangle frameRect = new Rectangle(1, 8, _WaterMarkIcon.Width + frameWidth, _WaterMarkIcon.Height + frameWidth);
                    Rectangle textRect = new Rectangle(frameRect.Right + IMAGE_SPACE, 0, (int)Math.Ceiling(textSize.Width), (int)Math.Ceiling(textSize.Height));

                    gr.DrawImage(_WaterMarkIcon, new Rectangle(frameRect.X + 1, frameRect.Y + 1, _WaterMarkIcon.Width + 1, _WaterMarkIcon.Height + 1));
                    using (Pen pen = new Pen(waterColor, frameWidth))
                    {
                        gr.DrawRectangle(pen, frameRect);
                    }
                    using (SolidBrush brush = new SolidBrush(waterColor))
                    {
                        gr.DrawString(TEXT, font, brush, textRect);
                    }
                }

                // Centering excludes a visible Y axis: with bounds 800 wide, a 60-pixel axis and a
                // 146-pixel mark, x is (800 - 60 - 146) / 2 = 297.
                int yAxisWidth = ChartWinControl1.Chart.MainArea.AxisY.Visible ? ChartWinControl1.Chart.MainArea.AxisY.Width : 0;
                int x = (bounds.Width - yAxisWidth - rect.Width) / 2;
                int y = (bounds.Height - rect.Height) / 2;
                DrawingUtils.drawAlphaImage(g, bitmap, new Rectangle(x, y, rect.Width, rect.Height), 0.9f);
            }
        }

        /// <summary>
        /// Toggles an area between maximized and normal. With fewer than two areas nothing happens;
        /// with more than one visible area the given area is maximized, otherwise all are restored.
        /// </summary>
        public void ResizeAreaClicked(FormulaArea area)
        {
            try
            {
                if (ChartWinControl1.Chart.Areas.Count < 2)
                    return;
                if (!object.Equals(area, null))
                {
                    int visibleCount = 0;
                    foreach (FormulaArea curArea in ChartWinControl1.Chart.Areas)
                    {
                        if (curArea.Visible)
                            visibleCount++;
                    }
                    // More than one visible area means nothing is maximized yet; exactly one
                    // visible means this click restores all.
                    if (visibleCount > 1)
                    {
                        AnimatedMaximize(area);
                        area.AreaToolBarDrawer.IsMaximized = true;
                    }
                    else
                    {
                        AnimatedMinimize();
                        area.AreaToolBarDrawer.IsMaximized = false;
                    }
                }
                ChartWinControl1.NeedRedraw();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Makes every area visible and clears each maximized flag.
        /// </summary>
        public void AnimatedMinimize()
        {
            try
            {
                foreach (FormulaArea curArea in ChartWinControl1.Chart.Areas)
                {
                    curArea.Visible = true;
                    curArea.AreaToolBarDrawer.IsMaximized = false;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Hides every area and then shows only the given one; a null area leaves visibility
        /// unchanged.
        /// </summary>
        private void AnimatedMaximize(FormulaArea area)
        {
            try
            {
                if (object.Equals(area, null))
                {
                    return;
                }
                foreach (FormulaArea curArea in ChartWinControl1.Chart.Areas)
                    curArea.Visible = false;
                area.Visible = true;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Removes one step of future space and reloads future data; at 0 it returns without
        /// reloading, and a fractional value such as 0.5 drops to -0.5 and is clamped to 0.
        /// </summary>
        public void ShrinkChart(object sender, EventArgs e)
        {
            try
            {
                if (ExtendRatio == 0.0f)
                    return;

                ExtendRatio--;
                if (ExtendRatio < 0)
                    ExtendRatio = 0;

                TickerChartControl_Data.LoadFutureData(true);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Adds one step up to a cap of 5; at exactly 5 it returns without reloading, and 4.5 rises
        /// to 5.5 and is clamped to 5.
        /// </summary>
        public void ExpandChart(object sender, EventArgs e)
        {
            try
            {
                if (ExtendRatio == 5f)
                    return;

                ExtendRatio++;
                if (ExtendRatio > 5f)
                    ExtendRatio = 5f;

                TickerChartControl_Data.LoadFutureData(true);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Loads the template into this chart, rebinds data and reapplies colors; a failure at any
        /// step is logged and skips the later steps.
        /// </summary>
        public void OpenChartTemplate(String templatePath)
        {
            try
            {
                _ChartTemplate.LoadTemplate(templatePath, this);
                ChartWinControl1.BindData();
                ApplyChartColors();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Saves the current chart as a template; failures are logged.
        /// </summary>
        public void SaveChartTemplate(String templatePath)
        {
            try
            {
                _ChartTemplate.SaveTemplate(templatePath, this);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Logs the menu action even when no handler is attached, then forwards the drawing to the
        /// trend-alert handler.
        /// </summary>
        public void ShowAddEditTrendAlert(BaseObject baseObject)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.live_chart_menu_add_edit_trend_alert);
            if (ShowAddEditTrendAlertRequested != null)
            {
                ShowAddEditTrendAlertRequested(baseObject);
            }
        }

        /// <summary>
        /// These forwarders invoke the matching public delegate field only when it is assigned.
        /// </summary>
        public void ShowAddEditSmartOrder(TickerChartLive_Properties.clsAlertInfo alertInfo)
        {
            if (ShowAddEditSmartOrderRequested != null)
            {
                ShowAddEditSmartOrderRequested(alertInfo);
            }
        }

        public void TechnicalDrawingSmartOrder(TickerChartLive_Properties.clsAlertInfo alertInfo, TechnicalDrawingSmartOrderEventArgs eventArgs)
        {
            if (TechnicalDrawingSmartOrderRequested != null)
            {
                TechnicalDrawingSmartOrderRequested(alertInfo, eventArgs);
            }
        }

        /// <summary>
        /// Raises the announcement tooltip event for the given annotation when subscribed.
        /// </summary>
        public void FireShowChartAnnouncementToolTip(AnnotationOnChart annotationOnChart)
        {
            if (_ShowChartAnnouncementToolTipRequestedEvent != null)
            {
                _ShowChartAnnouncementToolTipRequestedEvent(annotationOnChart);
            }
        }

        /// <summary>
        /// Forwards an edited drawing to the properties-updated handler when assigned.
        /// </summary>
        public void TechnicalDrawingPropertiesUpdated(BaseObject updatedObject)
        {
            if (TechnicalDrawingsPropertiesUpdatedRequested != null)
            {
                TechnicalDrawingsPropertiesUpdatedRequested(updatedObject);
            }
        }

        #region Events

        /// <summary>
        /// Gives the scroll bar the footer width minus the space for the buttons, 286 pixels with
        /// the navigator and 149 without; a 1261-pixel footer gives 975 or 1112.
        /// </summary>
        private void PnlScroll_SizeChanged(object sender, EventArgs e)
        {
            int subtraction = ChartHorizontalNaviagtor.Visible ? 286 : 149;
            this.HScrollBar.Size = new Size(this.pnlScroll.Size.Width - subtraction, this.HScrollBar.Height);
            UpdateFooterControls();
        }

        /// <summary>
        /// Chains each footer control to the previous one's right edge. With the scroll bar at x 2
        /// and 1112 wide, the remove-space button starts at 1114, add-space at 1138, the separator
        /// at 1162 and zoom at 1164.
        /// </summary>
        private void UpdateFooterControls()
        {
            this.BtnRemoveSpace.Left = this.HScrollBar.Right;
            this.BtnAddSpace.Left = this.BtnRemoveSpace.Right;
            this.SeparatorRemoveSpace.Left = this.BtnAddSpace.Right;
            this.BtnZoom.Left = this.SeparatorRemoveSpace.Right;
            this.BtnZoomReset.Left = this.BtnZoom.Right;
            this.BtnZoomOut.Left = this.BtnZoomReset.Right;
            this.BtnZoomIn.Left = this.BtnZoomOut.Right;
            this.SeparatorZoomIn.Left = this.BtnZoomIn.Right;
            this.ChartHorizontalNaviagtor.Left = this.SeparatorZoomIn.Right;

        }
        #endregion

        #region AfterDraw, before After

        /// <summary>
        /// Unhooking before hooking leaves exactly one subscription per area, however often areas
        /// are revisited.
        /// </summary>
        private void AttachChartAreaBeforeRenderingHandler(FormulaArea curChartArea)
        {
            curChartArea.ChartAreaBeforeRenderingRequested -= ChartAreaBeforeRenderingRequested;
            curChartArea.ChartAreaBeforeRenderingRequested += ChartAreaBeforeRenderingRequested;
        }

        /// <summary>
        /// Shades extended sessions only when the chart has an extended session, the interval is
        /// Intraday and both regular and extended sessions are shown.
        /// </summary>
        public void ChartAreaBeforeRenderingRequested(Graphics g, FormulaArea curArea)
        {
            if (!ChartWinControl1.HasExtendedTradingSession)
                return;

            if (CompanyInterval == TickerChartLive_Properties.EnumIntervals.Intraday && ChartWinControl1.TradingSessionType == MarketTradingSessionType.RegularAndExtendedTradingSessions)
            {
                DrawChartExtendedSessionRegions(g, curArea);
            }
        }

        /// <summary>
        /// Splits the visible bars into runs of the same session type and fills each non-regular
        /// run with the pre or post color. Edges fall midway between the neighbouring bars where
        /// the type changes.
        /// </summary>
        private void DrawChartExtendedSessionRegions(Graphics g, FormulaArea curArea)
        {
            var mainSeriesData = curArea.Packages[0][0];
            // The Date column is padded with NaN values to match the formula's null count, then
            // given the main series' axis and canvas, so its points line up with the drawn bars.
            int formulaMaxNulls = Statics.GetFormulaNullValuesCount(curArea.DataProvider["Date"]);
            var filledDateFormData = Statics.FillFormulaWithNans(curArea.DataProvider["Date"], formulaMaxNulls);
            filledDateFormData.AxisY = mainSeriesData.AxisY;
            filledDateFormData.AxisYIndex = mainSeriesData.AxisYIndex;
            filledDateFormData.Canvas = curArea.Canvas;
            var inViewData = filledDateFormData.GetInViewData();
            var points = filledDateFormData.GetPoints(mainSeriesData.RenderType == FormulaRenderType.Point || mainSeriesData.RenderType == FormulaRenderType.Histogram);

            // With no visible dates there is nothing to shade.
            if (inViewData.Length == 0)
                return;

            // Rectangles start at the area top, and the height is the area bottom measured from
            // the parent's top.
            float yTop = curArea.Rect.Bottom - curArea.Parent.Rect.Top;
            float yBottom = curArea.Rect.Top;

            var regions = new List<TimeSessionRegion>();
            TimeSessionRegion curRegion = null;
            // A new region opens at the first point and at each change of session type; the
            // previous region's X1 and the new region's X2 are set to the midpoint between the two
            // points.
            for (int i = 0; i < points.Length; i++)
            {
                var point = points[i];
                DateTime curDate = ConversionUtils.ParseOADate(inViewData[i]);
                var regionType = GetDateApproriateRegion(curDate);
                if (curRegion == null || curRegion.Type != regionType)
                {
                    if (curRegion != null && curRegion.Type != regionType)
                        regions[regions.Count - 1].X1 = point.X + (points[i - 1].X - point.X) / 2;
                    var region = new TimeSessionRegion();
                    region.Type = regionType;
                    // The first region reaches the parent's full width; the last region's X1 is
                    // never assigned and stays 0.
                    region.X2 = i == 0 ? curArea.Parent.Rect.Width : point.X + (points[i - 1].X - point.X) / 2;
                    regions.Add(region);
                    curRegion = region;
                }
            }

            // Regular-session regions are skipped; Math.Abs makes the width correct whichever of
            // X1 or X2 is larger.
            foreach (TimeSessionRegion region in regions)
            {
                if (region.Type != ExtendedSessionRegionType.RegularSession)
                {
                    var rect = new RectangleF(region.X1,
                        yBottom,
                        Math.Abs(region.X2 - region.X1),
                        yTop);

                    using (var brush = new SolidBrush(region.Type == ExtendedSessionRegionType.PreRegularSessionBreak ? ChartWinControl1.ExtendedSessionPreRegionBackColor : ChartWinControl1.ExtendedSessionPostRegionBackColor))
                    {
                        g.FillRectangle(brush, rect);
                    }
                }
            }
        }

        /// <summary>
        /// Determines SessionRegionType for curDate based on MarketsInfo
        /// </summary>
        /// <param name="curDate"></param>
        /// <returns></returns>
        private ExtendedSessionRegionType GetDateApproriateRegion(DateTime curDate)
        {
            // Session times come from the market matched to the symbol's market abbreviation; only
            // the time of day is compared.
            var marketInfo = TickerChartControl_Data.DataSourceManager.MarketsInfo.GetMarketInfoByAbrv(StringSearchUtil.GetMarketAbrvFromSymbol(CompanySymbol));

            // With a session from 09:30 to 16:00, a 09:30 bar is pre-session, a 16:00 bar is
            // regular, and a 16:01 bar is post-session.
            if (curDate.TimeOfDay <= marketInfo.TradingSessions.RegularSessionStartTime.TimeOfDay)
            {
                return ExtendedSessionRegionType.PreRegularSessionBreak;
            }
            else if (curDate.TimeOfDay > marketInfo.TradingSessions.RegularSessionEndTime.TimeOfDay)
            {
                return ExtendedSessionRegionType.PostRegularSessionBreak;
            }
            else
            {
                return ExtendedSessionRegionType.RegularSession;
            }
        }

        #endregion AfterDraw, before After

        #region UpdateCurveFittingCurrentValue Related
        /// <summary>
        /// Forwards to the indicators helper, which supplies the Y axis index for the formula in
        /// the new area.
        /// </summary>
        public void UpdateFormulaYAxisScaleRequested(string curFormulaName, FormulaArea newFormulaArea, int selectedFormulaIndex, out int formulaAxisYIndex)
        {
            // Zero is set first, then the helper's out value overwrites it.
            formulaAxisYIndex = 0;
            TickerChartControl_Indicators.UpdateCurrentFormulaYAxisScale(curFormulaName, newFormulaArea, selectedFormulaIndex, out formulaAxisYIndex);
        }
        #endregion UpdateCurveFittingCurrentValue Related

        #region ToolTips

        /// <summary>
        /// Each footer button shows a localized tooltip centered above its own bounds within the
        /// footer panel.
        /// </summary>
        private void BtnRemoveSpace_MouseMove(object sender, MouseEventArgs e)
        {
            ShowToolTip(Arabinator.ArabizingFormText("Chart_ChartAreaOptions_DecreaseSpace_ButtonToolTip", 7), this.BtnRemoveSpace.Bounds, pnlScroll);
        }

        private void BtnAddSpace_MouseMove(object sender, MouseEventArgs e)
        {
            ShowToolTip(Arabinator.ArabizingFormText("Chart_ChartAreaOptions_IncreaseSpace_ButtonToolTip", 8), this.BtnAddSpace.Bounds, pnlScroll);
        }

        private void BtnZoomIn_MouseMove(object sender, MouseEventArgs e)
        {
            ShowToolTip(Arabinator.ArabizingFormText("Chart_ChartAreaOptions_ZoomIn_ButtonToolTip", 2), this.BtnZoomIn.Bounds, pnlScroll);
        }

        private void BtnZoomOut_MouseMove(object sender, MouseEventArgs e)
        {
            ShowToolTip(Arabinator.ArabizingFormText("Chart_ChartAreaOptions_ZoomOut_ButtonToolTip", 3), this.BtnZoomOut.Bounds, pnlScroll);
        }

        private void BtnZoomReset_MouseMove(object sender, MouseEventArgs e)
        {
            ShowToolTip(Arabinator.ArabizingFormText("Chart_ChartAreaOptions_ZoomReset_ButtonToolTip", 4), this.BtnZoomReset.Bounds, pnlScroll);
        }

        private void BtnZoom_MouseMove(object sender, MouseEventArgs e)
        {
            ShowToolTip(Arabinator.ArabizingFormText("Chart_ChartAreaOptions_Zoom_ButtonToolTip", 5), this.BtnZoom.Bounds, pnlScroll);
        }

        private void BtnNextCompany_MouseMove(object sender, MouseEventArgs e)
        {
            // The localized text index differs when running on Mac; the tooltip is placed relative
            // to the navigator, not the footer.
            String text = Arabinator.ArabizingFormText("Chart_ChartAreaOptions_NextCompany_ButtonToolTip", GlobalFlags.IsMac ? 9 : 0);
            ShowToolTip(text, ChartHorizontalNaviagtor.btnNextCompany.Bounds, ChartHorizontalNaviagtor);
        }

        private void BtnPreviousCompany_MouseMove(object sender, MouseEventArgs e)
        {
            String text = Arabinator.ArabizingFormText("Chart_ChartAreaOptions_PreviousCompany_ButtonToolTip", GlobalFlags.IsMac ? 10 : 1);
            ShowToolTip(text, ChartHorizontalNaviagtor.btnPreviousCompany.Bounds, ChartHorizontalNaviagtor);
        }

        private void BtnRemoveSpace_MouseLeave(object sender, EventArgs e)
        {
            HideTextToolTip();
        }

        /// <summary>
        /// Centers the tooltip horizontally on the bounds and places it 5 pixels above; for bounds
        /// at left 1082, 24 wide, top 2 and an 80 by 20 tooltip, the point is (1054, -23) in parent
        /// coordinates before conversion to screen.
        /// </summary>
        private void ShowToolTip(String toolTipText, Rectangle bounds, Control parent)
        {
            CustomTextToolTip.Instance.ToolTipText = toolTipText;
            ToolTipService.Instance.Show(CustomTextToolTip.Instance, parent,
                parent.PointToScreen(new Point(bounds.Left + bounds.Width / 2 - CustomTextToolTip.Instance.Width / 2,
                bounds.Top - CustomTextToolTip.Instance.Height - 5)));
        }

        /// <summary>
        /// Hides only the custom text tooltip, leaving the chart data tooltip alone.
        /// </summary>
        private void HideTextToolTip()
        {
            ToolTipService.Instance.Hide(ToolTipType.CustomTextToolTip);
        }
        #endregion ToolTips
        /// <summary>
        /// Order matters: ReloadChartProperties sets axis frames to the theme color, then
        /// SetAreasFrameColorsAndWidth overwrites the axis and area frames with gray, leaving the
        /// per-side area pens from SetupAreaFrame in place.
        /// </summary>
        public void ApplyChartColors()
        {
            try
            {
                ReloadChartProperties();
                SetFillAreaColor();
                SetAreasFrameColorsAndWidth();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Gives every area and its main X and Y axes a 1-pixel frame in the fixed gray 77, 77, 77;
        /// the type test skips null entries.
        /// </summary>
        private void SetAreasFrameColorsAndWidth()
        {
            Color curFrameColor = Color.FromArgb(77, 77, 77);
            foreach (FormulaArea curArea in ChartWinControl1.Chart.Areas)
            {
                if (curArea is FormulaArea)
                {
                    curArea.AxisY.Back.FrameWidth = 1;
                    curArea.AxisY.Back.FrameColor = curFrameColor;
                    curArea.AxisX.Back.FrameWidth = 1;
                    curArea.AxisX.Back.FrameColor = curFrameColor;
                    curArea.Back.FrameWidth = 1;
                    curArea.Back.FrameColor = curFrameColor;
                }
            }
        }

        /// <summary>
        /// For histogram series whose formula name contains MACD, VOLUME or VALUE in any case,
        /// fills the area with the package's first up color at alpha 40 out of 255.
        /// </summary>
        private void SetFillAreaColor()
        {
            foreach (FormulaArea curArea in ChartWinControl1.Chart.Areas)
            {
                foreach (FormulaPackage curPackage in curArea.Packages)
                {
                    foreach (FormulaData curFormulaData in curPackage)
                    {
                        // Substring matching means names such as MACD_SIGNAL or VOLUME_AVG also
                        // qualify.
                        if (curFormulaData.ParentFormula.FullName.ToUpper().IndexOf("MACD") != -1 ||
                            curFormulaData.ParentFormula.FullName.ToUpper().IndexOf("VOLUME") != -1 ||
                            curFormulaData.ParentFormula.FullName.ToUpper().IndexOf("VALUE") != -1)
                        {
                            if (curFormulaData.RenderType == FormulaRenderType.Histogram)
                            {

                                var areaBrush = new SolidBrush(curPackage[0].FormulaUpColor);
                                // Only the alpha changes; the RGB of the up color is kept, so the
                                // fill is a faint version of the bar color.
                                areaBrush.Color = Color.FromArgb(40, areaBrush.Color);
                                curFormulaData.AreaBrush = areaBrush;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Pushes the current chart properties and theme into the inner chart: data provider
        /// settings, drag mode, cursor and crosshair pens, axis labels, then per-area colors, bars,
        /// break lines, axes and grids. Any exception is logged and later settings are skipped.
        /// </summary>
        public void ReloadChartProperties()
        {
            try
            {
                // Provider settings go first, so chart-type parameters are in place before the
                // rest is styled.
                ReloadDataProviderProperties();

                ChartWinControl1.ChartDragMode = DragMode();

                // The cursor pen is a 1-pixel dash of 3 on, 3 off in the theme frame color; a
                // missing pen is left alone.
                if (ChartWinControl1.Chart.CursorPen != null)
                {
                    ChartWinControl1.Chart.CursorPen.Color = ObtaRia.Main.CurrentTheme.Chart_Frame_Pin_Color;
                    ChartWinControl1.Chart.CursorPen.Width = 1f;
                    ChartWinControl1.Chart.CursorPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    ChartWinControl1.Chart.CursorPen.DashPattern = new float[] { 3.0f, 3.0f, 3.0f, 3.0f };
                }
                // The crosshair uses the configured color as a 1-pixel dash of 5 on, 6 off.
                if (ChartWinControl1.Chart.CrossColor != null)
                {
                    ChartWinControl1.Chart.CrossColor.Color = ChartControlProperties.CrossHair_Lines_Color;
                    ChartWinControl1.Chart.CrossColor.Width = 1f;
                    ChartWinControl1.Chart.CrossColor.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    ChartWinControl1.Chart.CrossColor.DashPattern = new float[] { 5.0f, 6.0f, 5.0f, 6.0f };
                }
                // Cross-cursor labels on both axes take their background, border and text colors
                // from the theme.
                ChartWinControl1.Chart.CursorYAxisLabel.BGColor = ObtaRia.Main.CurrentTheme.Chart_Y_Axis_Cross_Cursor_Label_Color;
                ChartWinControl1.Chart.CursorYAxisLabel.BorderColor = ObtaRia.Main.CurrentTheme.Chart_Y_Axis_Cross_Cursor_Label_Border_Color;
                ChartWinControl1.Chart.CursorYAxisLabel.TextBrush = new SolidBrush(ObtaRia.Main.CurrentTheme.Chart_Y_Axis_Cross_Cursor_Label_Text_Color);

                ChartWinControl1.Chart.CursorXAxisLabel.BGColor = ObtaRia.Main.CurrentTheme.Chart_X_Axis_Cursor_Label_Color;
                ChartWinControl1.Chart.CursorXAxisLabel.BorderColor = ObtaRia.Main.CurrentTheme.Chart_X_Axis_Cursor_Label_Border_Color;
                ChartWinControl1.Chart.CursorXAxisLabel.TextBrush = new SolidBrush(ObtaRia.Main.CurrentTheme.Chart_X_Axis_Cursor_Label_Text_Color);


                // Background, price style, session type and the pre and post region colors come
                // from the chart properties; the region colors feed
                // DrawChartExtendedSessionRegions.
                ChartWinControl1.BackColor = ChartControlProperties.Chart_Area_BackgroundColor;
                ChartWinControl1.StockRenderType = ChartControlProperties.Chart_PriceStyle_Type;
                ChartWinControl1.TradingSessionType = ChartControlProperties.TradingSessionType;
                ChartWinControl1.ExtendedSessionPreRegionBackColor = ChartControlProperties.ExtendedSessionPreRegion_Color;
                ChartWinControl1.ExtendedSessionPostRegionBackColor = ChartControlProperties.ExtendedSessionPostRegion_Color;

                // Each area gets the same styling; the type test skips null entries.
                foreach (FormulaArea curArea in ChartWinControl1.Chart.Areas)
                {
                    if (curArea is FormulaArea)
                    {
                        // Toolbar visibility follows the global flag, and the Y axis multiplier
                        // background uses the configured color.
                        curArea.AreaToolBarDrawer.Visible = TickerChartLive_Properties.clsChartGlobaleProperties.ShowAreaToolbar;
                        curArea.AxisY.MultiplyBack.BackGround.Color = ChartControlProperties.Chart_Area_YAxisMultiplyBackgroundColor;


                        curArea.Back.BackGround.Color = ChartControlProperties.Chart_Area_BackgroundColor;
                        curArea.LegendColor = DrawingUtils.GetNegativeColor(ChartControlProperties.Chart_Area_BackgroundColor);
                        curArea.UpBarSettings.BorderColor = ChartControlProperties.Chart_PriceStyle_UpColor;
                        curArea.UpBarSettings.StickColor = ChartControlProperties.ChartPriceStyleUpWickColor;
                        curArea.UpBarSettings.FillBrush = new SolidBrush(ChartControlProperties.Chart_PriceStyle_UpColor);
                        // Colors slot 0 takes the down color, alongside the down bar border, wick
                        // and fill set below.
                        curArea.Colors[0] = ChartControlProperties.Chart_PriceStyle_DownColor;

                        curArea.DownBarSettings.BorderColor = ChartControlProperties.Chart_PriceStyle_DownColor;
                        curArea.DownBarSettings.StickColor = ChartControlProperties.ChartPriceStyleDownWickColor;
                        curArea.DownBarSettings.FillBrush = new SolidBrush(ChartControlProperties.Chart_PriceStyle_DownColor);
                        curArea.ColorWickAsCandle = ChartControlProperties.Chart_ColorWickAsCandle;
                        curArea.StockColoringStyle = ChartControlProperties.Chart_StockColoring_Type;
                        // The main area cannot be closed and draws 1-pixel lines and bar outlines;
                        // other areas keep their close button enabled.
                        if (curArea.IsMain)
                        {
                            curArea.AreaToolBarDrawer.IsCloseDisabled = true;
                            curArea.LinePen.Width = 1f;
                            curArea.UpBarSettings.DrawPen.Width = 1f;
                            curArea.DownBarSettings.DrawPen.Width = 1f;
                        }
                        else
                        {
                            curArea.AreaToolBarDrawer.IsCloseDisabled = false;
                        }
                        // Move up and down are allowed except at the first or last slot and while
                        // the area is maximized.
                        var areaIndex = ChartWinControl1.Chart.Areas.IndexOf(curArea);
                        curArea.AreaToolBarDrawer.IsAllowedToMoveUp = areaIndex != 0 && !curArea.AreaToolBarDrawer.IsMaximized;
                        curArea.AreaToolBarDrawer.IsAllowedToMoveDown = areaIndex + 1 < ChartWinControl1.Chart.Areas.Count && !curArea.AreaToolBarDrawer.IsMaximized;
                        curArea.ShowSessionBreaksLines = ChartControlProperties.Show_Session_Breaks;

                        curArea.SessionBreaks_LinePen.Color = ChartControlProperties.Session_Breaks_Color;
                        var thickness = ChartControlProperties.Session_Breaks_Weight;
                        // Thickness values One through Five map to pen widths 1 through 5; any
                        // other value leaves the width unchanged. Line styles map by name to the
                        // matching GDI+ dash style.
                        switch (thickness)
                        {
                            case TickerChartLive_Properties.LineThickness.One:
                                curArea.SessionBreaks_LinePen.Width = 1;
                                break;
                            case TickerChartLive_Properties.LineThickness.Two:
                                curArea.SessionBreaks_LinePen.Width = 2;
                                break;
                            case TickerChartLive_Properties.LineThickness.Three:
                                curArea.SessionBreaks_LinePen.Width = 3;
                                break;
                            case TickerChartLive_Properties.LineThickness.Four:
                                curArea.SessionBreaks_LinePen.Width = 4;
                                break;
                            case TickerChartLive_Properties.LineThickness.Five:
                                curArea.SessionBreaks_LinePen.Width = 5;
                                break;
                        }
                        var lineStyle = ChartControlProperties.Session_Breaks_Style;
                        switch (lineStyle)
                        {
                            case TickerChartLive_Properties.LineStyle.Solid:
                                curArea.SessionBreaks_LinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                break;
                            case TickerChartLive_Properties.LineStyle.Dash:
                                curArea.SessionBreaks_LinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                                break;
                            case TickerChartLive_Properties.LineStyle.Dot:
                                curArea.SessionBreaks_LinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                                break;
                            case TickerChartLive_Properties.LineStyle.DashDot:
                                curArea.SessionBreaks_LinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
                                break;
                            case TickerChartLive_Properties.LineStyle.DashDotDot:
                                curArea.SessionBreaks_LinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
                                break;
                        }
                        // Year break lines get their own visibility, color, text visibility, width
                        // and style, mapped the same way as session breaks.
                        curArea.ShowYearBreaksLines = ChartControlProperties.Show_Year_Breaks;
                        curArea.YearBreaks_LinePen.Color = ChartControlProperties.Year_Breaks_Color;
                        curArea.ShowYearText = ChartControlProperties.Show_Year_Breaks_Text;
                        thickness = ChartControlProperties.Year_Breaks_Weight;
                        switch (thickness)
                        {
                            case TickerChartLive_Properties.LineThickness.One:
                                curArea.YearBreaks_LinePen.Width = 1;
                                break;
                            case TickerChartLive_Properties.LineThickness.Two:
                                curArea.YearBreaks_LinePen.Width = 2;
                                break;
                            case TickerChartLive_Properties.LineThickness.Three:
                                curArea.YearBreaks_LinePen.Width = 3;
                                break;
                            case TickerChartLive_Properties.LineThickness.Four:
                                curArea.YearBreaks_LinePen.Width = 4;
                                break;
                            case TickerChartLive_Properties.LineThickness.Five:
                                curArea.YearBreaks_LinePen.Width = 5;
                                break;
                        }
                        lineStyle = ChartControlProperties.Year_Breaks_Style;
                        switch (lineStyle)
                        {
                            case TickerChartLive_Properties.LineStyle.Solid:
                                curArea.YearBreaks_LinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                break;
                            case TickerChartLive_Properties.LineStyle.Dash:
                                curArea.YearBreaks_LinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                                break;
                            case TickerChartLive_Properties.LineStyle.Dot:
                                curArea.YearBreaks_LinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                                break;
                            case TickerChartLive_Properties.LineStyle.DashDot:
                                curArea.YearBreaks_LinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
                                break;
                            case TickerChartLive_Properties.LineStyle.DashDotDot:
                                curArea.YearBreaks_LinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
                                break;
                        }
                        // Every X axis takes the cursor pen color as frame color when that pen
                        // exists, plus the configured background, label color and font.
                        foreach (FormulaAxisX axisx in curArea.AxisXs)
                        {
                            if (ChartWinControl1.Chart.CursorPen != null)
                                axisx.Back.FrameColor = ChartWinControl1.Chart.CursorPen.Color;

                            axisx.Back.BackGround.Color = ChartControlProperties.X_Axis_Area_Background;
                            axisx.LabelBrush.Color = ChartControlProperties.X_Axis_Area_Foreground;

                            // Axis height follows the label font height, so a larger font size
                            // gives a taller axis.
                            axisx.LabelFont = new Font(this.Font.FontFamily, ChartControlProperties.X_Axis_Area_FontSize);
                            axisx.Height = axisx.LabelFont.Height;

                            axisx.MajorTick.ShowLine = ChartControlProperties.X_Axis_Grid_ShowGrid;
                            axisx.MajorTick.LinePen.Color = ChartControlProperties.X_Axis_Grid_Color;
                            thickness = ChartControlProperties.X_Axis_Grid_Weight;
                            switch (thickness)
                            {
                                case TickerChartLive_Properties.LineThickness.One:
                                    axisx.MajorTick.LinePen.Width = 1;
                                    break;
                                case TickerChartLive_Properties.LineThickness.Two:
                                    axisx.MajorTick.LinePen.Width = 2;
                                    break;
                                case TickerChartLive_Properties.LineThickness.Three:
                                    axisx.MajorTick.LinePen.Width = 3;
                                    break;
                                case TickerChartLive_Properties.LineThickness.Four:
                                    axisx.MajorTick.LinePen.Width = 4;
                                    break;
                                case TickerChartLive_Properties.LineThickness.Five:
                                    axisx.MajorTick.LinePen.Width = 5;
                                    break;
                            }
                            lineStyle = ChartControlProperties.X_Axis_Grid_Style;
                            switch (lineStyle)
                            {
                                case TickerChartLive_Properties.LineStyle.Solid:
                                    axisx.MajorTick.LinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                    break;
                                case TickerChartLive_Properties.LineStyle.Dash:
                                    axisx.MajorTick.LinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                                    break;
                                case TickerChartLive_Properties.LineStyle.Dot:
                                    axisx.MajorTick.LinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                                    break;
                                case TickerChartLive_Properties.LineStyle.DashDot:
                                    axisx.MajorTick.LinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
                                    break;
                                case TickerChartLive_Properties.LineStyle.DashDotDot:
                                    axisx.MajorTick.LinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
                                    break;
                            }
                            axisx.MajorTick.ShowText = ChartControlProperties.X_Axis_Options_ShowLabels;
                        }
                        // Every Y axis takes the digit count, colors, font, visibility, label flag
                        // and side from the properties; pre/post last price and scale inversion
                        // apply only on the main area.
                        foreach (FormulaAxisY axisy in curArea.AxisYs)
                        {
                            axisy.Decimals = TickerChartLive_Properties.clsChartGlobaleProperties.NumberOfDigitsInChart;
                            axisy.Back.BackGround.Color = ChartControlProperties.Y_Axis_Area_Background;
                            axisy.LabelBrush.Color = ChartControlProperties.Y_Axis_Area_Foreground;
                            axisy.LabelFont = new Font(this.Font.FontFamily, ChartControlProperties.Y_Axis_Area_FontSize);
                            axisy.Visible = ChartControlProperties.Chart_Options_Show_Y_Axis;
                            axisy.MajorTick.ShowText = ChartControlProperties.Y_Axis_Options_ShowLabels;
                            axisy.AxisPos = ChartControlProperties.Y_Axis_Options_Alignment;
                            if (curArea.AreaID == ChartWinControl1.Chart.MainArea.AreaID)
                            {
                                axisy.ShowPrePostLastPrice = ChartControlProperties.Y_Axis_Options_ShowPrePostLastPrice;
                                axisy.InvertScale = ChartControlProperties.Y_Axis_Invert_Scale;
                            }
                        }
                        // With two X axes enabled and only one present, a copy of the first is
                        // added showing years without grid lines; with the option off, the second
                        // axis is removed.
                        if (ChartControlProperties.X_Axis_Options_ShowTwo_X_Axes)
                        {
                            if (curArea.AxisXs.Count == 1)
                            {
                                var newXAxis = new FormulaAxisX();
                                newXAxis.CopyFrom(curArea.AxisXs[0]);
                                newXAxis.DataCycle = DataCycle.Year;
                                newXAxis.Format = "Y";
                                newXAxis.MajorTick.ShowLine = false;
                                curArea.AxisXs.Add(newXAxis);
                            }
                        }
                        else
                        {
                            if (curArea.AxisXs.Count > 1)
                            {
                                curArea.AxisXs.RemoveAt(1);
                            }
                        }
                        // These chart-wide values are assigned once per area with the same values,
                        // so the result matches a single assignment.
                        ChartWinControl1.Chart.ShowXAxisInLastArea = ChartControlProperties.X_Axis_Options_Show_X_Axis_InLastArea;
                        ChartWinControl1.Chart.ShowXAxis = ChartControlProperties.Chart_Options_Show_X_Axis;
                        ChartWinControl1.Chart.ShowYAxisPlusSign = TickerChartLive_Properties.clsChartGlobaleProperties.ShowPlusSign;

                        // Only the first Y axis of each area gets grid visibility, color, width
                        // and style, mapped as for the X grid.
                        curArea.AxisYs[0].MajorTick.ShowLine = ChartControlProperties.Y_Axis_Grid_ShowGrid;
                        curArea.AxisYs[0].MajorTick.LinePen.Color = ChartControlProperties.Y_Axis_Grid_Color;
                        thickness = ChartControlProperties.Y_Axis_Grid_Weight;
                        switch (thickness)
                        {
                            case TickerChartLive_Properties.LineThickness.One:
                                curArea.AxisYs[0].MajorTick.LinePen.Width = 1;
                                break;
                            case TickerChartLive_Properties.LineThickness.Two:
                                curArea.AxisYs[0].MajorTick.LinePen.Width = 2;
                                break;
                            case TickerChartLive_Properties.LineThickness.Three:
                                curArea.AxisYs[0].MajorTick.LinePen.Width = 3;
                                break;
                            case TickerChartLive_Properties.LineThickness.Four:
                                curArea.AxisYs[0].MajorTick.LinePen.Width = 4;
                                break;
                            case TickerChartLive_Properties.LineThickness.Five:
                                curArea.AxisYs[0].MajorTick.LinePen.Width = 5;
                                break;
                        }
                        lineStyle = ChartControlProperties.Y_Axis_Grid_Style;
                        switch (lineStyle)
                        {
                            case TickerChartLive_Properties.LineStyle.Solid:
                                curArea.AxisYs[0].MajorTick.LinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                                break;
                            case TickerChartLive_Properties.LineStyle.Dash:
                                curArea.AxisYs[0].MajorTick.LinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                                break;
                            case TickerChartLive_Properties.LineStyle.Dot:
                                curArea.AxisYs[0].MajorTick.LinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                                break;
                            case TickerChartLive_Properties.LineStyle.DashDot:
                                curArea.AxisYs[0].MajorTick.LinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
                                break;
                            case TickerChartLive_Properties.LineStyle.DashDotDot:
                                curArea.AxisYs[0].MajorTick.LinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
                                break;
                        }
                        // Latest value shows the close when enabled and nothing otherwise; scale
                        // type, inversion and pre/post last price are set on the inner chart.
                        if (ChartControlProperties.Y_Axis_Options_ShowLatestValue)
                        {
                            ChartWinControl1.LatestValueType = LatestValueType.Close;
                        }
                        else
                        {
                            ChartWinControl1.LatestValueType = LatestValueType.None;
                        }
                        ChartWinControl1.ScaleType = ChartControlProperties.Y_Axis_Options_Scale;
                        ChartWinControl1.InvertScale = ChartControlProperties.Y_Axis_Invert_Scale;
                        ChartWinControl1.ShowPrePostLastPrice = ChartControlProperties.Y_Axis_Options_ShowPrePostLastPrice;
                        // With two or more Y axes, the second is placed on the opposite side of
                        // the first; a first axis at another position leaves it unchanged.
                        if (curArea.AxisYs.Count >= 2)
                        {
                            switch (curArea.AxisYs[0].AxisPos)
                            {
                                case AxisPos.Left:
                                    curArea.AxisYs[1].AxisPos = AxisPos.Right;
                                    break;
                                case AxisPos.Right:
                                    curArea.AxisYs[1].AxisPos = AxisPos.Left;
                                    break;
                            }

                        }
                        // Each area's outline pens and axis frames take the theme frame color at 1
                        // pixel.
                        SetupAreaFrame(curArea);
                    }
                }
                // X date formats reset to the library defaults after all areas are styled.
                ChartWinControl1.Chart.AllXFormats = TickerChartLib.XFormatCollection.Default;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Copies chart-type settings into the active data provider by its type: Renko, point and
        /// figure, Kagi or line break. Any other provider is left unchanged.
        /// </summary>
        public void ReloadDataProviderProperties()
        {
            if (ChartWinControl1.Chart.DataProvider is RenkoDataProvider)
            {
                (ChartWinControl1.Chart.DataProvider as RenkoDataProvider).RenkoPriceSource = ChartControlProperties.Chart_Renko_PriceSource;
                (ChartWinControl1.Chart.DataProvider as RenkoDataProvider).RenkoMethod = ChartControlProperties.Chart_Renko_Method;
                (ChartWinControl1.Chart.DataProvider as RenkoDataProvider).RenkoATRInterval = ChartControlProperties.Chart_RenkoATR_Length;
                // Renko box size is applied only when the method is not PercentFromClose.
                if (ChartControlProperties.Chart_Renko_Method != RenkoSourceType.PercentFromClose)
                    (ChartWinControl1.Chart.DataProvider as RenkoDataProvider).BoxSize = ChartControlProperties.Chart_Renko_BoxSize;
            }
            else if (ChartWinControl1.Chart.DataProvider is PointAndFigureDataProvider)
            {
                (ChartWinControl1.Chart.DataProvider as PointAndFigureDataProvider).PointAndFigureSourceType = ChartControlProperties.Chart_PointAndFigure_Method;
                (ChartWinControl1.Chart.DataProvider as PointAndFigureDataProvider).PointAndFigureMethod = ChartControlProperties.Chart_PointAndFigure_PriceSource;
                (ChartWinControl1.Chart.DataProvider as PointAndFigureDataProvider).PointAndFigureATRInterval = ChartControlProperties.Chart_PointAndFigure_ATR_Length;
                (ChartWinControl1.Chart.DataProvider as PointAndFigureDataProvider).PointAndFigureReversalAmount = ChartControlProperties.Chart_PointAndFigure_ReversalAmount;
                if (ChartControlProperties.Chart_Renko_Method != RenkoSourceType.PercentFromClose)
                    (ChartWinControl1.Chart.DataProvider as PointAndFigureDataProvider).BoxSize = ChartControlProperties.Chart_PointAndFigure_BoxSize;
            }
            else if (ChartWinControl1.Chart.DataProvider is KagiDataProvider)
            {
                (ChartWinControl1.Chart.DataProvider as KagiDataProvider).KagiMethod = ChartControlProperties.Chart_Kagi_Method;
                (ChartWinControl1.Chart.DataProvider as KagiDataProvider).KagiATRInterval = ChartControlProperties.Chart_KagiATR_Length;
                (ChartWinControl1.Chart.DataProvider as KagiDataProvider).KagiReversalAmount = ChartControlProperties.Chart_Kagi_ReversalAmount;
            }
            else if (ChartWinControl1.Chart.DataProvider is LineBreakDataProvider)
            {
                (ChartWinControl1.Chart.DataProvider as LineBreakDataProvider).NumberOfLines = ChartControlProperties.Chart_LineBreak_NumberOfLines;
            }
        }

        /// <summary>
        /// Sets all four outline pens of the area and the frames of all its axes to the theme frame
        /// color at 1 pixel.
        /// </summary>
        private void SetupAreaFrame(FormulaArea myFormulaArea)
        {
            myFormulaArea.Back.LeftPen.Width = 1;
            myFormulaArea.Back.LeftPen.Color = ObtaRia.Main.CurrentTheme.Chart_Frame_Pin_Color;
            myFormulaArea.Back.TopPen.Width = 1;
            myFormulaArea.Back.TopPen.Color = ObtaRia.Main.CurrentTheme.Chart_Frame_Pin_Color;
            myFormulaArea.Back.RightPen.Width = 1;
            myFormulaArea.Back.RightPen.Color = ObtaRia.Main.CurrentTheme.Chart_Frame_Pin_Color;
            myFormulaArea.Back.BottomPen.Width = 1;
            myFormulaArea.Back.BottomPen.Color = ObtaRia.Main.CurrentTheme.Chart_Frame_Pin_Color;
            foreach (FormulaAxisX axisx in myFormulaArea.AxisXs)
            {
                axisx.Back.FrameColor = ObtaRia.Main.CurrentTheme.Chart_Frame_Pin_Color;
                axisx.Back.FrameWidth = 1;
            }
            foreach (FormulaAxisY axisy in myFormulaArea.AxisYs)
            {
                axisy.Back.FrameColor = ObtaRia.Main.CurrentTheme.Chart_Frame_Pin_Color;
                axisy.Back.FrameWidth = 1;
            }
        }

        /// <summary>
        /// One shaded span of the chart: its session type and two horizontal edges, used only while
        /// DrawChartExtendedSessionRegions builds and fills regions.
        /// </summary>
        private class TimeSessionRegion
        {
            private ExtendedSessionRegionType _Type;
            private float _X1;
            private float _X2;

            public ExtendedSessionRegionType Type
            {
                get { return _Type; }
                set { _Type = value; }
            }

            /// <summary>
            /// X1 and X2 are pixel edges set from midpoints between bars; either may be the larger
            /// one, and the fill uses their absolute difference.
            /// </summary>
            public float X1
            {
                get { return _X1; }
                set { _X1 = value; }
            }

            public float X2
            {
                get { return _X2; }
                set { _X2 = value; }
            }
        }
    }
}
