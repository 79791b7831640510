/*
 * Builds the right-click menu of a chart and turns item clicks into public events. The constructor
 * assembles every entry once, with captions from TcTextTranslation, icons from
 * ObtaRia.Main.CurrentTheme and feature gating from AuthorizationService. Each leaf item's Click
 * goes to a private handler that re-raises a matching public event with the same sender and
 * arguments, so the host chart reacts by subscribing. The interval and period submenus are rebuilt
 * from their services on every Opening, and favourite indicators whenever their submenu drops
 * down. Trading entries get their visibility recomputed from broker state on each opening.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using FenvoVo;
using FenvoVo.CustomControls;
using FenvoVo.Menu;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using ObtaRia;

using TickerChartLive_Properties;
using TickerChartLive.Services.ChartIndicators;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.ChartPeriods;
using TickerChartLive.Services.TechnicalDrawings;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.TechnicalDrawing;
using TickerChartLive.Views.Controls.Trading.ContextMenu;

using ChartControl4.TechnicalDrawings;

using Common;
using Common.ServerLogger;

using TickerChartLib;


namespace TickerChartLive.Views.Controls.ChartControl.ContextMenu
{
    /// <summary>
    /// Passes the minimum width straight to InternalFlatContextMenu and builds everything else in
    /// code. The public item fields let callers check, enable or hide entries after construction
    /// without walking the menu tree.
    /// </summary>
    public class ChartContextMenuControl : InternalFlatContextMenu
    {
        #region Internal Components

        /// <summary>
        /// Top-level interval entry. FillIntervalsItems discards and recreates its children at
        /// construction and on every Opening, so a reference to a child item does not survive a
        /// reopen.
        /// </summary>
        public FlatContextMenuSubItem _MBI_Interval;
        /// <summary>
        /// Top-level period entry, refilled by FillPeriodsItems at the same moments as the interval
        /// entry. A child item obtained before an opening is no longer in the menu after it.
        /// </summary>
        public FlatContextMenuSubItem _MBI_Period;
        /// <summary>
        /// Separator placed right after the period entry. It is added for every user, whatever the
        /// authorizations checked later.
        /// </summary>
        public FlatMenuStripSeparator  _MBI_IntervalPeriod_Separator;
        /// <summary>
        /// Parent of the technical-drawing groups read from TechnicalDrawingsConfigurations. The
        /// measure, magnet and drawing-toggle items are appended after those groups.
        /// </summary>
        public FlatContextMenuSubItem _MBI_TechnicalDrawingsTools;

        /// <summary>
        /// Favourite-indicator entry. ReloadFavouriteIndicators clears and refills its children
        /// when the menu is built and again each time this submenu drops down.
        /// </summary>
        public FlatContextMenuSubItem _MBI_Indicators;

        /// <summary>
        /// These four category items are created once and re-added by reference after the
        /// favourites on every reload. Their handlers and properties therefore persist across
        /// reloads.
        /// </summary>
        public FlatContextMenuSubItem _MBI_TechnicalIndicators;
        public FlatContextMenuSubItem _MBI_FinancialIndicators;
        public FlatContextMenuSubItem _MBI_ComparisonIndicators;
        public FlatContextMenuSubItem _MBI_OtherIndicators;
        public FlatContextMenuSubItem _MBI_MovingAverages;
        /// <summary>
        /// Volume-profile parent. Its three children and one separator are set up once in the
        /// VolumeProfile region.
        /// </summary>
        public FlatContextMenuSubItem _MBI_VolumeProfile;

        public FlatContextMenuSubItem _MBI_VolumeProfile_FixedRange;
        /// <summary>
        /// Separator between the fixed-range item and the other two volume-profile items. It is
        /// kept private because nothing outside toggles it.
        /// </summary>
        private FlatMenuStripSeparator ctrl_FlatMenuStripSeparator24;
        public FlatContextMenuSubItem _MBI_VolumeProfile_VisibleRange;
        public FlatContextMenuSubItem _MBI_VolumeProfile_IntradaySession;

        /// <summary>
        /// Price-style parent. Each child carries a StockRenderType in its Tag and also raises its
        /// own click event.
        /// </summary>
        public FlatContextMenuSubItem _MBI_PriceStyle;

        /// <summary>
        /// Parent of three removal items, each raising its own event. The parent itself has no
        /// click handler.
        /// </summary>
        public FlatContextMenuSubItem _MBI_RemoveDrawingsAndIndicators;

        /// <summary>
        /// Parent of the advanced options. Which children it receives depends on the authorizations
        /// checked while the menu is built.
        /// </summary>
        public FlatContextMenuSubItem _MBI_AdvanceOptions;
        public FlatContextMenuSubItem _MBI_AdvanceOptions_MoveChart;
        public FlatContextMenuSubItem _MBI_AdvanceOptions_PriceLine;
        public FlatContextMenuSubItem _MBI_AdvanceOptions_ExtendedTradingSession;
        public FlatContextMenuSubItem _MBI_AdvanceOptions_SessionBreaks;
        public FlatContextMenuSubItem _MBI_AdvanceOptions_YearBreaks;
        public FlatContextMenuSubItem _MBI_AdvanceOptions_ShowCompanyAnnouncement;
        public FlatContextMenuSubItem _MBI_AdvanceOptions_ShowHideMarketDepth;
        /// <summary>
        /// Groups the four trading show/hide items. When trading is authorized, its visibility is
        /// recomputed on each Opening, so a Visible value set from outside lasts only until the
        /// next opening.
        /// </summary>
        public FlatContextMenuSubItem _MBI_AdvanceOptions_TradingSettings;
        public FlatContextMenuSubItem _MBI_AdvanceOptions_ShowHideTradingPositions;
        public FlatContextMenuSubItem _MBI_AdvanceOptions_ShowHideTradingOrders;
        public FlatContextMenuSubItem _MBI_AdvanceOptions_ShowHideTradingTransactions;
        public FlatContextMenuSubItem _MBI_AdvanceOptions_ShowHideSmartOrders;
        public FlatContextMenuSubItem _MBI_AdvanceOptions_OverlayVolume;
        public FlatContextMenuSubItem _MBI_AdvanceOptions_ReplayBars;
        /// <summary>
        /// Compare-with parent, appended last under the advanced options after a separator. The
        /// three index items are held in the fields below, each with its own handler and feature
        /// type.
        /// </summary>
        public FlatContextMenuSubItem _MBI_AdvanceOptions_CompareWith;
        public FlatContextMenuSubItem _MBI_AdvanceOptions_CompareWith_GeneralIndex;
        public FlatContextMenuSubItem _MBI_AdvanceOptions_CompareWith_SectorIndex;
        public FlatContextMenuSubItem _MBI_AdvanceOptions_CompareWith_CompanyIndex;

        /// <summary>
        /// Drawings entry, tagged with FeatureType.MyDrawings and added to the top level for every
        /// user.
        /// </summary>
        public FlatContextMenuSubItem _MBI_MyDrawings;

        /// <summary>
        /// Object-tree entry. Its click handler is attached with += after creation instead of
        /// through CreateMenuItem's eventH argument, with the same effect.
        /// </summary>
        public FlatContextMenuSubItem _MBI_ObjectTree;

        /// <summary>
        /// Templates parent whose children form three groups split by separators: open; save and
        /// save-as; recent.
        /// </summary>
        public FlatContextMenuSubItem _MBI_ChartTemplates;
        public FlatContextMenuSubItem _MBI_ChartTemplates_Open;
        public FlatContextMenuSubItem _MBI_ChartTemplates_Save;
        public FlatContextMenuSubItem _MBI_ChartTemplates_SaveAs;
        public FlatContextMenuSubItem _MBI_ChartTemplates_Recent;

        /// <summary>
        /// Y-axis scale parent. Its three children carry ScaleType values in their Tag and are
        /// attached at the very end of BuildContextMenuChart.
        /// </summary>
        public FlatContextMenuSubItem _MBI_YAxisScale;
        public FlatContextMenuSubItem _MBI_YAxisScale_Linear;
        public FlatContextMenuSubItem _MBI_YAxisScale_Log;
        public FlatContextMenuSubItem _MBI_YAxisScale_SquareRoot;

        /// <summary>
        /// Reset-axes entry. Its click logs a chart-center or chart message type before raising
        /// MBI_RescaleYAxisClick.
        /// </summary>
        public FlatContextMenuSubItem _MBI_Reset_X_Y_axes;
        public FlatContextMenuSubItem _MBI_Properties;

        /// <summary>
        /// The chart values and data box items are attached under the advanced options for every
        /// user, unlike the gated trading and volume entries.
        /// </summary>
        public FlatContextMenuSubItem _MBI_ChartValuesScreen;
        public FlatContextMenuSubItem _MBI_DataBoxScreen;

        /// <summary>
        /// Measure and magnet are appended to the drawing parent after the configured groups and
        /// before the four drawing toggles.
        /// </summary>
        public FlatContextMenuSubItem _MBI_TechnicalDrawings_Measure_Candle;
        public FlatContextMenuSubItem _MBI_TechnicalDrawings_Magnet;

        /// <summary>
        /// Invert-scale entry, listed between the y-axis scale parent and the reset-axes entry.
        /// </summary>
        public FlatContextMenuSubItem _MBI_InvertScale;

        /// <summary>
        /// Always instantiated in BuildContextMenuChart, so the field is never null after
        /// construction. It is added to the menu only when trading is authorized.
        /// </summary>
        public Controls.Trading.ContextMenu.BrokerBuyAndSellContextMenuItemControl  ContextMenuSymbol_BrokerBuyAndSell;
        /// <summary>
        /// Separator following the broker item, created and gated in the same way as the broker
        /// item.
        /// </summary>
        public FlatMenuStripSeparator                                                ContextMenuSymbol_BrokerBuyAndSell_Separator;

        /// <summary>
        /// The two alert items are listed only when chart alerts are authorized. The publish item
        /// is listed only when publishing is authorized.
        /// </summary>
        public FlatContextMenuSubItem _MBI_Add_Alert;
        public FlatContextMenuSubItem _MBI_Add_TrendAlert;
        public FlatContextMenuSubItem _MBI_PublishIdea;
        /// <summary>
        /// Closing separator of the broker and alert group. It is added when any of publishing,
        /// chart alerts or trading is authorized.
        /// </summary>
        public FlatMenuStripSeparator  _MBI_AlertAndPublishIdea_Separator;

        /// <summary>
        /// Summary-bar entry with a null icon. It is added only when company summary is authorized.
        /// </summary>
        public FlatContextMenuSubItem _MBI_ShowCompanySummaryBar;

        /// <summary>
        /// Smart-tools parent. Its four scanner items are built, but the parent is hidden right
        /// afterwards, so the group stays invisible until something sets Visible.
        /// </summary>
        public FlatContextMenuSubItem _MBI_SmartTools;
        public FlatContextMenuSubItem _MBI_SmartTools_Pattern;
        public FlatContextMenuSubItem _MBI_SmartTools_Harmonics;
        public FlatContextMenuSubItem _MBI_SmartTools_XABCD;
        public FlatContextMenuSubItem _MBI_SmartTools_ABCD;

        /// <summary>
        /// Indicator-builder entry. It is added to the menu but hidden during construction, like
        /// the smart-tools parent.
        /// </summary>
        public FlatContextMenuSubItem _MBI_IndicatorsBuilder;
        /// <summary>
        /// Assigned only when GlobalFlags.IsTrendPlus is set at construction. Otherwise it keeps
        /// its default null, so code using it must check for null first.
        /// </summary>
        public FlatContextMenuSubItem _MBI_AnalysisCenter;

        /// <summary>
        /// These four toggles are private. Outside code sets their Checked state only through the
        /// write-only properties KeepDrawing, HideDrawing, LockDrawing and EraseDrawing.
        /// </summary>
        private FlatContextMenuSubItem _MBI_TechnicalDrawingsTools_KeepDrawing;
        private FlatContextMenuSubItem _MBI_TechnicalDrawingsTools_HideDrawing;
        private FlatContextMenuSubItem _MBI_TechnicalDrawingsTools_LockDrawing;
        private FlatContextMenuSubItem _MBI_TechnicalDrawingsTools_EraserDrawing;
        /// <summary>
        /// Created for every instance, so the SyncTechnicalDrawingsAndCrossHair setter always has
        /// an item to write to. It is added to the menu only when isChartCenter is true.
        /// </summary>
        public FlatContextMenuSubItem _MBI_TechnicalDrawingsTools_SyncDrawingsAndCrossHair;

        #endregion


        /// <summary>
        /// Container created by InitializeComponent and disposed in Dispose. Nothing in this class
        /// adds components to it.
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary>
        /// Set by the constructor before the menu is built. It decides whether the sync entry is
        /// inserted and which ServerLogMessageType values the logging handlers send.
        /// </summary>
        private bool isChartCenter;


        #region Dispose
        /// <summary>
        /// Disposes the components container only on an explicit dispose (disposing true), then
        /// lets the base menu release itself in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                // Placed in finally so base disposal still runs when disposing the container
                // throws.
                base.Dispose(disposing);
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Only creates the components container. All menu items are built in code by
        /// BuildContextMenuChart.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion


        #region GenericProperties
        /// <summary>
        /// Sets Checkbox in [x] [ ] manner
        /// </summary>
        public bool KeepDrawing { set { _MBI_TechnicalDrawingsTools_KeepDrawing.Checked = value; } }

        /// <summary>
        /// Sets Checkbox in [x] [ ] manner
        /// </summary>
        public bool HideDrawing { set { _MBI_TechnicalDrawingsTools_HideDrawing.Checked = value; } }

        /// <summary>
        /// Sets Checkbox in [x] [ ] manner
        /// </summary>
        public bool LockDrawing { set { _MBI_TechnicalDrawingsTools_LockDrawing.Checked = value; } }

        /// <summary>
        /// Sets Checkbox in [x] [ ] manner
        /// </summary>
        public bool EraseDrawing { set { _MBI_TechnicalDrawingsTools_EraserDrawing.Checked = value; } }

        /// <summary>
        /// Sets Checkbox in [x] [ ] manner
        /// </summary>
        public bool MagnetActive { set { _MBI_TechnicalDrawings_Magnet.Checked = value; } }

        /// <summary>
        /// Sets Checkbox in [x] [ ] manner
        /// </summary>
        public bool SyncTechnicalDrawingsAndCrossHair { set { _MBI_TechnicalDrawingsTools_SyncDrawingsAndCrossHair.Checked = value; } }
        #endregion

        #region ToolStrip methods
        /// <summary>
        /// Constructor.
        /// </summary>
        public ChartContextMenuControl(int minContextWidth,Boolean isChartCenter)
            : base(minContextWidth)
        {
            // Runs first so the components container exists before any item is created.
            InitializeComponent();

            // Must be assigned before BuildContextMenuChart, which reads the flag to decide
            // whether the sync item and its separator are inserted. Swapping the two lines would
            // build the menu as if the flag were false.
            this.isChartCenter = isChartCenter;
            // Builds every item synchronously. Afterwards every public item field except
            // _MBI_AnalysisCenter holds an instance.
            this.BuildContextMenuChart();

            // Subscribed only after building, so the first Opening finds every item it touches
            // already assigned.
            base.Opening += ctrl_ChartContextMenu_Opening;
        }
        #endregion

        #region ToolStrip ContextMenu methods

        /// <summary>
        /// Collects the top-level entries in a list and adds them with one AddRange, then fills the
        /// submenus of items already placed. Filling afterwards works because the list holds the
        /// same item objects the menu shows.
        /// </summary>
        private void BuildContextMenuChart()
        {
            // The order of the Add calls on this list is the on-screen order of the top-level
            // menu.
            var menuItemCollection = new List<ToolStripItem>();

            // Each caption comes from TcTextTranslation.ArabizingFormText with the literal and
            // number given here. The icon is read from the current theme at build time.
            _MBI_Interval = CreateMenuItem(this, TcTextTranslation.
                                           ArabizingFormText("المدة الزمنية", 4)
                                           , ObtaRia.Main.CurrentTheme.Chart_Toolbar_Chart_Interval);
            // Filled here so the submenu has children even before the first Opening, which refills
            // it anyway.
            FillIntervalsItems();
            menuItemCollection.Add(_MBI_Interval);

            _MBI_Period = CreateMenuItem(this, TcTextTranslation.
                                         ArabizingFormText("الفترة", 3)
                                         , ObtaRia.Main.CurrentTheme.Chart_Toolbar_Chart_Period);
            FillPeriodsItems();
            menuItemCollection.Add(_MBI_Period);

            // This separator is added unconditionally, before the authorization checks below.
            _MBI_IntervalPeriod_Separator = new FlatMenuStripSeparator();
            menuItemCollection.Add(_MBI_IntervalPeriod_Separator);

            #region Broker
            // The broker item is created even without trading authorization, so the field is never
            // null. The same check is repeated for its separator just below.
            ContextMenuSymbol_BrokerBuyAndSell = new BrokerBuyAndSellContextMenuItemControl();
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.Trading))
            {
                menuItemCollection.Add(ContextMenuSymbol_BrokerBuyAndSell);
            }

            ContextMenuSymbol_BrokerBuyAndSell_Separator = new FlatMenuStripSeparator();
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.Trading))
            {
                menuItemCollection.Add(ContextMenuSymbol_BrokerBuyAndSell_Separator);
            }
            #endregion Broker.

            #region Alert And Publish Idea

            // The caption appends a space and this menu's Text as read during construction.
            // Changing Text later leaves the caption unchanged.
            _MBI_Add_Alert = CreateMenuItem(this, TcTextTranslation.
                                            ArabizingFormText("إنشاء تنبيه", 237)
                                            +" "+Text
                                            , ObtaRia.Main.CurrentTheme.ChartAlert_16,null, MBI_AddAlert_Click);
            // FeatureType is stored on the item whether or not the item is added below.
            _MBI_Add_Alert.FeatureType = FeatureType.Alerts;
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.ChartAlerts))
            {
                menuItemCollection.Add(_MBI_Add_Alert);
            }

            // Gated by the same ChartAlerts check as the plain alert item. Given the same answer
            // from IsAuthorized, both items appear or neither does.
            _MBI_Add_TrendAlert = CreateMenuItem(this, TcTextTranslation.
                                                 ArabizingFormText("إنشاء تنبيه اتجاه", 282)
                                                 , ObtaRia.Main.CurrentTheme.TrendAlert_16,null,MBI_AddTrendAlert_Click);
            _MBI_Add_TrendAlert.FeatureType = FeatureType.Alerts;
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.ChartAlerts))
            {
                menuItemCollection.Add(_MBI_Add_TrendAlert);
            }

            // The handler is the last argument, so CreateMenuItem attaches it. The Tag argument is
            // null, so Tag is left unset.
            _MBI_PublishIdea = CreateMenuItem(this, TcTextTranslation.
                                              ArabizingFormText("نشر فكرة", 308),
                                              ObtaRia.Main.CurrentTheme.Chart_Publish_Chart_ContextMenu, null, MBI_PublishIdea_Click);
            _MBI_PublishIdea.FeatureType = FeatureType.PublishIdea;
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.PublishIdea))
            {
                menuItemCollection.Add(_MBI_PublishIdea);
            }

            _MBI_AlertAndPublishIdea_Separator = new FlatMenuStripSeparator();
            // For example, with only trading authorized, the alert and publish items are skipped,
            // but this separator is still added after the broker group.
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.PublishIdea) || AuthorizationService.Instance.IsAuthorized(FeatureType.ChartAlerts)
                || AuthorizationService.Instance.IsAuthorized(FeatureType.Trading))
            {
                menuItemCollection.Add(_MBI_AlertAndPublishIdea_Separator);
            }
            #endregion

            // Added for every user. The Click handler is attached on the next line rather than
            // through the eventH parameter.
            _MBI_ObjectTree = CreateMenuItem(this, TcTextTranslation.
                                             ArabizingFormText("الرسومات المستخدمة", 243),
                                             ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_ObjectTree);
            _MBI_ObjectTree.Click += MBI_ObjectTree_Click;
            menuItemCollection.Add(_MBI_ObjectTree);


           // Its handler is attached whether or not the CompanySummary check below adds it to the
           // menu.
           _MBI_ShowCompanySummaryBar = CreateMenuItem(this
                , TcTextTranslation.ArabizingFormText("إظهار شريط الملخص", 259), null);
           _MBI_ShowCompanySummaryBar.Click +=MBI_ShowCompanySummaryBar_Click;
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.CompanySummary))
            {
                menuItemCollection.Add(_MBI_ShowCompanySummaryBar);
            }

            // Unconditional separator that ends the alert and summary group and starts the drawing
            // and indicator group.
            menuItemCollection.Add(new FlatMenuStripSeparator());


            // Its children are added after the top-level AddRange, in the TechnicalDrawing region.
            _MBI_TechnicalDrawingsTools = CreateMenuItem(this, TcTextTranslation.
                                                         ArabizingFormText("رسومات فنية", 160),
                                                         ObtaRia.Main.CurrentTheme.Chart_Toolbar_Live_AutoHide_TechnicalDrawings);
            menuItemCollection.Add(_MBI_TechnicalDrawingsTools);

            // Children are not filled here. ReloadFavouriteIndicators runs once later in this
            // method and again on every DropDownOpening.
            _MBI_Indicators = CreateMenuItem(this
                , TcTextTranslation.ArabizingFormText("المؤشرات", 143), ObtaRia.Main.CurrentTheme.Chart_Toolbar_Chart_Indicators);
            // Refreshing on DropDownOpening means a favourite changed elsewhere shows up the next
            // time this submenu opens, without rebuilding the whole menu.
            _MBI_Indicators.DropDownOpening += ContextMenuChart_Indicators_Opening;
            menuItemCollection.Add(_MBI_Indicators);

            _MBI_MovingAverages = CreateMenuItem(this
            , TcTextTranslation.ArabizingFormText("المتوسطات المتحركة", 145), ObtaRia.Main.CurrentTheme.Chart_Toolbar_Chart_MovingAverages);
            menuItemCollection.Add(_MBI_MovingAverages);

            _MBI_VolumeProfile = CreateMenuItem(this, TcTextTranslation.ArabizingFormText("حجم التداول", 300)
                       , ObtaRia.Main.CurrentTheme.VolumeProfile);
            menuItemCollection.Add(_MBI_VolumeProfile);

            // The parent is added to the list first, and its three children right after. Each
            // child is built without image spacing and with a null Tag.
            _MBI_RemoveDrawingsAndIndicators = CreateMenuItem(this
            , TcTextTranslation.ArabizingFormText("رسومات فنية/مؤشرات", 113), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_RemoveDrawingsAndIndicators);
            menuItemCollection.Add(_MBI_RemoveDrawingsAndIndicators);
            _MBI_RemoveDrawingsAndIndicators.MenuItems.AddRange(new ToolStripItem[]{
                                                                                    CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("إزالة الرسومات الفنية", 155)
                                                                                    , null, MBI_RemoveDrawings_Click),
                                                                                    CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("إزالة المؤشرات", 156), null, MBI_RemoveIndicators_Click),
                                                                                    CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("إزالة الرسومات الفنية / المؤشرات", 157)
                                                                                    , null, MBI_RemoveDrawingsAndIndicators_Click)});

            menuItemCollection.Add(new FlatMenuStripSeparator());

            _MBI_PriceStyle = CreateMenuItem(this, TcTextTranslation.
                                             ArabizingFormText("طريقة العرض", 138), ObtaRia.Main.CurrentTheme.Chart_Toolbar_Chart_PriceStyle);
            menuItemCollection.Add(_MBI_PriceStyle);

            _MBI_SmartTools = CreateMenuItem(this, TcTextTranslation.
                                             ArabizingFormText("ادوات المنهج الذكي", 263), ObtaRia.Main.CurrentTheme.Chart_AdvancedTools_Image);
            menuItemCollection.Add(_MBI_SmartTools);

            _MBI_IndicatorsBuilder = CreateMenuItem(this, TcTextTranslation.
                                                    ArabizingFormText("المحلل الفني", 274)
                                                    , ObtaRia.Main.CurrentTheme.IndicatorBuilder_Icon, null, MBI_IndicatorBuilder_Activate);
            menuItemCollection.Add(_MBI_IndicatorsBuilder);

            // The flag is read only here, once at construction, to decide whether the
            // analysis-center entry exists at all.
            if(GlobalFlags.IsTrendPlus)
            {
                _MBI_AnalysisCenter = CreateMenuItem(this, TcTextTranslation.
                                                     ArabizingFormText("مركز التحليل", 278)
                                                     , ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Tools_AnalysisCenter
                                                     , null, MBI_AnalysisCenter_Click);

                menuItemCollection.Add(_MBI_AnalysisCenter);
            }

            menuItemCollection.Add(new FlatMenuStripSeparator());


            _MBI_ChartTemplates = CreateMenuItem(this, TcTextTranslation.
                                                 ArabizingFormText("نماذج الشارت", 181)
                                                 , ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_ChartTemplate);
            menuItemCollection.Add(_MBI_ChartTemplates);


            // Added for every user. FeatureType.MyDrawings is only stored on the item here.
            _MBI_MyDrawings = CreateMenuItem(this
            , TcTextTranslation.ArabizingFormText("الرسومات", 238), ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_MyDrawings, null,MBI_MyDrawings_Click);
            _MBI_MyDrawings.FeatureType = FeatureType.MyDrawings;
            menuItemCollection.Add(_MBI_MyDrawings);

            menuItemCollection.Add(new FlatMenuStripSeparator());

            // Its children are appended in the AdvanceOptions region, after this list has been
            // added to the menu.
            _MBI_AdvanceOptions = CreateMenuItem(this
            , TcTextTranslation.ArabizingFormText("الخيارت الخاصة", 217), ObtaRia.Main.CurrentTheme.Chart_Toolbar_Live_AutoHide_AdvanceOptions);
            menuItemCollection.Add(_MBI_AdvanceOptions);

            menuItemCollection.Add(new FlatMenuStripSeparator());

            #region Y Axis

            _MBI_YAxisScale = CreateMenuItem(this
            , TcTextTranslation.ArabizingFormText("مقياس المحور الصادي", 87), ObtaRia.Main.CurrentTheme.Chart_ContextMenu_YaxisScale);
            menuItemCollection.Add(_MBI_YAxisScale);

            // Its click goes through MBI_InvertScale_Click, which logs before raising
            // MBI_InvertScaleClick.
            _MBI_InvertScale = CreateMenuItem(this
            , TcTextTranslation.ArabizingFormText("عكس المحور الصادي", 319), ObtaRia.Main.CurrentTheme.InvertScaleIcon
            , null,MBI_InvertScale_Click);
            menuItemCollection.Add(_MBI_InvertScale);

            // Its click goes to MBI_RescaleYAxis_Click, which logs a chart-center or chart message
            // and then raises MBI_RescaleYAxisClick.
            _MBI_Reset_X_Y_axes = CreateMenuItem(this, TcTextTranslation.ArabizingFormText("إعادة ضبط المحاور", 231)
            , ObtaRia.Main.CurrentTheme.Chart_ContextMenu_ResetAxes, null, MBI_RescaleYAxis_Click);
            menuItemCollection.Add(_MBI_Reset_X_Y_axes);
            #endregion

            menuItemCollection.Add(new FlatMenuStripSeparator());

            _MBI_Properties  = CreateMenuItem(this
            , TcTextTranslation.ArabizingFormText("خصائص الشارت", 91), ObtaRia.Main.CurrentTheme.Chart_ContextMenu_Properties, null, MBI_Properties_Click);
            menuItemCollection.Add(_MBI_Properties);

            // One AddRange for all top-level entries. Items skipped by an authorization check were
            // never put in the list, so they are absent from the menu rather than hidden.
            base.MenuItems.AddRange(menuItemCollection.ToArray());


            #region TechnicalDrawing

            // Built unconditionally so its public field and the matching setter work in both
            // variants.
            _MBI_TechnicalDrawingsTools_SyncDrawingsAndCrossHair = CreateMenuSubItem(
              TcTextTranslation.ArabizingFormText("مزامنة الرسومات الفنية الخطوط المتصالبة", 152), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_SyncDrawingsAndCrossHair, null, MBI_SyncDrawingAndCrossHair_Click);
            // Only the chart-center variant lists the sync item at the top of the drawing submenu,
            // followed by a separator.
            if (isChartCenter)
            {
                _MBI_TechnicalDrawingsTools.MenuItems.Add(_MBI_TechnicalDrawingsTools_SyncDrawingsAndCrossHair);
                _MBI_TechnicalDrawingsTools.MenuItems.Add(new FlatMenuStripSeparator());
            }


            // Groups are appended in the order Infos enumerates them. Each group's Visible is read
            // only here, so a later change has no effect on this menu.
            foreach(var groupInfo in TechnicalDrawingsConfigurations.Instance.Infos)
            {
                if(!groupInfo.Visible)
                {
                    continue;
                }

                // Stays null only on paths that continue, so the Add after the if/else never
                // receives null from this loop.
                FlatContextMenuSubItem dropDown = null;

                // Grid groups get a hosted grid drop-down, and separator entries become plain
                // separators that skip the Add below. Every other group becomes a submenu, or a
                // single item if it has one drawing.
                if(groupInfo is clsGridGroupInfo)
                {
                    dropDown = CreateGridDropDown((clsGridGroupInfo)groupInfo);
                }
                else if(groupInfo is clsGroupSeparator)
                {
                    // A separator entry has no drop-down item, so the separator is added directly
                    // and the loop moves on.
                    _MBI_TechnicalDrawingsTools.MenuItems.Add(new FlatMenuStripSeparator());
                    continue;
                }
                else
                {
                    dropDown = CreateNormalGroupDropDown(groupInfo);
                }

                _MBI_TechnicalDrawingsTools.MenuItems.Add(dropDown);
            }


            // Measure and magnet are created with null handler arguments and wired with += on the
            // following line, which has the same effect as passing the handler.
            _MBI_TechnicalDrawings_Measure_Candle = CreateMenuSubItem(TcTextTranslation.
                                                                      ArabizingFormText("قياس الشمعة", 219),
                                                                      ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_Measure, null, null);
            _MBI_TechnicalDrawings_Measure_Candle.Click += MBI_MeasureCandle_Click;

            // The icon given here stays as set. The MagnetActive property changes only the item's
            // Checked state.
            _MBI_TechnicalDrawings_Magnet =   CreateMenuSubItem(
                TcTextTranslation.ArabizingFormText("خاصية المغناطيس", 114)
                , ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Magnet_Without, null, null);
            _MBI_TechnicalDrawings_Magnet.Click += MBI_Magnet_Click;

            // The four toggles are built in the order keep, hide, lock, erase, and are appended in
            // that same order after measure and magnet.
            _MBI_TechnicalDrawingsTools_KeepDrawing = CreateMenuSubItem(
              TcTextTranslation.ArabizingFormText("استمر في الرسم", 109), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_KeepDrawing, null, MBI_KeepDrawing_Click);
            _MBI_TechnicalDrawingsTools_HideDrawing = CreateMenuSubItem(TcTextTranslation.
                                                                        ArabizingFormText("إخفاء الرسومات", 110), ObtaRia.Main.
                                                                        CurrentTheme.Chart_Toolbar_TechnicalDrawings_HideDrawings, null, MBI_HideDrawing_Click);
            _MBI_TechnicalDrawingsTools_LockDrawing = CreateMenuSubItem(TcTextTranslation.
                                                                        ArabizingFormText("قفل الرسومات", 125), ObtaRia.Main.CurrentTheme.Chart_InChartToolbar_UnLockObject, null, MBI_LockDrawing_Click);
            _MBI_TechnicalDrawingsTools_EraserDrawing = CreateMenuSubItem(TcTextTranslation.
                                                                          ArabizingFormText("مسح الرسومات", 112), ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_ErazerDrawings, null, MBI_EraseDrawings_Click);
            // These items follow every configured group, so they sit at the bottom of the drawing
            // submenu.
            _MBI_TechnicalDrawingsTools.MenuItems.Add(_MBI_TechnicalDrawings_Measure_Candle);
            _MBI_TechnicalDrawingsTools.MenuItems.Add(_MBI_TechnicalDrawings_Magnet);


            _MBI_TechnicalDrawingsTools.MenuItems.Add(_MBI_TechnicalDrawingsTools_KeepDrawing);
            _MBI_TechnicalDrawingsTools.MenuItems.Add(_MBI_TechnicalDrawingsTools_HideDrawing);
            _MBI_TechnicalDrawingsTools.MenuItems.Add(_MBI_TechnicalDrawingsTools_LockDrawing);
            _MBI_TechnicalDrawingsTools.MenuItems.Add(_MBI_TechnicalDrawingsTools_EraserDrawing);

            #endregion

            #region Indicator

            // The category items must exist before ReloadFavouriteIndicators runs, because that
            // method re-adds these four fields after the favourites.
            _MBI_TechnicalIndicators  = CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("المؤشرات التقنية", 327)
            , null, MBI_TechnicalIndicators_Activate);
            _MBI_FinancialIndicators  = CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("المؤشرات المالية", 328)
            , null, MBI_FinancialIndicators_Activate);
            _MBI_ComparisonIndicators = CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("مؤشرات المقارنة", 330)
            , null, MBI_ComparisonIndicators_Activate);
            _MBI_OtherIndicators      = CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("مؤشرات أخرى", 144)
            , null, MBI_OtherIndicators_Activate);

            // First fill of the favourites submenu. It must follow the four assignments above,
            // since it adds those fields by reference.
            ReloadFavouriteIndicators();

            #endregion

            #region MA

            // Every moving-average item has a null Tag, so subscribers tell them apart only by
            // which event fires. For example, the simple 50 entry raises MBI_Simple50Activate.
            _MBI_MovingAverages.MenuItems.AddRange(new ToolStripItem[]{
                                                                       CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("بسيط 10", 146), null, MBI_Simple10_Activate),
                                                                       CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("بسيط 20",147), null, MBI_Simple20_Activate),
                                                                       CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("بسيط 35",148), null, MBI_Simple35_Activate),
                                                                       CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("بسيط 50", 149), null, MBI_Simple50_Activate),
                                                                       CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("بسيط 100", 150), null, MBI_Simple100_Activate),
                                                                       CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("بسيط 200", 151), null, MBI_Simple200_Activate),

                                                                       new FlatMenuStripSeparator(),

                                                                       CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("بسيط مخصص", 152), null,
                                                                                                     MBI_SimpleCustom_Activate),

                                                                       new FlatMenuStripSeparator(),

                                                                       CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("اسي 10", 153), null, MBI_Exponential10_Activate),
                                                                       CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("اسي 20",154), null, MBI_Exponential20_Activate),
                                                                       CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("اسي 35",155), null, MBI_Exponential35_Activate),
                                                                       CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("اسي 50", 156), null, MBI_Exponential50_Activate),
                                                                       CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("اسي 100", 157), null, MBI_Exponential100_Activate),
                                                                       CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("اسي 200", 158), null, MBI_Exponential200_Activate),

                                                                       new FlatMenuStripSeparator(),

                                                                       CreateMenuSubItemWithoutImage(TcTextTranslation.
                                                                                                     ArabizingFormText("   اسي مخصص", 159), null, MBI_ExponentialCustom_Activate)});
            #endregion

            #region VolumeProfile

            // The fixed-range item is created without a handler and wired on the next line.
            _MBI_VolumeProfile_FixedRange = CreateMenuSubItem(
              TcTextTranslation.ArabizingFormText("نطاق ثابت", 301), ObtaRia.Main.CurrentTheme.VolumeProfile_FixedRange, null, null);
            _MBI_VolumeProfile_FixedRange.Click += MBI_VolumeProfileFixedRangeClick;

            // Stored in a field, then placed between the fixed-range item and the other two.
            ctrl_FlatMenuStripSeparator24 = new FlatMenuStripSeparator();

            _MBI_VolumeProfile_VisibleRange = CreateMenuSubItem(
              TcTextTranslation.ArabizingFormText("عرض النطاق", 302), ObtaRia.Main.CurrentTheme.VolumeProfile_VisibleRange, null, null);

            _MBI_VolumeProfile_VisibleRange.Click += MBI_VolumeProfileVisibleRangeClicked;

            _MBI_VolumeProfile_IntradaySession = CreateMenuSubItem(
              TcTextTranslation.ArabizingFormText("جلسة التداول", 303), ObtaRia.Main.CurrentTheme.VolumeProfile_IntradaySession, null, null);
            _MBI_VolumeProfile_IntradaySession.Click += MBI_VolumeProfileIntradaySessionClicked;

            // Shown order: fixed range, separator, visible range, intraday session.
            _MBI_VolumeProfile.MenuItems.AddRange(new ToolStripItem[] { _MBI_VolumeProfile_FixedRange,
                                                                        ctrl_FlatMenuStripSeparator24,
                                                                        _MBI_VolumeProfile_VisibleRange,
                                                                        _MBI_VolumeProfile_IntradaySession});

            #endregion

            #region PriceStyle

            // Each price-style child stores its StockRenderType in Tag and also raises its own
            // event, so a subscriber can use either to tell the styles apart.
            _MBI_PriceStyle.MenuItems.AddRange(new ToolStripItem[]{
                                                              CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("خط", 142),StockRenderType.Line, MBI_Line_Activate),

                                                              CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("أقل-أعلى-الإقفال", 141),StockRenderType.HLC, MBI_HLC_Activate),

                                                              CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("الافتتاح-الأعلى‎-الأقل‎-الإقفال", 140)
                                                              , StockRenderType.OHLC, MBI_OHLC_Activate),

                                                              CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("شمعة", 139), StockRenderType.CandleStick, MBI_CandleStick_Activate),

                                                              CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("هايكن آشي", 75), StockRenderType.HeikinAshiStick, MBI_HeikinAshiStick_Activate),

                                                              CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("شموع مفرغة", 76)
                                                              , StockRenderType.HollowStick, MBI_HollowStick_Activate),

                                                              CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("رينكو", 99)
                                                              , StockRenderType.RenkoStick, MBI_Renko_Activate),

                                                              CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("نقطة و شكل", 129)
                                                              , StockRenderType.PointAnsFigureStick, MBI_PointAnsFigure_Activate),

                                                              CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("كاجي", 132)
                                                              , StockRenderType.KagiStick, MBI_Kagi_Activate),

                                                              CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("خط متقطع", 136)
                                                              ,StockRenderType.LineBreakStick, MBI_LineBreak_Activate)});

            #endregion

            #region SmartTools

            // Each scanner item is wired to its own event. All four sit under the parent that is
            // hidden below.
            _MBI_SmartTools_Pattern = CreateMenuSubItem(
              TcTextTranslation.ArabizingFormText("فاحص الانماط", 260), ObtaRia.Main.CurrentTheme.Chart_AdvancedTools_Pattern_Image, null, null);
            _MBI_SmartTools_Pattern.Click += MBI_SmartTool_Patterns_Activate;
            _MBI_SmartTools_Harmonics = CreateMenuSubItem(TcTextTranslation.
                                                          ArabizingFormText("فاحص الهارمونيك", 264)
                                                          , ObtaRia.Main.CurrentTheme.Chart_AdvancedTools_XabcdScanner_Image, null, null);
            _MBI_SmartTools_Harmonics.Click += MBI_SmartTool_Harmonics_Activate;
            _MBI_SmartTools_XABCD = CreateMenuSubItem(
              TcTextTranslation.ArabizingFormText("فاحص الاكس ايه بي سي دي", 261)
            , ObtaRia.Main.CurrentTheme.Chart_AdvancedTools_XABCD_Image, null, null);
            _MBI_SmartTools_XABCD.Click += MBI_SmartTool_XABCD_Activate;
            _MBI_SmartTools_ABCD = CreateMenuSubItem(
              TcTextTranslation.ArabizingFormText("فاحص الاي بي سي دي", 262)
            , ObtaRia.Main.CurrentTheme.Chart_AdvancedTools_ABCD_Image, null, null);
            _MBI_SmartTools_ABCD.Click += MBI_SmartTool_ABCD_Activate;


            // A separator splits the pattern and harmonics scanners from the XABCD and ABCD ones.
            _MBI_SmartTools.MenuItems.AddRange(new ToolStripItem[]{ _MBI_SmartTools_Pattern, _MBI_SmartTools_Harmonics,
                                                                    new FlatMenuStripSeparator(), _MBI_SmartTools_XABCD, _MBI_SmartTools_ABCD});

            // Hidden after being added and filled, so showing the group later only needs Visible
            // set to true.
            _MBI_SmartTools.Visible = false;


            // Hidden in the same way. Once shown, its click still routes to
            // MBI_IndicatorBuilderClick.
            _MBI_IndicatorsBuilder.Visible = false;



            #endregion

            #region Templates

            // Open, save and save-as carry FeatureType.SaveOpenChartTemplate. The recent item gets
            // no FeatureType here.
            _MBI_ChartTemplates_Open = CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("فتح تنسيق نموذج", 182)
            , null, MBI_OpenChartTemplate_Activate);
            _MBI_ChartTemplates_Open.FeatureType = FeatureType.SaveOpenChartTemplate;
            _MBI_ChartTemplates_Save = CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("حفظ نموذج", 183)
            , null, MBI_SaveChartTemplate_Activate);
            _MBI_ChartTemplates_Save.FeatureType = FeatureType.SaveOpenChartTemplate;
            _MBI_ChartTemplates_SaveAs = CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("حفظ النموذج باسم", 184)
            , null, MBI_SaveChartTemplateAs_Activate);
            _MBI_ChartTemplates_SaveAs.FeatureType = FeatureType.SaveOpenChartTemplate;
            _MBI_ChartTemplates_Recent = CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("اخر الملفات المستخدمة", 185), null, null);

            _MBI_ChartTemplates.MenuItems.AddRange(new ToolStripItem[]{
                                                   _MBI_ChartTemplates_Open,
                                                   new FlatMenuStripSeparator(),
                                                   _MBI_ChartTemplates_Save,
                                                   _MBI_ChartTemplates_SaveAs,
                                                   new FlatMenuStripSeparator(),
                                                   _MBI_ChartTemplates_Recent});

            #endregion

            #region AdvanceOptions

            // Advanced items are created first and attached in a fixed order further down, some of
            // them behind authorization checks.
            _MBI_AdvanceOptions_MoveChart = CreateMenuSubItem(
              TcTextTranslation.ArabizingFormText("تحريك الشارت", 218), ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_MoveChart, null, null);
            _MBI_AdvanceOptions_MoveChart.Click += MBI_MoveChart_Click;


            _MBI_AdvanceOptions_PriceLine = CreateMenuSubItem(
              TcTextTranslation.ArabizingFormText("خط السعر", 242), ObtaRia.Main.CurrentTheme.Chart_Toolbar_PriceLine_Toggle, null, null);
            _MBI_AdvanceOptions_PriceLine.Click += MBI_PriceLine_Click;
            _MBI_AdvanceOptions_ExtendedTradingSession = CreateMenuSubItem(
              TcTextTranslation.ArabizingFormText("جلسة التداول الممتد", 326), ObtaRia.Main.CurrentTheme.Chart_ToolBar_ExtendedSession, null, null);
            _MBI_AdvanceOptions_ExtendedTradingSession.Click += MBI_ExtendedSession_Click;

            _MBI_AdvanceOptions_SessionBreaks = CreateMenuSubItem(
              TcTextTranslation.ArabizingFormText("فواصل الجلسة", 276), ObtaRia.Main.CurrentTheme.Chart_Toolbar_Chart_Session_Breaks, null, null);
            _MBI_AdvanceOptions_SessionBreaks.Click += MBI_SessionBreaks_Click;


            _MBI_AdvanceOptions_YearBreaks = CreateMenuSubItem(
              TcTextTranslation.ArabizingFormText("فواصل العام", 320), ObtaRia.Main.CurrentTheme.Chart_Toolbar_Chart_Yearly_Session_Breaks, null, null);
            _MBI_AdvanceOptions_YearBreaks.Click += MBI_YearBreaks_Click;


            _MBI_AdvanceOptions_ShowCompanyAnnouncement = CreateMenuSubItem(
              TcTextTranslation.ArabizingFormText("إظهار أخبار الشركة", 265), ObtaRia.Main.CurrentTheme.Chart_Toolbar_News, null, null);
            _MBI_AdvanceOptions_ShowCompanyAnnouncement.Click += MBI_ShowCompanyNews_Click;


            _MBI_AdvanceOptions_ShowHideMarketDepth = CreateMenuSubItem(
              TcTextTranslation.ArabizingFormText("إضهار/إخفاء عمق السوق", 290), ObtaRia.Main.
                                                  CurrentTheme.Chart_Toolbar_ChartExtra_ShowHideMarketDepth, null, null);
            _MBI_AdvanceOptions_ShowHideMarketDepth.Click += MBI_ShowHideMarketDepth_Click;

            // The trading settings parent has no click handler. It only groups the four show/hide
            // items attached below.
            _MBI_AdvanceOptions_TradingSettings = CreateMenuSubItem(
              TcTextTranslation.ArabizingFormText("إعدادات التداول", 295), ObtaRia.Main.
                                                    CurrentTheme.Chart_Toolbar_ChartExtra_Trading_ChartProperties, null, null);
            _MBI_AdvanceOptions_ShowHideTradingPositions = CreateMenuSubItem(TcTextTranslation.
                                                                             ArabizingFormText("إظهار المراكز", 297), ObtaRia.Main.
                                                                             CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars, null, null);
            _MBI_AdvanceOptions_ShowHideTradingPositions.Click += MBI_ShowHideTradingPositions_Click;
            _MBI_AdvanceOptions_ShowHideTradingOrders = CreateMenuSubItem(
              TcTextTranslation.ArabizingFormText("إظهار الأوامر", 298), ObtaRia.Main.
                                                   CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars, null, null);
            _MBI_AdvanceOptions_ShowHideTradingOrders.Click += MBI_ShowHideTradingOrders_Click;
            _MBI_AdvanceOptions_ShowHideTradingTransactions = CreateMenuSubItem(TcTextTranslation.
                                                                                ArabizingFormText("إظهار معاملات التداول", 299)
                                                                                , ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars, null, null);
            _MBI_AdvanceOptions_ShowHideTradingTransactions.Click += MBI_ShowHideTradingTransactions_Click;
            _MBI_AdvanceOptions_ShowHideSmartOrders = CreateMenuSubItem(
              TcTextTranslation.ArabizingFormText("إظهار الأوامر الذكية", 307), ObtaRia.Main.
                                                    CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars, null, null);
            _MBI_AdvanceOptions_ShowHideSmartOrders.Click += MBI_ShowHideSmartOrders_Click;
            // Each show/hide child raises its own event. The Opening handler later controls the
            // visibility of the parent and of the transactions and smart-orders children.
            _MBI_AdvanceOptions_TradingSettings.MenuItems.AddRange(new ToolStripItem[]{_MBI_AdvanceOptions_ShowHideTradingPositions,
                                                                                        _MBI_AdvanceOptions_ShowHideTradingOrders,
                                                                                        _MBI_AdvanceOptions_ShowHideTradingTransactions,
                                                                                        _MBI_AdvanceOptions_ShowHideSmartOrders});

            // Overlay volume is created for every user but attached only with OverlayVolume
            // authorization.
            _MBI_AdvanceOptions_OverlayVolume = CreateMenuSubItem(
              TcTextTranslation.ArabizingFormText("تغطية التداول", 8), ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_OverlayVolume, null, null);
            _MBI_AdvanceOptions_OverlayVolume.Click += MBI_ShowHideOverlayVolume_Click;

            // Chart values and data box are attached for every user, between two separators.
            _MBI_ChartValuesScreen = CreateMenuSubItem(
              TcTextTranslation.ArabizingFormText("شاشة قيم الشارت", 11), ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_ChartValues, null, null);
            _MBI_ChartValuesScreen.Click += MBI_ChartValues_Click;

            _MBI_DataBoxScreen = CreateMenuSubItem(
              TcTextTranslation.ArabizingFormText("صندوق البيانات", 9), ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_DataBox, null, null);
            _MBI_DataBoxScreen.Click += MBI_DataBox_Click;

            #region Compare With

            _MBI_AdvanceOptions_CompareWith = CreateMenuSubItem(
              TcTextTranslation.ArabizingFormText("مقارنة مع", 225), ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_CompareWith, null, null);

            // Each index item gets a null icon, its own click event and its own FeatureType.
            _MBI_AdvanceOptions_CompareWith_GeneralIndex = CreateMenuSubItem(
              TcTextTranslation.ArabizingFormText("مؤشر عام", 226), null, null, null);
            _MBI_AdvanceOptions_CompareWith_GeneralIndex.Click += MBI_CompareWithGeneralIndex_Click;
            _MBI_AdvanceOptions_CompareWith_GeneralIndex.FeatureType = FeatureType.CompareIndexWithGeneralIndex;

            _MBI_AdvanceOptions_CompareWith_SectorIndex = CreateMenuSubItem(
              TcTextTranslation.ArabizingFormText("مؤشر القطاع", 227), null, null, null);
            _MBI_AdvanceOptions_CompareWith_SectorIndex.Click += MBI_CompareWithSectorIndex_Click;
            _MBI_AdvanceOptions_CompareWith_SectorIndex.FeatureType = FeatureType.CompareIndexWithIndustryIndex;

            _MBI_AdvanceOptions_CompareWith_CompanyIndex = CreateMenuSubItem(
              TcTextTranslation.ArabizingFormText("مؤشر الشركة", 239), null, null, null);
            _MBI_AdvanceOptions_CompareWith_CompanyIndex.Click += MBI_CompareWithCompanyIndex_Click;
            _MBI_AdvanceOptions_CompareWith_CompanyIndex.FeatureType = FeatureType.CompareIndexWithCompanyIndex;

            #endregion Compare With Index.

            // The extra-space items are built inline and have no fields, so they are reachable
            // only through their events.
            _MBI_AdvanceOptions.MenuItems.Add(CreateMenuSubItem(TcTextTranslation.ArabizingFormText("إضافة مسافة على اليسار", 202), ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_ExtraSpaceLeft, null, MBI_AddExtraSpace_Click));
            _MBI_AdvanceOptions.MenuItems.Add(CreateMenuSubItem(TcTextTranslation.ArabizingFormText("إزالة المسافة في اليسار", 203), ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_ExtraSpaceRight, null, MBI_RemoveExtraSpace_Click));

            _MBI_AdvanceOptions.MenuItems.Add(new FlatMenuStripSeparator());

            _MBI_AdvanceOptions.MenuItems.Add(_MBI_AdvanceOptions_MoveChart);
            _MBI_AdvanceOptions.MenuItems.Add(_MBI_AdvanceOptions_PriceLine);
            _MBI_AdvanceOptions.MenuItems.Add(_MBI_AdvanceOptions_ExtendedTradingSession);
            _MBI_AdvanceOptions.MenuItems.Add(_MBI_AdvanceOptions_SessionBreaks);
            _MBI_AdvanceOptions.MenuItems.Add(_MBI_AdvanceOptions_YearBreaks);
            // Company announcements appear only with that authorization. The separator after it is
            // added in either case.
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.CompanyAnnouncements))
            {
                _MBI_AdvanceOptions.MenuItems.Add(_MBI_AdvanceOptions_ShowCompanyAnnouncement);
            }
            _MBI_AdvanceOptions.MenuItems.Add(new FlatMenuStripSeparator());
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.MarketDepth))
            {
                _MBI_AdvanceOptions.MenuItems.Add(_MBI_AdvanceOptions_ShowHideMarketDepth);
            }
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.Trading))
            {
                _MBI_AdvanceOptions.MenuItems.Add(_MBI_AdvanceOptions_TradingSettings);
            }
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.OverlayVolume))
            {
                _MBI_AdvanceOptions.MenuItems.Add(_MBI_AdvanceOptions_OverlayVolume);
            }
            // For example, a user with market depth but neither trading nor overlay volume still
            // gets this separator after the market-depth item.
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.OverlayVolume) || AuthorizationService.Instance.IsAuthorized(FeatureType.Trading)
                || AuthorizationService.Instance.IsAuthorized(FeatureType.MarketDepth))
            {
                _MBI_AdvanceOptions.MenuItems.Add(new FlatMenuStripSeparator());
            }

            _MBI_AdvanceOptions.MenuItems.Add(_MBI_ChartValuesScreen);
            _MBI_AdvanceOptions.MenuItems.Add(_MBI_DataBoxScreen);
            _MBI_AdvanceOptions.MenuItems.Add(new FlatMenuStripSeparator());


            // Refresh, save-as-image and print are inline items without fields, and each raises
            // its own event.
            _MBI_AdvanceOptions.MenuItems.Add(CreateMenuSubItem(
              TcTextTranslation.ArabizingFormText("تحديث الشارت", 10), ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_RefreshChart, null, MBI_RefreshData_Click));

            _MBI_AdvanceOptions.MenuItems.Add(CreateMenuSubItem(
              TcTextTranslation.ArabizingFormText("حفظ الشارت كتصوير", 188), ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_SaveAsImage, null, MBI_SaveAsImage_Click));

            _MBI_AdvanceOptions.MenuItems.Add(CreateMenuSubItem(
              TcTextTranslation.ArabizingFormText("طباعة الشارت", 221), ObtaRia.Main.CurrentTheme.Chart_Toolbar_ChartExtra_Print, null, MBI_Print_Click));


            // Replay carries FeatureType.Replay and is attached for every user.
            _MBI_AdvanceOptions_ReplayBars = CreateMenuSubItem(
              TcTextTranslation.ArabizingFormText("إعادة تشغيل الشارت", 329), ObtaRia.Main.CurrentTheme.Chart_ReplayBars_ReplayIcon, null, MBI_ReplayBars_Click);
            _MBI_AdvanceOptions_ReplayBars.FeatureType = FeatureType.Replay;
            _MBI_AdvanceOptions.MenuItems.Add(_MBI_AdvanceOptions_ReplayBars);


            _MBI_AdvanceOptions.MenuItems.Add(new FlatMenuStripSeparator());
            _MBI_AdvanceOptions.MenuItems.Add(_MBI_AdvanceOptions_CompareWith);

            // Each scale item keeps its ScaleType in Tag. Its handler logs before raising the
            // event.
            _MBI_YAxisScale_Linear = CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("خطي-عادي", 88), ScaleType.Linear, MBI_Linear_Click);
            _MBI_YAxisScale_Log = CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("لوغريتمي", 89), ScaleType.Logarithmic, MBI_Logarithmic_Click);
            _MBI_YAxisScale_SquareRoot = CreateMenuSubItemWithoutImage(TcTextTranslation.ArabizingFormText("الجذر التربيعي", 90), ScaleType.SquareRoot, MBI_SquareRoot_Click);
            // Attached last. The parent was already placed in the top-level menu, so these
            // children appear the first time it opens.
            _MBI_YAxisScale.MenuItems.AddRange(new ToolStripItem[]{_MBI_YAxisScale_Linear, _MBI_YAxisScale_Log, _MBI_YAxisScale_SquareRoot});

            #endregion
        }

        /// <summary>
        /// Runs before the menu shows. It recomputes trading item visibility from
        /// BrokersController, then rebuilds intervals and periods so entries added or removed since
        /// the last opening are reflected.
        /// </summary>
        private void ctrl_ChartContextMenu_Opening(object sender, CancelEventArgs e)
        {
            // Without trading authorization these items keep whatever visibility they had. The
            // trading settings parent is not even in the menu then.
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.Trading))
            {
                // When not connected, the parent is hidden; when connected,
                // ShowPositionsAndOrdersOnChart decides. The positions and orders children keep
                // their own visibility.
                _MBI_AdvanceOptions_TradingSettings.Visible = TickerChartLive.Services.Trading.BrokersController.IsConnectedWithBroker() ?
                    TickerChartLive.Services.Trading.BrokersController.ShowPositionsAndOrdersOnChart() : false;
                // Same rule for the transactions item, with ShowTransactionsOnChart as the
                // deciding call.
                _MBI_AdvanceOptions_ShowHideTradingTransactions.Visible = TickerChartLive.Services.Trading.BrokersController.IsConnectedWithBroker() ?
                                                                         TickerChartLive.Services.Trading.BrokersController.ShowTransactionsOnChart() : false;
                // Smart orders need both a connection and IsSmartOrderSupported before
                // ShowSmartOrdersOnChart decides, and either failing hides the item.
                // IsConnectedWithBroker is queried again for each of the three items.
                _MBI_AdvanceOptions_ShowHideSmartOrders.Visible = TickerChartLive.Services.Trading.BrokersController.IsConnectedWithBroker() &&
                                                        TickerChartLive.Services.Trading.BrokersController.IsSmartOrderSupported() ?
                                                        TickerChartLive.Services.Trading.BrokersController.ShowSmartOrdersOnChart() : false;

            }
            // Both methods clear before refilling, so repeated openings do not duplicate entries.
            FillIntervalsItems();
            FillPeriodsItems();
        }

        #region Indicators

        /// <summary>
        /// Refreshes the favourites each time the indicator submenu drops down.
        /// </summary>
        private void ContextMenuChart_Indicators_Opening(object sender, EventArgs e)
        {
            ReloadFavouriteIndicators();
        }

        /// <summary>
        /// Rebuilds the indicator submenu in order: favourites, a separator, the technical,
        /// financial and comparison categories, another separator, then the other-indicators item.
        /// It finishes by recalculating the submenu size.
        /// </summary>
        private void ReloadFavouriteIndicators()
        {
            // Also removes the four reused category items, which are added back below.
            _MBI_Indicators.MenuItems.Clear();

            foreach (var item in ChartIndicatorsService.Instance.GetFavoriteIndicators())
            {
                // Each favourite shows item.Name and keeps item.NameWithParam in Tag for
                // MBI_IndicatorActivate subscribers.
                var indicatorItem = AddMenuSubItemWithoutImage(_MBI_Indicators, item.Name, item.NameWithParam, MBI_Indicator_Activate);
                // Item2 of the returned tuple is stored as the favourite item's FeatureType.
                var lAuthorizedIndicator = ChartIndicatorsService.Instance.IsAuthorizedIndicator(item.NameWithParam);
                indicatorItem.FeatureType = lAuthorizedIndicator.Item2;
            }

            // With no favourites, the submenu starts with this separator.
            _MBI_Indicators.AddSeparator();
            _MBI_Indicators.MenuItems.Add(_MBI_TechnicalIndicators);
            _MBI_Indicators.MenuItems.Add(_MBI_FinancialIndicators);
            _MBI_Indicators.MenuItems.Add(_MBI_ComparisonIndicators);
            _MBI_Indicators.AddSeparator();
            _MBI_Indicators.MenuItems.Add(_MBI_OtherIndicators);

            // CalculateSize measures the new items with a Graphics. The using block disposes the
            // Graphics from CreateGraphics right after.
            using (var g = CreateGraphics())
            {
                _MBI_Indicators.CalculateSize(g);
            }
        }

        #endregion

        #region Interval

        /// <summary>
        /// Rebuilds the interval submenu from ChartIntervalsService in six groups: sub-hour
        /// intraday, whole-hour intraday, day, week, month, then one-for-all and custom
        /// increasing-volume together. A custom-interval entry ends the list. Custom intervals in
        /// the first five groups get a removable item.
        /// </summary>
        private void FillIntervalsItems()
        {
            // Clearing first lets this method run on every opening without duplicating children.
            _MBI_Interval.MenuItems.Clear();


            // All six collections are fetched on each call, so the menu matches the service as of
            // the opening.
            var intradayIntervals               = ChartIntervalsService.Instance.GetChartIntervals(EnumIntervals.IntrayIntervals               );
            var dayIntervals                    = ChartIntervalsService.Instance.GetChartIntervals(EnumIntervals.DayIntervals                  );
            var weekIntervals                   = ChartIntervalsService.Instance.GetChartIntervals(EnumIntervals.WeekIntervals                 );
            var monthIntervals                  = ChartIntervalsService.Instance.GetChartIntervals(EnumIntervals.MonthIntervals                );
            var oneForAllIntervals              = ChartIntervalsService.Instance.GetChartIntervals(EnumIntervals.OneForAllIntervals            );
            var customIncreasingVolumeIntervals = ChartIntervalsService.Instance.GetChartIntervals(EnumIntervals.CustomIncreasingVolumeIntervals);



            // Intraday intervals are walked twice and split by IntervalRepeat % 60. A repeat of 15
            // gives 15 and goes in this first group, while 60 or 120 give 0 and go in the second.
            foreach (var intradayInterval in intradayIntervals.Values )
            {
                if (intradayInterval.IntervalRepeat  % 60 != 0)
                {
                    // Custom intervals get an item with a remove image whose click raises
                    // MBI_RemoveCustomIntervalClick. Built-in intervals get a plain item.
                    if (intradayInterval.IsCustomInterval)
                    {
                        AddMenuSubItemWithRemoveOption(_MBI_Interval, intradayInterval.IntervalCaption, intradayInterval, MBI_Interval_Click, CustomInterval_RemoveImageClick);
                    }
                    else
                    {
                        AddMenuSubItemWithoutImage(_MBI_Interval, intradayInterval.IntervalCaption, intradayInterval, MBI_Interval_Click);
                    }
                }
            }

            // Separators are added whether or not the neighbouring groups have items.
            _MBI_Interval.AddSeparator();

            // This second pass reads intradayIntervals again and keeps repeats divisible by 60,
            // which also takes in a repeat of 0.
            foreach (var dayInterval in intradayIntervals.Values)
            {
                if (dayInterval.IntervalRepeat % 60 == 0) //Hour repeat equal with OR Great than
                {
                    if (dayInterval.IsCustomInterval)
                    {
                        AddMenuSubItemWithRemoveOption(_MBI_Interval, dayInterval.IntervalCaption, dayInterval, MBI_Interval_Click, CustomInterval_RemoveImageClick);
                    }
                    else
                    {
                        AddMenuSubItemWithoutImage(_MBI_Interval, dayInterval.IntervalCaption, dayInterval, MBI_Interval_Click);
                    }
                }
            }

            _MBI_Interval.AddSeparator();

            // Day, week and month intervals are listed in full, each group after its own
            // separator.
            foreach (var dayInterval in dayIntervals.Values)
            {
                if (dayInterval.IsCustomInterval)
                {
                    AddMenuSubItemWithRemoveOption(_MBI_Interval, dayInterval.IntervalCaption, dayInterval, MBI_Interval_Click, CustomInterval_RemoveImageClick);
                }
                else
                {
                    AddMenuSubItemWithoutImage(_MBI_Interval, dayInterval.IntervalCaption, dayInterval, MBI_Interval_Click);
                }
            }

            _MBI_Interval.AddSeparator();

            foreach (var weekInterval in weekIntervals.Values)
            {
                if (weekInterval.IsCustomInterval)
                {
                    AddMenuSubItemWithRemoveOption(_MBI_Interval, weekInterval.IntervalCaption, weekInterval, MBI_Interval_Click, CustomInterval_RemoveImageClick);
                }
                else
                {
                    AddMenuSubItemWithoutImage(_MBI_Interval, weekInterval.IntervalCaption, weekInterval, MBI_Interval_Click);
                }
            }

            _MBI_Interval.AddSeparator();

            foreach (var monthInterval in monthIntervals.Values)
            {
                if (monthInterval.IsCustomInterval)
                {
                    AddMenuSubItemWithRemoveOption(_MBI_Interval, monthInterval.IntervalCaption, monthInterval, MBI_Interval_Click, CustomInterval_RemoveImageClick);
                }
                else
                {
                    AddMenuSubItemWithoutImage(_MBI_Interval, monthInterval.IntervalCaption, monthInterval, MBI_Interval_Click);
                }
            }

            _MBI_Interval.AddSeparator();

            // One-for-all and custom increasing-volume intervals share one group with no separator
            // between them. Neither kind ever gets the remove option.
            foreach (var oneIntervalForAll in oneForAllIntervals.Values)
            {
                AddMenuSubItemWithoutImage(_MBI_Interval, oneIntervalForAll.IntervalCaption, oneIntervalForAll, MBI_Interval_Click);
            }


            foreach (var customIncreasingVolumeInterval in customIncreasingVolumeIntervals.Values)
            {
                AddMenuSubItemWithoutImage(_MBI_Interval, customIncreasingVolumeInterval.IntervalCaption, customIncreasingVolumeInterval, MBI_Interval_Click);
            }

            _MBI_Interval.AddSeparator();

            // The custom-interval entry has a null Tag and is marked with
            // FeatureType.CustomInterval.
            var customInterval = AddMenuSubItemWithoutImage(_MBI_Interval, TcTextTranslation.ArabizingFormText("فترة مخصصة", 216), null, MBI_CustomInterval_Click);
            customInterval.FeatureType = FeatureType.CustomInterval;
        }
        #endregion

        #region Period

        /// <summary>
        /// Rebuilds the period submenu from ChartPeriodsService, inserting separators after chosen
        /// periods and ending with a custom-period item.
        /// </summary>
        private void FillPeriodsItems()
        {
            _MBI_Period.MenuItems.Clear();


            // Holds periods despite its name. Each period is added with its PeriodCaption as text
            // and the period info as Tag.
            var ChartIntervals = ChartPeriodsService.Instance.GetChartPeriods();

            // Integer values of EnumPeriods after which a separator follows.
            var placesToSeperate = new int[] { 3, 5, 9, 15, 17 };

            foreach (var chartInterval in ChartIntervals)
            {
                AddMenuSubItemWithoutImage(_MBI_Period, chartInterval.PeriodCaption, chartInterval, MBI_Period_Click);
                // For example, a period whose enum value casts to 5 is added and then followed by
                // a separator, while a value of 4 is not. Contains here is the LINQ extension on
                // the array.
                if (placesToSeperate.Contains((int)chartInterval.Period))
                {
                    _MBI_Period.AddSeparator();
                }
            }


            // The custom-period Tag is a fresh PeriodInfo built from EnumPeriods.Tenjoon on each
            // rebuild.
            var customInterval = new PeriodInfo(EnumPeriods.Tenjoon);
            var htmltested = AddMenuSubItemWithoutImage(_MBI_Period, TcTextTranslation.ArabizingFormText("فترة مخصصة", 321), customInterval, MBI_CustomPeriod_Click);
            htmltested.FeatureType = FeatureType.CustomPeriod;
        }

        #endregion

        #region TechnicalDrawings

        /// <summary>
        /// Wraps a grid group in a menu item that hosts a grid drop-down. The item's image shows
        /// the first grid entry, and its Tag tracks the Params of the selected entry.
        /// </summary>
        internal FlatContextMenuSubItem CreateGridDropDown(clsGridGroupInfo groupInfo)
        {
            // The returned array is used by position: slot 0 is the hosted control, slot 1 the
            // grid and slot 2 the scroll bar. The casts below throw InvalidCastException if a slot
            // holds another type.
            var arr = TechnicalDrawingGridDropDownControl.CreateDropDownGrid(groupInfo, true);

            var gridDropDown = (TechnicalDrawingGridDropDownControl)arr[1];

            var item = new TechnicalDrawingGridDropDownControl.FlatMenuGridItem(gridDropDown);

            // Selecting index 0 before SelectedBitmap is read gives the item the first grid
            // entry's image.
            gridDropDown.SelectedIndex = 0;

            item.ItemText = groupInfo.Name;
            item.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            item.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            item.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;

            // MBI_GridTechnicalDrawings_IndexChanged only updates Tag, so both images stay as set
            // here.
            item.ItemImage = gridDropDown.SelectedBitmap;
            item.ItemHoverImage = gridDropDown.SelectedBitmap;


            // The drop-down hosts slot 0 of the array for this item.
            var dropDown = new FlatMenuControlHostDropDown(item, arr[0]);

            // These back-references let the grid reach its drop-down, scroll bar and owning item.
            // The click handlers later write into the owning item and pass it on.
            gridDropDown.ParentDropDown = dropDown;

            gridDropDown.ScrollBar = (StandaloneVCustomScrollBar)arr[2];

            gridDropDown.OwnerMenuItem = item;

            // Subscriptions are made before the second SelectedIndex assignment below.
            gridDropDown.SvgItemClicked += MBI_GridTechnicalDrawings_Click;
            gridDropDown.SelectedItemChanged += MBI_GridTechnicalDrawings_IndexChanged;

            item.DropDown = dropDown;


            // Repeated after the handlers are attached, so any change notification it raises
            // reaches MBI_GridTechnicalDrawings_IndexChanged and sets the item's Tag.
            gridDropDown.SelectedIndex = 0;

            return item;
        }

        /// <summary>
        /// Turns a normal group into menu items. A group with one drawing becomes that drawing's
        /// clickable item directly; otherwise a group item holds its drawings, separators and one
        /// level of nested sub-items.
        /// </summary>
        internal FlatContextMenuSubItem CreateNormalGroupDropDown(clsGroupInfo groupInfo)
        {
            FlatContextMenuSubItem item;
            // For example, a group with a single drawing yields one item with that drawing's text,
            // image and Params, and no submenu.
            if (groupInfo.DrawingInfos.Count == 1)
            {
                var drawingInfo = groupInfo.DrawingInfos[0];

                item = CreateMenuSubItem(drawingInfo.Text, drawingInfo.Image, drawingInfo.Params, MBI_TechnicalDrawings_Click);
            }
            else
            {
                // The group item has no handler and no Tag, and only leaves raise
                // MBI_TechnicalDrawingsClick. A group with zero drawings also lands here and gets
                // no children.
                item = CreateMenuSubItem(groupInfo.Name, groupInfo.Image, null, null);

                for (var i = 0; i < groupInfo.DrawingInfos.Count; i++)
                {
                    var drawingInfo = groupInfo.DrawingInfos[i];

                    // Separator entries inside a group become menu separators.
                    if (drawingInfo is clsDrawingSeparator)
                    {
                        item.MenuItems.Add(new FlatMenuStripSeparator());
                    }
                    else if (drawingInfo.SubItems.Count == 0)
                    {
                        item.MenuItems.Add(CreateMenuSubItem(drawingInfo.Text, drawingInfo.Image, drawingInfo.Params, MBI_TechnicalDrawings_Click));
                    }
                    else
                    {
                        // A drawing with sub-items gets its Params as Tag but no handler, and its
                        // sub-items are the clickable leaves. Sub-items of those sub-items are not
                        // read.
                        var subItem = CreateMenuSubItem(drawingInfo.Text, drawingInfo.Image, drawingInfo.Params, null);

                        item.MenuItems.Add(subItem);

                        for (var j = 0; j < drawingInfo.SubItems.Count; j++)
                        {
                            subItem.MenuItems.Add(CreateMenuSubItem(drawingInfo.SubItems[j].Text, drawingInfo.SubItems[j].Image, drawingInfo.SubItems[j].Params, MBI_TechnicalDrawings_Click));
                        }
                    }
                }
            }
            return item;
        }

        #endregion
        #region Helper Methods

        /// <summary>
        /// Builds a themed item whose normal and hover images are both the given image. Tag and
        /// Click are touched only for non-null arguments, so a null argument leaves Tag unset and
        /// attaches no handler.
        /// </summary>
        internal FlatContextMenuSubItem CreateMenuItem(InternalFlatContextMenu internalFlatContextMenu, string itemText
        , Image img, object pTag = null, EventHandler eventH = null)
        {
            var flatContextMenu = new FlatContextMenuSubItem();

            flatContextMenu.ItemText = itemText;

            flatContextMenu.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            flatContextMenu.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;

            flatContextMenu.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            flatContextMenu.ItemImage = img;
            flatContextMenu.ItemHoverImage = img;

            if (pTag != null)
            {
                flatContextMenu.Tag = pTag;
            }
            if (eventH != null)
            {
                flatContextMenu.Click += eventH;
            }

            return flatContextMenu;
        }

        /// <summary>
        /// Creates an image-less item, appends it to the given parent's children and returns it so
        /// callers can set FeatureType.
        /// </summary>
        internal FlatContextMenuSubItem AddMenuSubItemWithoutImage(FlatContextMenuSubItem flatContextMenuSubItem,
             string itemText, object pTag, EventHandler eventH)
        {
            var flatContextMenu = CreateMenuSubItemWithoutImage(itemText, pTag, eventH);

            flatContextMenuSubItem.MenuItems.Add(flatContextMenu);
            return flatContextMenu;
        }

        /// <summary>
        /// Applies the same theming as CreateMenuItem and is used for sub-items. All four arguments
        /// must be passed.
        /// </summary>
        internal FlatContextMenuSubItem CreateMenuSubItem(string itemText
            , Image img, object pTag, EventHandler eventH)
        {
            var flatContextMenu = new FlatContextMenuSubItem();

            flatContextMenu.ItemText = itemText;

            flatContextMenu.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            flatContextMenu.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            flatContextMenu.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            flatContextMenu.ItemImage = img;
            flatContextMenu.ItemHoverImage = img;

            if (pTag != null)
            {
                flatContextMenu.Tag = pTag;
            }
            if (eventH != null)
            {
                flatContextMenu.Click += eventH;

            }

            return flatContextMenu;
        }

        internal FlatContextMenuSubItem CreateMenuSubItemWithoutImage(string text, object pTag, EventHandler eventH)
        {
            var flatContextMenu = CreateMenuSubItem(text, null, pTag, eventH);

            // Apart from this call, an item from this helper is the same as one from
            // CreateMenuSubItem with a null image.
            flatContextMenu.RemoveImageSpacing();

            return flatContextMenu;
        }

        /// <summary>
        /// Builds a removable interval item and appends it to the given parent. As called in this
        /// class, its Click raises MBI_IntervalClick and its remove image raises
        /// MBI_RemoveCustomIntervalClick.
        /// </summary>
        private FlatContextMenuItemWithRemoveOption AddMenuSubItemWithRemoveOption(FlatContextMenuSubItem flatContextMenuSubItem, string text, object tag,
                                                                                   EventHandler clickEventHandler, EventHandler removeImageClickEventHandler)
        {
            var RemoveOption = new FlatContextMenuItemWithRemoveOption();

            // FeatureType is fixed to CustomInterval, whatever interval the Tag holds.
            RemoveOption.FeatureType = FeatureType.CustomInterval;

            RemoveOption.ItemText = text;

            // The remove image's tooltip comes from TcTextTranslation, like the captions.
            RemoveOption.RemoveOptionToolTipText = TcTextTranslation.ArabizingFormText("إزالة", 24);

            RemoveOption.Tag = tag;

            RemoveOption.RemoveImageClick += removeImageClickEventHandler;
            RemoveOption.Click += clickEventHandler;

            RemoveOption.RemoveImageSpacing();

            // This is the only place in the class that sets RightToLeft, and only when
            // GlobalFlags.IsArabic is set.
            if(GlobalFlags.IsArabic)
            {
                RemoveOption.RightToLeft = RightToLeft.Yes;
            }


            flatContextMenuSubItem.MenuItems.Add(RemoveOption);

            return RemoveOption;

        }
        #endregion

        #region Events

        /// <summary>
        /// The host subscribes to these events. Each is raised by one private handler below with
        /// the original sender and arguments, and raising is skipped when there are no subscribers.
        /// </summary>
        public event EventHandler MBI_IntervalClick;
        /// <summary>
        /// Raised with whatever sender the removable item's RemoveImageClick passes. That item's
        /// Tag holds the interval info.
        /// </summary>
        public event EventHandler MBI_RemoveCustomIntervalClick;
        public event EventHandler MBI_CustomIntervalClick;
        public event EventHandler MBI_PeriodClick;
        public event EventHandler MBI_CustomPeriodClick;
        /// <summary>
        /// Raised from two paths. Normal drawing items forward their Click sender unchanged, while
        /// grid drop-downs substitute the owning menu item after copying the selected entry's
        /// Params into its Tag.
        /// </summary>
        public event EventHandler MBI_TechnicalDrawingsClick;
        public event EventHandler MBI_IndicatorActivate;
        public event EventHandler MBI_TechnicalIndicatorsActivate;
        public event EventHandler MBI_FinancialIndicatorsActivate;
        public event EventHandler MBI_ComparisonIndicatorsActivate;
        public event EventHandler MBI_OtherIndicatorsActivate;
        public event EventHandler MBI_Simple10Activate;
        public event EventHandler MBI_Simple20Activate;
        public event EventHandler MBI_Simple35Activate;
        public event EventHandler MBI_Simple50Activate;
        public event EventHandler MBI_Simple100Activate;
        public event EventHandler MBI_Simple200Activate;
        public event EventHandler MBI_SimpleCustomActivate;
        public event EventHandler MBI_Exponential10Activate;
        public event EventHandler MBI_Exponential20Activate;
        public event EventHandler MBI_Exponential35Activate;
        public event EventHandler MBI_Exponential50Activate;
        public event EventHandler MBI_Exponential100Activate;
        public event EventHandler MBI_Exponential200Activate;
        public event EventHandler MBI_ExponentialCustomActivate;
        public event EventHandler MBI_VolumeProfileFixedRange_Clicked;
        public event EventHandler MBI_VolumeProfileVisibleRange_Clicked;
        public event EventHandler MBI_VolumeProfileIntradaySession_Clicked;
        public event EventHandler MBI_LineActivate;
        public event EventHandler MBI_HLCActivate;
        public event EventHandler MBI_OHLCActivate;
        public event EventHandler MBI_SmartToolPatternsClick;
        public event EventHandler MBI_SmartToolHarmonicsClick;
        public event EventHandler MBI_SmartToolXABCDClick;
        public event EventHandler MBI_SmartToolABCDClick;
        public event EventHandler MBI_IndicatorBuilderClick;
        public event EventHandler MBI_AnalysisCenterClick;
        public event EventHandler MBI_CandleStickActivate;
        public event EventHandler MBI_HeikinAshiStickActivate;
        public event EventHandler MBI_HollowStickActivate;
        public event EventHandler MBI_RenkoStickActivate;
        public event EventHandler MBI_PointAndFigureStickActivate;
        public event EventHandler MBI_KagiStickActivate;
        public event EventHandler MBI_LineBreakStickActivate;
        public event EventHandler MBI_OpenChartTemplateActivate;
        public event EventHandler MBI_SaveChartTemplateActivate;
        public event EventHandler MBI_SaveChartTemplateAsActivate;
        public event EventHandler MBI_LinearClick;
        public event EventHandler MBI_LogarithmicClick;
        public event EventHandler MBI_SquareRootClick;
        public event EventHandler MBI_RescaleYAxisClick;
        public event EventHandler MBI_InvertScaleClick;
        public event EventHandler MBI_PropertiesClick;
        public event EventHandler MBI_ShowCompanySummaryBarClick;
        public event EventHandler MBI_AddAlertClick;
        public event EventHandler MBI_AddTrendAlertClick;
        public event EventHandler MBI_PublishIdeaClick;
        public event EventHandler MBI_MyDrawingsClick;
        public event EventHandler MBI_AddExtraSpaceClick;
        public event EventHandler MBI_RemoveExtraSpaceClick;
        public event EventHandler MBI_ObjectTreeClick;
        public event EventHandler MBI_MoveChartClick;
        public event EventHandler MBI_PriceLineClick;
        public event EventHandler MBI_ExtendedSessionClick;
        public event EventHandler MBI_SessionBreaksClick;
        public event EventHandler MBI_YearBreaksClick;
        public event EventHandler MBI_ShowCompanyNewsClick;
        public event EventHandler MBI_MeasureCandleClick;
        public event EventHandler MBI_ShowHideMarketDepthClick;
        public event EventHandler MBI_ShowHideTradingPositionsClick;
        public event EventHandler MBI_ShowHideTradingOrdersClick;
        public event EventHandler MBI_ShowHideTradingTransactionsClick;
        public event EventHandler MBI_ShowHideSmartOrdersClick;
        public event EventHandler MBI_ShowHideOverlayVolumeClick;
        public event EventHandler MBI_ChartValuesClick;
        public event EventHandler MBI_DataBoxClick;
        public event EventHandler MBI_RefreshDataClick;
        public event EventHandler MBI_SaveAsImageClick;
        public event EventHandler MBI_PrintClick;
        public event EventHandler MBI_ReplayBarsClick;
        public event EventHandler MBI_CompareWithGeneralIndexClick;
        public event EventHandler MBI_CompareWithCompanyIndexClick;
        public event EventHandler MBI_CompareWithSectorIndexClick;
        public event EventHandler MBI_KeepDrawingClick;
        public event EventHandler MBI_HideDrawingClick;
        public event EventHandler MBI_LockDrawingClick;
        public event EventHandler MBI_RemoveDrawingsClick;
        public event EventHandler MBI_RemoveIndicatorsClick;
        public event EventHandler MBI_RemoveDrawingsAndIndicatorsClick;
        public event EventHandler MBI_EraseDrawingClick;
        public event EventHandler MBI_MagnetDrawingClick;
        public event EventHandler MBI_SyncDrawingsAndCrossHairClick;

        #endregion

        #region Event Handlers

        /// <summary>
        /// Most handlers below only re-raise their public event. The few that differ log first or
        /// replace the sender.
        /// </summary>
        private void MBI_VolumeProfileFixedRangeClick(object sender, EventArgs e)
        {
            MBI_VolumeProfileFixedRange_Clicked?.Invoke(sender, e);
        }

        private void MBI_VolumeProfileVisibleRangeClicked(object sender, EventArgs e)
        {
            MBI_VolumeProfileVisibleRange_Clicked?.Invoke(sender, e);
        }

        private void MBI_VolumeProfileIntradaySessionClicked(object sender, EventArgs e)
        {
            MBI_VolumeProfileIntradaySession_Clicked?.Invoke(sender, e);
        }

        private void MBI_Interval_Click(object sender, EventArgs e)
        {
            MBI_IntervalClick?.Invoke(sender, e);
        }

        /// <summary>
        /// Only forwards the remove click; the subscriber removes the interval. The next opening
        /// rebuilds the list from the service.
        /// </summary>
        private void CustomInterval_RemoveImageClick(object sender, EventArgs e)
        {
            MBI_RemoveCustomIntervalClick?.Invoke(sender, e);
        }

        private void MBI_CustomInterval_Click(object sender, EventArgs e)
        {
            MBI_CustomIntervalClick?.Invoke(sender, e);
        }

        private void MBI_Period_Click(object sender, EventArgs e)
        {
            MBI_PeriodClick?.Invoke(sender, e);
        }

        private void MBI_CustomPeriod_Click(object sender, EventArgs e)
        {
            MBI_CustomPeriodClick?.Invoke(sender, e);
        }

        private void MBI_TechnicalDrawings_Click(object sender, EventArgs e)
        {
            MBI_TechnicalDrawingsClick?.Invoke(sender, e);
        }

        /// <summary>
        /// Keeps the owning item's Tag equal to the selected grid entry's Params whenever the
        /// selection changes, without raising any event.
        /// </summary>
        private void MBI_GridTechnicalDrawings_IndexChanged(object sender, EventArgs e)
        {
            var gridDropDown = (TechnicalDrawingGridDropDownControl)sender;
            gridDropDown.OwnerMenuItem.Tag = gridDropDown.SelectedItem.Params;
        }

        /// <summary>
        /// On a grid entry click, refreshes the owner's Tag first and then raises the drawing event
        /// with the owner as sender. Subscribers then read Params from Tag the same way as for
        /// normal drawing items.
        /// </summary>
        private void MBI_GridTechnicalDrawings_Click(object sender, EventArgs e)
        {
            var gridDropDown = (TechnicalDrawingGridDropDownControl)sender;
            gridDropDown.OwnerMenuItem.Tag = gridDropDown.SelectedItem.Params;

            MBI_TechnicalDrawingsClick?.Invoke(gridDropDown.OwnerMenuItem, e);
        }

        private void MBI_Indicator_Activate(object sender, EventArgs e)
        {
            MBI_IndicatorActivate?.Invoke(sender, e);
        }

        private void MBI_TechnicalIndicators_Activate(object sender, EventArgs e)
        {
            MBI_TechnicalIndicatorsActivate?.Invoke(sender, e);
        }

        private void MBI_FinancialIndicators_Activate(object sender, EventArgs e)
        {
            MBI_FinancialIndicatorsActivate?.Invoke(sender, e);
        }

        private void MBI_ComparisonIndicators_Activate(object sender, EventArgs e)
        {
            MBI_ComparisonIndicatorsActivate?.Invoke(sender, e);
        }

        private void MBI_OtherIndicators_Activate(object sender, EventArgs e)
        {
            MBI_OtherIndicatorsActivate?.Invoke(sender, e);
        }

        private void MBI_Simple10_Activate(object sender, EventArgs e)
        {
            MBI_Simple10Activate?.Invoke(sender, e);
        }

        private void MBI_Simple20_Activate(object sender, EventArgs e)
        {
            MBI_Simple20Activate?.Invoke(sender, e);
        }

        private void MBI_Simple35_Activate(object sender, EventArgs e)
        {
            MBI_Simple35Activate?.Invoke(sender, e);
        }

        private void MBI_Simple50_Activate(object sender, EventArgs e)
        {
            MBI_Simple50Activate?.Invoke(sender, e);
        }

        private void MBI_Simple100_Activate(object sender, EventArgs e)
        {
            MBI_Simple100Activate?.Invoke(sender, e);
        }

        private void MBI_Simple200_Activate(object sender, EventArgs e)
        {
            MBI_Simple200Activate?.Invoke(sender, e);
        }

        private void MBI_SimpleCustom_Activate(object sender, EventArgs e)
        {
            MBI_SimpleCustomActivate?.Invoke(sender, e);
        }

        private void MBI_Exponential10_Activate(object sender, EventArgs e)
        {
            MBI_Exponential10Activate?.Invoke(sender, e);
        }

        private void MBI_Exponential20_Activate(object sender, EventArgs e)
        {
            MBI_Exponential20Activate?.Invoke(sender, e);
        }

        private void MBI_Exponential35_Activate(object sender, EventArgs e)
        {
            MBI_Exponential35Activate?.Invoke(sender, e);
        }

        private void MBI_Exponential50_Activate(object sender, EventArgs e)
        {
            MBI_Exponential50Activate?.Invoke(sender, e);
        }

        private void MBI_Exponential100_Activate(object sender, EventArgs e)
        {
            MBI_Exponential100Activate?.Invoke(sender, e);
        }

        private void MBI_Exponential200_Activate(object sender, EventArgs e)
        {
            MBI_Exponential200Activate?.Invoke(sender, e);
        }

        private void MBI_ExponentialCustom_Activate(object sender, EventArgs e)
        {
            MBI_ExponentialCustomActivate?.Invoke(sender, e);
        }

        private void MBI_RemoveDrawings_Click(object sender, EventArgs e)
        {
            MBI_RemoveDrawingsClick?.Invoke(sender, e);
        }

        private void MBI_RemoveIndicators_Click(object sender, EventArgs e)
        {
            MBI_RemoveIndicatorsClick?.Invoke(sender, e);
        }

        private void MBI_RemoveDrawingsAndIndicators_Click(object sender, EventArgs e)
        {
            MBI_RemoveDrawingsAndIndicatorsClick?.Invoke(sender, e);
        }

        private void MBI_Line_Activate(object sender, EventArgs e)
        {
            MBI_LineActivate?.Invoke(sender, e);
        }

        private void MBI_HLC_Activate(object sender, EventArgs e)
        {
            MBI_HLCActivate?.Invoke(sender, e);
        }

        private void MBI_OHLC_Activate(object sender, EventArgs e)
        {
            MBI_OHLCActivate?.Invoke(sender, e);
        }

        private void MBI_SmartTool_Patterns_Activate(object sender, EventArgs e)
        {
            MBI_SmartToolPatternsClick?.Invoke(sender, e);
        }

        private void MBI_SmartTool_Harmonics_Activate(object sender, EventArgs e)
        {
            MBI_SmartToolHarmonicsClick?.Invoke(sender, e);
        }

        private void MBI_SmartTool_XABCD_Activate(object sender, EventArgs e)
        {
            MBI_SmartToolXABCDClick?.Invoke(sender, e);
        }

        private void MBI_SmartTool_ABCD_Activate(object sender, EventArgs e)
        {
            MBI_SmartToolABCDClick?.Invoke(sender, e);
        }

        private void MBI_IndicatorBuilder_Activate(object sender, EventArgs e)
        {
            MBI_IndicatorBuilderClick?.Invoke(sender, e);
        }

        private void MBI_AnalysisCenter_Click(object sender, EventArgs e)
        {
            MBI_AnalysisCenterClick?.Invoke(sender, e);
        }

        private void MBI_CandleStick_Activate(object sender, EventArgs e)
        {
            MBI_CandleStickActivate?.Invoke(sender, e);
        }

        private void MBI_HeikinAshiStick_Activate(object sender, EventArgs e)
        {
            MBI_HeikinAshiStickActivate?.Invoke(sender, e);
        }

        private void MBI_Renko_Activate(object sender, EventArgs e)
        {
            MBI_RenkoStickActivate?.Invoke(sender, e);
        }

        private void MBI_PointAnsFigure_Activate(object sender, EventArgs e)
        {
            MBI_PointAndFigureStickActivate?.Invoke(sender, e);
        }

        private void MBI_Kagi_Activate(object sender, EventArgs e)
        {
            MBI_KagiStickActivate?.Invoke(sender, e);
        }

        private void MBI_LineBreak_Activate(object sender, EventArgs e)
        {
            MBI_LineBreakStickActivate?.Invoke(sender, e);
        }

        private void MBI_HollowStick_Activate(object sender, EventArgs e)
        {
            MBI_HollowStickActivate?.Invoke(sender, e);
        }

        /// <summary>
        /// Open and save-as log only outside the chart center. Plain save does not log at all.
        /// </summary>
        private void MBI_OpenChartTemplate_Activate(object sender, EventArgs e)
        {
            if (!isChartCenter)
            {
                Common.ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.Chart_OpenTemplate, "", "");
            }
            MBI_OpenChartTemplateActivate?.Invoke(sender, e);
        }

        private void MBI_SaveChartTemplate_Activate(object sender, EventArgs e)
        {
            MBI_SaveChartTemplateActivate?.Invoke(sender, e);
        }

        private void MBI_SaveChartTemplateAs_Activate(object sender, EventArgs e)
        {
            if (!isChartCenter)
            {
                Common.ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.Chart_SaveTemplateAs, "", "");
            }
            MBI_SaveChartTemplateAsActivate?.Invoke(sender, e);
        }

        /// <summary>
        /// The scale, reset, trend-alert and drawings handlers log a ChartCenter_ or Chart_ message
        /// type chosen by isChartCenter, then raise their event.
        /// </summary>
        private void MBI_Linear_Click(object sender, EventArgs e)
        {
            if (isChartCenter)
            {
                Common.ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.ChartCenter_LinearScale, "", "");
            }
            else
            {
                Common.ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.Chart_LinearScale, "", "");
            }
            MBI_LinearClick?.Invoke(sender, e);
        }

        private void MBI_Logarithmic_Click(object sender, EventArgs e)
        {
            if (isChartCenter)
            {
                Common.ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.ChartCenter_LogarithmicScale, "", "");
            }
            else
            {
                Common.ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.Chart_LogarithmicScale, "", "");
            }
            MBI_LogarithmicClick?.Invoke(sender, e);
        }

        private void MBI_SquareRoot_Click(object sender, EventArgs e)
        {
            if (isChartCenter)
            {
                Common.ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.ChartCenter_SquareRootScale, "", "");
            }
            else
            {
                Common.ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.Chart_SquareRootScale, "", "");
            }
            MBI_SquareRootClick?.Invoke(sender, e);
        }

        private void MBI_RescaleYAxis_Click(object sender, EventArgs e)
        {
            if (isChartCenter)
            {
                Common.ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.ChartCenter_ResetAxes, "", "");
            }
            else
            {
                Common.ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.Chart_ResetAxes, "", "");
            }
            MBI_RescaleYAxisClick?.Invoke(sender, e);
        }

        private void MBI_InvertScale_Click(object sender, EventArgs e)
        {
            if (isChartCenter)
            {
                Common.ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.ChartCenter_ResetAxes, "", "");
            }
            else
            {
                Common.ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.Chart_ResetAxes, "", "");
            }
            MBI_InvertScaleClick?.Invoke(sender, e);
        }

        private void MBI_Properties_Click(object sender, EventArgs e)
        {
            MBI_PropertiesClick?.Invoke(sender, e);
        }

        private void MBI_ShowCompanySummaryBar_Click(object sender, EventArgs e)
        {
            MBI_ShowCompanySummaryBarClick?.Invoke(sender, e);
        }

        private void MBI_AddAlert_Click(object sender, EventArgs e)
        {
            MBI_AddAlertClick?.Invoke(sender, e);
        }

        private void MBI_AddTrendAlert_Click(object sender, EventArgs e)
        {
            if (isChartCenter)
            {
                Common.ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.ChartCenter_AddTrendAlert, "", "");
            }
            else
            {
                Common.ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.Chart_AddTrendAlert, "", "");
            }
            MBI_AddTrendAlertClick?.Invoke(sender, e);
        }

        private void MBI_PublishIdea_Click(object sender, EventArgs e)
        {
            MBI_PublishIdeaClick?.Invoke(sender, e);
        }

        private void MBI_MyDrawings_Click(object sender, EventArgs e)
        {
            if (isChartCenter)
            {
                Common.ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.ChartCenter_MyDrawings, "", "");
            }
            else
            {
                Common.ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.Chart_MyDrawings, "", "");
            }
            MBI_MyDrawingsClick?.Invoke(sender, e);
        }

        private void MBI_AddExtraSpace_Click(object sender, EventArgs e)
        {
            MBI_AddExtraSpaceClick?.Invoke(sender, e);
        }

        private void MBI_RemoveExtraSpace_Click(object sender, EventArgs e)
        {
            MBI_RemoveExtraSpaceClick?.Invoke(sender, e);
        }

        private void MBI_ObjectTree_Click(object sender, EventArgs e)
        {
            MBI_ObjectTreeClick?.Invoke(sender, e);
        }

        private void MBI_MoveChart_Click(object sender, EventArgs e)
        {
            MBI_MoveChartClick?.Invoke(sender, e);
        }

        private void MBI_PriceLine_Click(object sender, EventArgs e)
        {
            MBI_PriceLineClick?.Invoke(sender, e);
        }

        private void MBI_ExtendedSession_Click(object sender, EventArgs e)
        {
            MBI_ExtendedSessionClick?.Invoke(sender, e);
        }

        private void MBI_SessionBreaks_Click(object sender, EventArgs e)
        {
            MBI_SessionBreaksClick?.Invoke(sender, e);
        }

        private void MBI_YearBreaks_Click(object sender, EventArgs e)
        {
            MBI_YearBreaksClick?.Invoke(sender, e);
        }

        private void MBI_ShowCompanyNews_Click(object sender, EventArgs e)
        {
            MBI_ShowCompanyNewsClick?.Invoke(sender, e);
        }

        private void MBI_MeasureCandle_Click(object sender, EventArgs e)
        {
            MBI_MeasureCandleClick?.Invoke(sender, e);
        }

        private void MBI_ShowHideMarketDepth_Click(object sender, EventArgs e)
        {
            MBI_ShowHideMarketDepthClick?.Invoke(sender, e);
        }

        private void MBI_ShowHideTradingPositions_Click(object sender, EventArgs e)
        {
            MBI_ShowHideTradingPositionsClick?.Invoke(sender, e);
        }

        private void MBI_ShowHideTradingOrders_Click(object sender, EventArgs e)
        {
            MBI_ShowHideTradingOrdersClick?.Invoke(sender, e);
        }

        private void MBI_ShowHideTradingTransactions_Click(object sender, EventArgs e)
        {
            MBI_ShowHideTradingTransactionsClick?.Invoke(sender, e);
        }

        private void MBI_ShowHideSmartOrders_Click(object sender, EventArgs e)
        {
            MBI_ShowHideSmartOrdersClick?.Invoke(sender, e);
        }

        private void MBI_ShowHideOverlayVolume_Click(object sender, EventArgs e)
        {
            MBI_ShowHideOverlayVolumeClick?.Invoke(sender, e);
        }

        private void MBI_ChartValues_Click(object sender, EventArgs e)
        {
            MBI_ChartValuesClick?.Invoke(sender, e);
        }

        private void MBI_DataBox_Click(object sender, EventArgs e)
        {
            MBI_DataBoxClick?.Invoke(sender, e);
        }

        private void MBI_RefreshData_Click(object sender, EventArgs e)
        {
            MBI_RefreshDataClick?.Invoke(sender, e);
        }

        private void MBI_SaveAsImage_Click(object sender, EventArgs e)
        {
            MBI_SaveAsImageClick?.Invoke(sender, e);
        }

        private void MBI_Print_Click(object sender, EventArgs e)
        {
            MBI_PrintClick?.Invoke(sender, e);
        }

        private void MBI_ReplayBars_Click(object sender, EventArgs e)
        {
            MBI_ReplayBarsClick?.Invoke(sender, e);
        }

        private void MBI_CompareWithGeneralIndex_Click(object sender, EventArgs e)
        {
            MBI_CompareWithGeneralIndexClick?.Invoke(sender, e);
        }

        private void MBI_CompareWithCompanyIndex_Click(object sender, EventArgs e)
        {
            MBI_CompareWithCompanyIndexClick?.Invoke(sender, e);
        }

        private void MBI_CompareWithSectorIndex_Click(object sender, EventArgs e)
        {
            MBI_CompareWithSectorIndexClick?.Invoke(sender, e);
        }

        /// <summary>
        /// The drawing toggle handlers only raise events. Checked on these items changes through
        /// the public setters, not here.
        /// </summary>
        private void MBI_KeepDrawing_Click(object sender, EventArgs e)
        {
            MBI_KeepDrawingClick?.Invoke(sender, e);
        }

        private void MBI_HideDrawing_Click(object sender, EventArgs e)
        {
            MBI_HideDrawingClick?.Invoke(sender, e);
        }

        private void MBI_LockDrawing_Click(object sender, EventArgs e)
        {
            MBI_LockDrawingClick?.Invoke(sender, e);
        }

        private void MBI_SyncDrawingAndCrossHair_Click(object sender, EventArgs e)
        {
            MBI_SyncDrawingsAndCrossHairClick?.Invoke(sender, e);
        }

        private void MBI_EraseDrawings_Click(object sender, EventArgs e)
        {
            MBI_EraseDrawingClick?.Invoke(sender, e);
        }

        private void MBI_Magnet_Click(object sender, EventArgs e)
        {
            MBI_MagnetDrawingClick?.Invoke(sender, e);
        }

        #endregion

        #endregion
    }
}
