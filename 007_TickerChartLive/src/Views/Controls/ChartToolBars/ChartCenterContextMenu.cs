/*
 * Creates a chart context menu the first time it is needed and connects its item events to handler
 * methods on the toolbar control passed in at construction. The constructor only stores that
 * control and wraps the menu factory in a Lazy, so nothing is built or subscribed until
 * ContextMenuChart is first read. On that first read, InitContextMenu builds the menu, attaches
 * each listed event to its handler on the stored control, hooks the Opening event last, and hands
 * the menu back to the Lazy to cache. The stored control is the only shared state, and the factory
 * reads it when it runs.
 */
using System;
using System.Windows.Forms;
using TickerChartLive.Views.Controls.ChartControl.ContextMenu;

namespace TickerChartLive.Views.Controls.ChartToolBars
{
    public class ChartCenterContextMenu
    {
        /// <summary>
        /// Holds the handlers InitContextMenu subscribes to. Because the factory runs later, on
        /// first access, this field has to be assigned before the Lazy can be read. The constructor
        /// assigns it on the line before it creates the Lazy.
        /// </summary>
        private ChartCenterToolBarsAndCMControl toolBarsControl;
        /// <summary>
        /// A Lazy built from a factory alone defaults to ExecutionAndPublication mode.
        /// InitContextMenu therefore runs at most once, even if several threads read Value at the
        /// same moment. If the factory throws, Lazy caches the exception and rethrows it on every
        /// later read.
        /// </summary>
        public Lazy<ChartContextMenuControl> LazyContextMenuChart;

        /// <summary>
        /// The first read runs InitContextMenu, and later reads return the same cached menu.
        /// Handlers are attached only once, so one click never reaches a handler twice.
        /// </summary>
        public ChartContextMenuControl ContextMenuChart { get { return LazyContextMenuChart.Value;}}

        /// <summary>
        /// Does no UI work. Building this object is cheap, and it costs nothing if the menu is
        /// never opened.
        /// </summary>
        public ChartCenterContextMenu(ChartCenterToolBarsAndCMControl chartCenterToolBarsAndCmControl)
        {
            toolBarsControl = chartCenterToolBarsAndCmControl;
            // The method group InitContextMenu is passed as the factory and is not called here.
            // This is what defers creating the menu and subscribing its events.
            LazyContextMenuChart =
                new Lazy<ChartContextMenuControl>(InitContextMenu);
        }
        /// <summary>
        /// Builds the one menu instance and wires it to toolBarsControl, then returns it so Lazy
        /// can cache it. Any new menu item event must be subscribed here, otherwise clicking that
        /// item does nothing on this chart.
        /// </summary>
        private ChartContextMenuControl InitContextMenu()
        {
            // The menu is created first, so every += below attaches to this single instance. The
            // two constructor arguments are passed as given.
            var contextMenuChart = new ChartContextMenuControl(175, true);

            // Interval and period items. A plain += adds one subscriber per call, so running this
            // method a second time on the same menu would fire each handler twice per click. The
            // Lazy keeps that from happening.
            contextMenuChart.MBI_IntervalClick += toolBarsControl.MBI_Interval_Click;
            contextMenuChart.MBI_RemoveCustomIntervalClick += toolBarsControl.MBI_RemoveCustomIntervalClick;
            contextMenuChart.MBI_CustomIntervalClick += toolBarsControl.MBI_CustomInterval_Click;
            contextMenuChart.MBI_PeriodClick += toolBarsControl.MBI_Period_Click;
            contextMenuChart.MBI_CustomPeriodClick += toolBarsControl.MBI_CustomPeriod_Click;

            contextMenuChart.MBI_TechnicalDrawingsClick += toolBarsControl.MBI_TechnicalDrawings_Click;

            // The general indicator item is wired apart from the four indicator category items
            // that follow it.
            contextMenuChart.MBI_IndicatorActivate += toolBarsControl.MBI_Indicator_Activate;

            contextMenuChart.MBI_TechnicalIndicatorsActivate += toolBarsControl.MBI_TechnicalIndicators_Activate;
            contextMenuChart.MBI_FinancialIndicatorsActivate += toolBarsControl.MBI_FinancialIndicators_Activate;
            contextMenuChart.MBI_ComparisonIndicatorsActivate += toolBarsControl.MBI_ComparisonIndicators_Activate;
            contextMenuChart.MBI_OtherIndicatorsActivate += toolBarsControl.MBI_OtherIndicators_Activate;

            // The Simple group and the Exponential group below each wire six fixed items and one
            // Custom item. Each event goes to the handler whose name matches it.
            contextMenuChart.MBI_Simple10Activate += toolBarsControl.MBI_Simple10_Activate;
            contextMenuChart.MBI_Simple20Activate += toolBarsControl.MBI_Simple20_Activate;
            contextMenuChart.MBI_Simple35Activate += toolBarsControl.MBI_Simple35_Activate;
            contextMenuChart.MBI_Simple50Activate += toolBarsControl.MBI_Simple50_Activate;
            contextMenuChart.MBI_Simple100Activate += toolBarsControl.MBI_Simple100_Activate;
            contextMenuChart.MBI_Simple200Activate += toolBarsControl.MBI_Simple200_Activate;
            contextMenuChart.MBI_SimpleCustomActivate += toolBarsControl.MBI_SimpleCustom_Activate;

            contextMenuChart.MBI_Exponential10Activate += toolBarsControl.MBI_Exponential10_Activate;
            contextMenuChart.MBI_Exponential20Activate += toolBarsControl.MBI_Exponential20_Activate;
            contextMenuChart.MBI_Exponential35Activate += toolBarsControl.MBI_Exponential35_Activate;
            contextMenuChart.MBI_Exponential50Activate += toolBarsControl.MBI_Exponential50_Activate;
            contextMenuChart.MBI_Exponential100Activate += toolBarsControl.MBI_Exponential100_Activate;
            contextMenuChart.MBI_Exponential200Activate += toolBarsControl.MBI_Exponential200_Activate;
            contextMenuChart.MBI_ExponentialCustomActivate += toolBarsControl.MBI_ExponentialCustom_Activate;

            // Event names in this group end in _Clicked, not Click or Activate. Use the exact
            // names when searching for these pairs.
            contextMenuChart.MBI_VolumeProfileFixedRange_Clicked += toolBarsControl.MBI_VolumeProfileFixedRange_Clicked;
            contextMenuChart.MBI_VolumeProfileVisibleRange_Clicked += toolBarsControl.MBI_VolumeProfileVisibleRange_Clicked;
            contextMenuChart.MBI_VolumeProfileIntradaySession_Clicked += toolBarsControl.MBI_VolumeProfileIntradaySession_Clicked;

            // Chart style items. Handler names here do not always match their event names:
            // HollowStick goes to MBI_HollowCandleStick_Activate and HeikinAshiStick goes to
            // MbiHeikinAshiStickActivate.
            contextMenuChart.MBI_LineActivate += toolBarsControl.MBI_Line_Activate;
            contextMenuChart.MBI_HLCActivate += toolBarsControl.MBI_HLC_Activate;
            contextMenuChart.MBI_OHLCActivate += toolBarsControl.MBI_OHLC_Activate;
            contextMenuChart.MBI_CandleStickActivate += toolBarsControl.MBI_CandleStick_Activate;
            contextMenuChart.MBI_HollowStickActivate += toolBarsControl.MBI_HollowCandleStick_Activate;
            contextMenuChart.MBI_RenkoStickActivate += toolBarsControl.MBI_RenkoStick_Activate;
            contextMenuChart.MBI_HeikinAshiStickActivate += toolBarsControl.MbiHeikinAshiStickActivate;
            contextMenuChart.MBI_PointAndFigureStickActivate += toolBarsControl.MBI_PointAndFigureStick_Activate;
            contextMenuChart.MBI_KagiStickActivate += toolBarsControl.MBI_KagiStick_Activate;
            contextMenuChart.MBI_LineBreakStickActivate += toolBarsControl.MBI_LineBreakStick_Activate;

            // Smart tool, builder and analysis items. The XABCD event is wired to
            // MBI_SmartTools_XABCD_Click, which has a plural prefix unlike its neighbours.
            contextMenuChart.MBI_SmartToolPatternsClick += toolBarsControl.MBI_SmartTool_Patterns_Click;

            contextMenuChart.MBI_SmartToolHarmonicsClick += toolBarsControl.MBI_SmartTool_Harmonics_Click;

            contextMenuChart.MBI_SmartToolXABCDClick += toolBarsControl.MBI_SmartTools_XABCD_Click;
            contextMenuChart.MBI_SmartToolABCDClick += toolBarsControl.MBI_SmartTool_ABCD_Click;
            contextMenuChart.MBI_IndicatorBuilderClick += toolBarsControl.MBI_IndicatorBuilder_Click;
            contextMenuChart.MBI_AnalysisCenterClick += toolBarsControl.MBI_AnalysisCenter_Click;

            // Chart template items: open, save and save as.
            contextMenuChart.MBI_OpenChartTemplateActivate += toolBarsControl.MBI_OpenChartTemplate_Activate;
            contextMenuChart.MBI_SaveChartTemplateActivate += toolBarsControl.MBI_SaveChartTemplate_Activate;
            contextMenuChart.MBI_SaveChartTemplateAsActivate += toolBarsControl.MBI_SaveChartTemplateAs_Activate;

            // Scale items are wired alongside MBI_RescaleYAxis_Click.
            contextMenuChart.MBI_LinearClick += toolBarsControl.MBI_Linear_Click;
            contextMenuChart.MBI_LogarithmicClick += toolBarsControl.MBI_Logarithmic_Click;
            contextMenuChart.MBI_SquareRootClick += toolBarsControl.MBI_SquareRoot_Click;
            contextMenuChart.MBI_RescaleYAxisClick += toolBarsControl.MBI_RescaleYAxis_Click;

            // Display and trading toggles. The overlay volume event at the end of this block goes
            // to MBI_Volume_Click, whose name differs from the event's.
            contextMenuChart.MBI_AddAlertClick += toolBarsControl.MBI_AddAlert_Click;
            contextMenuChart.MBI_InvertScaleClick += toolBarsControl.MBI_InvertScale_Click;
            contextMenuChart.MBI_AddTrendAlertClick += toolBarsControl.MBI_AddTrendAlert_Click;
            contextMenuChart.MBI_PublishIdeaClick += toolBarsControl.MBI_PublishIdea_Click;
            contextMenuChart.MBI_MyDrawingsClick += toolBarsControl.MBI_MyDrawings_Click;
            contextMenuChart.MBI_PropertiesClick += toolBarsControl.MBI_Properties_Click;
            contextMenuChart.MBI_AddExtraSpaceClick += toolBarsControl.MBI_AddExtraSpace_Click;
            contextMenuChart.MBI_RemoveExtraSpaceClick += toolBarsControl.MBI_RemoveExtraSpace_Click;
            contextMenuChart.MBI_MoveChartClick += toolBarsControl.MBI_MoveChart_Click;
            contextMenuChart.MBI_PriceLineClick += toolBarsControl.MBI_PriceLine_Click;
            contextMenuChart.MBI_ExtendedSessionClick += toolBarsControl.MBI_ExtendedSession_Click;
            contextMenuChart.MBI_SessionBreaksClick += toolBarsControl.MBI_SessionBreaks_Click;
            contextMenuChart.MBI_YearBreaksClick += toolBarsControl.MBI_YearBreaks_Click;
            contextMenuChart.MBI_MeasureCandleClick += toolBarsControl.MBI_MeasureCandle_Click;
            contextMenuChart.MBI_ShowHideMarketDepthClick += toolBarsControl.MBI_ShowHideMarketDepth_Click;
            contextMenuChart.MBI_ShowHideTradingPositionsClick += toolBarsControl.MBI_ShowHideTradingPositions_Click;
            contextMenuChart.MBI_ShowHideTradingOrdersClick += toolBarsControl.MBI_ShowHideTradingOrders_Click;
            contextMenuChart.MBI_ShowHideTradingTransactionsClick += toolBarsControl.MBI_ShowHideTradingTransactions_Click;
            contextMenuChart.MBI_ShowHideSmartOrdersClick += toolBarsControl.MBI_ShowHideSmartOrders_Click;
            contextMenuChart.MBI_ShowHideOverlayVolumeClick += toolBarsControl.MBI_Volume_Click;

            // Several names differ between event and handler in this block: RefreshData goes to
            // RefreshChart, ShowCompanyNews to ShowCompanyAnnouncement, and SaveAsImage to
            // SaveChartAsPicture.
            contextMenuChart.MBI_ChartValuesClick += toolBarsControl.MBI_ChartValues_Click;
            contextMenuChart.MBI_DataBoxClick += toolBarsControl.MBI_DataBox_Click;
            contextMenuChart.MBI_RefreshDataClick += toolBarsControl.MBI_RefreshChart_Click;
            contextMenuChart.MBI_ShowCompanyNewsClick += toolBarsControl.MBI_ShowCompanyAnnouncement_Click;
            contextMenuChart.MBI_SaveAsImageClick += toolBarsControl.MBI_SaveChartAsPicture_Click;
            contextMenuChart.MBI_PrintClick += toolBarsControl.MBI_PrintChart_Click;
            contextMenuChart.MBI_ReplayBarsClick += toolBarsControl.MBI_ReplayBars_Click;

            // Comparison items, each wired to the handler with the matching name.
            contextMenuChart.MBI_CompareWithGeneralIndexClick += toolBarsControl.MBI_CompareWithGeneralIndex_Click;
            contextMenuChart.MBI_CompareWithCompanyIndexClick += toolBarsControl.MBI_CompareWithCompanyIndex_Click;
            contextMenuChart.MBI_CompareWithSectorIndexClick += toolBarsControl.MBI_CompareWithSectorIndex_Click;

            // Drawing and indicator removal items.
            contextMenuChart.MBI_KeepDrawingClick += toolBarsControl.MBI_KeepDrawing_Click;
            contextMenuChart.MBI_HideDrawingClick += toolBarsControl.MBI_HideDrawing_Click;
            contextMenuChart.MBI_RemoveDrawingsClick += toolBarsControl.MBI_RemoveDrawings_Click;
            contextMenuChart.MBI_RemoveIndicatorsClick += toolBarsControl.MBI_RemoveIndicators_Click;
            contextMenuChart.MBI_RemoveDrawingsAndIndicatorsClick += toolBarsControl.MBI_RemoveDrawingsAndIndicators_Click;

            // Drawing tool items whose handler names differ: EraseDrawing goes to EraseDrawings,
            // MagnetDrawing to Magnet, and SyncDrawingsAndCrossHair to
            // SyncTechnicalDrawingsAndCrossHair.
            contextMenuChart.MBI_EraseDrawingClick += toolBarsControl.MBI_EraseDrawings_Click;
            contextMenuChart.MBI_LockDrawingClick += toolBarsControl.MBI_LockDrawing_Click;
            contextMenuChart.MBI_MagnetDrawingClick += toolBarsControl.MBI_Magnet_Click;
            contextMenuChart.MBI_SyncDrawingsAndCrossHairClick += toolBarsControl.MBI_SyncTechnicalDrawingsAndCrossHair_Click;

            contextMenuChart.MBI_ObjectTreeClick += toolBarsControl.MBI_ObjectTree_Click;

            contextMenuChart.MBI_ShowCompanySummaryBarClick += toolBarsControl.MBI_ShowCompanySummaryBar_Click;

            // Opening is the only event here that is not a menu item event. Each event keeps its
            // own subscriber list, so subscribing it last does not change which handler receives
            // any other event.
            contextMenuChart.Opening += toolBarsControl.ContextMenuChart_Opening;
            
            // This instance becomes the Lazy's cached Value, and every later read of
            // ContextMenuChart returns it.
            return contextMenuChart;
        }
    }
}
