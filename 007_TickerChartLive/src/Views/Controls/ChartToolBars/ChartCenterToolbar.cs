/*
 * Builds the chart center's three toolbars: a drawings bar docked on the side, plus an extra-tools
 * bar and a chart bar docked on top. It fills their buttons and drop-down menus, then registers
 * all three with a ToolBarManager inside the dock panel's Document window. The constructor stores
 * the owning screen and control, then builds everything once. Apart from the connect button's
 * shared handler, every click, opening and selection handler is a method of the owning control, so
 * this class only lays out items and wires events. The interval, period and favourite-indicator
 * menus can be rebuilt later by public methods that clear and refill them. Many alias properties
 * expose the same items under other names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Common;
using FenvoVo;
using FenvoVo.CustomControls;
using FenvoVo.Menu;
using FenvoVo.Menu.FlatMenu;
using FenvoVo.Menu.Toolbar;
using FenvoVo.MovableToolbar;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.ChartIndicators;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.ChartPeriods;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.TechnicalDrawing;
using TickerChartLive.Views.Dialogs;
using TickerChartLive.Views.Dialogs.Chart;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive_Properties;
using ObtaRia;
using static ObtaRia.Main;

namespace TickerChartLive.Views.Controls.ChartToolBars
{
  /// <summary>
  /// Beyond the two parent references, it keeps only the toolbar controls and items it creates, as
  /// internal fields that other code in the assembly can reach.
  /// </summary>
  public class ChartCenterToolbar
  {
    #region Variables

    #region references

    /// <summary>
    /// Supplies the dock panel whose Document window hosts every toolbar, the RightToLeft value
    /// handed to the ToolBarManager, and the _Properties read by BuildFavoriteToolbar.
    /// </summary>
    ChartCenterScreen _ParentForm;
    /// <summary>
    /// Owns every handler subscribed below except the connect button's, so it must be non-null
    /// before any builder runs.
    /// </summary>
    ChartCenterToolBarsAndCMControl _ParentControl;

    #endregion

    #region new designe

    #region Components

    // Extra
    internal CustomToolbar _ExtraToolbar;
    /// <summary>
    /// Drop-down at the start of the extra bar. It groups the chart-from-file entry, the
    /// drawing-pages submenu and the chart-templates submenu, with separators between them.
    /// </summary>
    internal FlatToolbarItem mbiToolbarChartExtra;
    internal FlatToolbarSubItem mbiToolbarChartExtra_ChartFromFile;
    internal FlatToolbarSubItem mbiToolBarChartExtra_MyTechDrawing;
    /// <summary>
    /// The New, Open, Save, SaveAs and Manage drawing-page entries are made with AddFlatMenuSubItem
    /// and hang under mbiToolBarChartExtra_MyTechDrawing, not under the top drop-down directly.
    /// </summary>
    internal FlatToolbarSubItem mbiToolBarDrawingPages_New;
    internal FlatToolbarSubItem mbiToolBarDrawingPages_ManageOpen;
    internal FlatToolbarSubItem mbiToolBarDrawingPages_Save;
    internal FlatToolbarSubItem mbiToolBarDrawingPages_SaveAs;
    internal FlatToolbarSubItem mbiToolBarDrawingPages_ManageSave;
    internal FlatToolbarSubItem mbiToolBarChartExtra_ChartTemplate;
    /// <summary>
    /// The Open, Save, SaveAs and Manage template entries are children of
    /// mbiToolBarChartExtra_ChartTemplate, built the same way as the drawing-page entries.
    /// </summary>
    internal FlatToolbarSubItem mbiToolbarChartExtra_ChartTemplate_Open;
    internal FlatToolbarSubItem mbiToolbarChartExtra_ChartTemplate_Save;
    internal FlatToolbarSubItem mbiToolbarChartExtra_ChartTemplate_SaveAs;
    internal FlatToolbarSubItem mbiToolbarChartExtra_ChartTemplate_ManageChartTemplate;
    /// <summary>
    /// The two undo/redo buttons get their captions and icons in BuildToolbarExtra from the bar's
    /// RightToLeft; see there for which handler each button fires.
    /// </summary>
    internal FlatToolbarItem mbiToolbarChartExtra_Redo;
    internal FlatToolbarItem mbiToolbarChartExtra_Undo;
    internal FlatToolbarItem mbiToolbarChartExtra_MoveChart;
    internal FlatToolbarItem mbiToolbarChartExtra_ExtraSpaceLeft;
    internal FlatToolbarItem mbiToolbarChartExtra_ExtraSpaceRight;
    internal FlatToolbarItem mbiToolbarChartExtra_PriceLine;
    internal FlatToolbarItem mbiToolbarChartExtra_ExtendedSession;
    internal FlatToolbarItem mbiToolbarChartExtra_YearBreaks;
    internal FlatToolbarItem mbiToolbarChartExtra_SessionBreaks;
    internal FlatToolbarItem mbiToolbarChartExtra_ShowCompanyAnnouncement;
    /// <summary>
    /// Created for every user but shown only when Feature_Alert is authorized. The market-depth and
    /// indicator-builder buttons are not created at all without their features.
    /// </summary>
    internal FlatToolbarItem mbiToolbarChartExtra_AlertBtn;
    internal FlatToolbarItem mbiToolbarChartExtra_CompareWith;
    /// <summary>
    /// Stays null unless Feature_AlgoFx_Mgmt is authorized at the moment the bar is built.
    /// </summary>
    internal FlatToolbarItem mbiToolbarChartExtra_IndicatorBuilder;
    /// <summary>
    /// AlertCenter, AlertLog, AnalysisCenter and Quant are created only when
    /// GlobalFlags.IsTrendPlus is set; otherwise all four stay null.
    /// </summary>
    internal FlatToolbarItem mbiToolbarChartExtra_AlertCenter;
    internal FlatToolbarItem mbiToolbarChartExtra_AlertLog;
    /// <summary>
    /// Stays null unless Feature_MarketDepth is authorized, and then MarketDepthToolBarButton and
    /// TBDDI_ShowMarketDepthBox also return null.
    /// </summary>
    internal FlatToolbarItem mbiToolbarChartExtra_MarketDepth;
    internal FlatToolbarItem mbiToolbarChartExtra_AnalysisCenter;
    internal FlatToolbarItem mbiToolbarChartExtra_Quant;
    internal FlatToolbarItem mbiToolbarChartExtra_Connect;
    internal FlatToolbarItem mbiToolbarChartExtra_ObjectTree;
    internal FlatToolbarItem mbiToolbarChartExtra_Volume;
    internal FlatToolbarItem mbiToolbarChartExtra_Values;
    internal FlatToolbarItem mbiToolbarChartExtra_Data;
    internal FlatToolbarItem mbiToolbarChartExtra_RefreshChart;
    internal FlatToolbarItem mbiToolbarChartExtra_SaveAsPicture;
    internal FlatToolbarItem mbiToolbarChartExtra_PrintChart;
    internal FlatToolbarItem mbiToolbarChartExtra_SignSetting;
    /// <summary>
    /// Drop-down holding the four trading show/hide sub-items. It is always built, so it is never
    /// null, but it is visible only with Feature_Trading.
    /// </summary>
    internal FlatToolbarItem mbiToolbarChartExtra_Trading_Settings;
    /// <summary>
    /// Each of these four sub-items takes the theme's tick image as its icon.
    /// </summary>
    internal FlatToolbarSubItem mbiToolbarChartExtra_Trading_ShowHidePositions;
    internal FlatToolbarSubItem mbiToolbarChartExtra_Trading_ShowHideOrders;
    internal FlatToolbarSubItem mbiToolbarChartExtra_Trading_ShowHideTransactions;
    internal FlatToolbarSubItem mbiToolbarChartExtra_Trading_ShowHideSmartOrders;
    internal FlatToolbarItem mbiToolbarChartExtra_CandlestickReplay;
    internal FlatToolbarItem mbiToolbarChartExtra_PublishIdea;
    internal FlatToolbarItem mbiToolbarChartExtra_SmartToolsPatterns;
    internal FlatMenuSubItem mbiToolbarChartExtra_SmartTools_CandlestickPatterns;
    internal FlatMenuSubItem mbiToolbarChartExtra_SmartTools_TripleABC;
    internal FlatMenuSubItem mbiToolbarChartExtra_SmartTools_DoubleXABCD;
    internal FlatMenuSubItem mbiToolbarChartExtra_SmartTools_TripleXABCD;
    /// <summary>
    /// The general and sector index entries come first; the company entry follows a separator.
    /// </summary>
    internal FlatToolbarSubItem mbiToolbarChartExtra_CompareWith_GeneralIndex;
    internal FlatToolbarSubItem mbiToolbarChartExtra_CompareWith_SectorIndex;
    internal FlatToolbarSubItem mbiToolbarChartExtra_CompareWith_CompanyIndex;

    // Chart
    internal CustomToolbar _ChartToolbar;
    internal FlatToolbarItem mbiToolBarChart_Publish;
    /// <summary>
    /// Its sub-items are rebuilt by FillIntervalsItems, so a reference to an individual interval
    /// sub-item goes stale after a refill.
    /// </summary>
    internal FlatToolbarItem mbiToolbarChart_Interval;
    /// <summary>
    /// Its sub-items are rebuilt by FillPeriodsItems, which also clears the menu first.
    /// </summary>
    internal FlatToolbarItem mbiToolbarChart_Period;
    /// <summary>
    /// ReloadFavouriteIndicators clears and refills this menu, putting favourites ahead of the
    /// fixed sub-items.
    /// </summary>
    internal FlatToolbarItem mbiToolbarChart_Indicators;
    /// <summary>
    /// The five fixed indicator sub-items are kept as fields so ReloadFavouriteIndicators can
    /// re-add these same instances after clearing, keeping their handlers without subscribing
    /// again.
    /// </summary>
    internal FlatMenuSubItem mbiToolbarChart_TechnicalInd;
    internal FlatMenuSubItem mbiToolbarChart_FinancailInd;
    internal FlatMenuSubItem mbiToolbarChart_ComparisonInd;
    internal FlatMenuSubItem mbiToolbarChart_OtherInd;
    internal FlatMenuSubItem mbiToolbarChart_ManageIndicators;
    /// <summary>
    /// The moving-average sub-items are not stored in fields; they are reachable only through this
    /// item's MenuItems.
    /// </summary>
    internal FlatToolbarItem mbiToolbarChart_MovingAvg;
    internal FlatToolbarItem mbiToolbarChart_VolumeProfile;
    /// <summary>
    /// The ten price-style sub-items below each call a different handler of the owning control.
    /// Several have aliases further down.
    /// </summary>
    internal FlatToolbarItem mbiToolbarChart_PriceStyle;
    internal FlatMenuSubItem mbiToolbarChart_PS_LineActivate;
    internal FlatMenuSubItem mbiToolbarChart_PS_HLC;
    internal FlatMenuSubItem mbiToolbarChart_PS_OHLC;
    internal FlatMenuSubItem mbiToolbarChart_PS_CandleStick;
    internal FlatMenuSubItem mbiToolbarChart_PS_HeikinAshi;
    internal FlatMenuSubItem mbiToolbarChart_PS_HollowCandle;
    internal FlatMenuSubItem mbiToolbarChart_PS_Renko;
    internal FlatMenuSubItem mbiToolbarChart_PS_PointAndFigure;
    internal FlatMenuSubItem mbiToolbarChart_PS_Kagi;
    internal FlatMenuSubItem mbiToolbarChart_PS_LineBreak;
    internal FlatToolbarItem mbiToolbarChart_AdvancedTools;
    /// <summary>
    /// Set only when GlobalFlags.IsTrendPlus, to the button that calls
    /// TcAppSharedMethods.MBI_ConnectDisconnect_Activate; otherwise it stays null, and so does its
    /// _CbSymbolsViewer alias.
    /// </summary>
    internal FlatToolbarItem mbiToolbarChart_AutoComplete;
    /// <summary>
    /// Search box appended as the last entry of the chart bar. Each selection is reported through
    /// ItemSelected to MBI_AutoComplete_ItemSelected.
    /// </summary>
    internal CustomAutoCompleteTextBoxHost mbiToolbarChart_AutoCompleteHost;

    #endregion

    #endregion

    #region Technical Drawings Toolbar

    // For SubDocking
    internal TechnicalDrawingsToolbarControl TechnicalDrawingsToolbarCtr;

    // The same items under the names the owning control's files read them.
    internal FlatToolbarItem AddComparisonChartButton => mbiToolbarChartExtra_CompareWith;
    /// <summary>
    /// Every alias is an expression-bodied property that reads its field on each access. It follows
    /// any reassignment and returns null while the field is null. Several aliases point at one
    /// item, so a change made through any of them affects the same button.
    /// </summary>
    internal FlatToolbarSubItem MenuItemCompareWithGeneralIndices => mbiToolbarChartExtra_CompareWith_GeneralIndex;
    internal FlatToolbarSubItem MenuItemCompareWithOtherSymbols => mbiToolbarChartExtra_CompareWith_CompanyIndex;
    internal FlatToolbarSubItem MenuItemCompareWithStockCashIndex => mbiToolbarChartExtra_CompareWith_SectorIndex;
    internal FlatToolbarItem AnnouncementdropDownButton => mbiToolbarChartExtra_ShowCompanyAnnouncement;
    internal FlatToolbarItem MarketDepthToolBarButton => mbiToolbarChartExtra_MarketDepth;
    internal FlatToolbarItem MoveChartToolBarButton => mbiToolbarChartExtra_MoveChart;
    internal FlatToolbarItem VolumeToolBarButton => mbiToolbarChartExtra_Volume;
    internal FlatToolbarItem MenuItemExtendedSession => mbiToolbarChartExtra_ExtendedSession;
    internal FlatToolbarItem MenuItemSessionBreaks => mbiToolbarChartExtra_SessionBreaks;
    internal FlatToolbarItem MenuItemYearBreaks => mbiToolbarChartExtra_YearBreaks;
    internal FlatToolbarItem MenuItemShowPriceLine => mbiToolbarChartExtra_PriceLine;
    internal FlatToolbarSubItem MenuItemShowPositions => mbiToolbarChartExtra_Trading_ShowHidePositions;
    internal FlatToolbarSubItem MenuItemShowOrders => mbiToolbarChartExtra_Trading_ShowHideOrders;
    internal FlatToolbarSubItem MenuItemShowTransactions => mbiToolbarChartExtra_Trading_ShowHideTransactions;
    internal FlatToolbarSubItem MenuItemShowSmartOrders => mbiToolbarChartExtra_Trading_ShowHideSmartOrders;
    internal FlatToolbarItem _CbTools => mbiToolbarChart_AdvancedTools;
    /// <summary>
    /// _CbSymbolsViewer returns mbiToolbarChart_AutoComplete, the connect button field, not the
    /// search host mbiToolbarChart_AutoCompleteHost.
    /// </summary>
    internal FlatToolbarItem _CbSymbolsViewer => mbiToolbarChart_AutoComplete;
    internal FlatToolbarItem _CbChartStyle => mbiToolbarChart_PriceStyle;
    internal FlatToolbarItem _CbSession => mbiToolbarChartExtra_ExtendedSession;
    internal FlatToolbarItem _CbTradingSystems => mbiToolbarChartExtra_SmartToolsPatterns;
    /// <summary>
    /// These three aliases all return the single drawings toolbar control.
    /// </summary>
    internal TechnicalDrawingsToolbarControl QuickTechDrawings => TechnicalDrawingsToolbarCtr;
    internal TechnicalDrawingsToolbarControl _Toolbar => TechnicalDrawingsToolbarCtr;
    internal TechnicalDrawingsToolbarControl iToolBar => TechnicalDrawingsToolbarCtr;
    /// <summary>
    /// HeaderBar returns the extra bar and TBC_ToolbarPro the chart bar.
    /// </summary>
    internal CustomToolbar HeaderBar => _ExtraToolbar;
    internal CustomToolbar TBC_ToolbarPro => _ChartToolbar;
    internal FlatToolbarItem TBFBTN_Undo => mbiToolbarChartExtra_Undo;
    internal FlatToolbarItem TBFBTN_Redo => mbiToolbarChartExtra_Redo;
    internal FlatToolbarItem TBDDI_DragMode => mbiToolbarChartExtra_MoveChart;
    internal FlatToolbarItem TBFBTN_Show_Price_Line => mbiToolbarChartExtra_PriceLine;
    internal FlatToolbarItem TBDDI_ShowPriceLine => mbiToolbarChartExtra_PriceLine;
    internal FlatToolbarItem TBDDI_Show_ExtendedSession => mbiToolbarChartExtra_ExtendedSession;
    internal FlatToolbarItem _CbExtendedSession => mbiToolbarChartExtra_ExtendedSession;
    internal FlatToolbarItem TBDDI_Show_Session_Breaks => mbiToolbarChartExtra_SessionBreaks;
    internal FlatToolbarItem TBDDI_Show_Year_Breaks => mbiToolbarChartExtra_YearBreaks;
    internal FlatToolbarItem TBDDI_Show_Announcements => mbiToolbarChartExtra_ShowCompanyAnnouncement;
    internal FlatToolbarItem TBDDI_OverlayVol => mbiToolbarChartExtra_Volume;
    internal FlatToolbarItem _CbVolume => mbiToolbarChartExtra_Volume;
    internal FlatToolbarItem TBDDI_ShowMarketDepthBox => mbiToolbarChartExtra_MarketDepth;
    internal FlatToolbarItem TBDDI_Connect => mbiToolbarChartExtra_Connect;
    internal FlatToolbarItem _CbChartValues => mbiToolbarChartExtra_Values;
    internal FlatToolbarItem MBI_ChartSettingsValues => mbiToolbarChartExtra_Values;
    internal FlatToolbarItem _CbDataBox => mbiToolbarChartExtra_Data;
    internal FlatToolbarItem _CbReplayBars => mbiToolbarChartExtra_CandlestickReplay;
    internal FlatToolbarItem _CbCompare => mbiToolbarChartExtra_CompareWith;
    internal FlatToolbarSubItem MBI_CompareWithGeneralIndex => mbiToolbarChartExtra_CompareWith_GeneralIndex;
    internal FlatToolbarSubItem _CbDrawPage => mbiToolBarChartExtra_MyTechDrawing;
    internal FlatToolbarSubItem MBI_DrawingPage => mbiToolBarChartExtra_MyTechDrawing;
    internal FlatToolbarSubItem _ImportExportPages => mbiToolBarDrawingPages_ManageSave;
    internal FlatToolbarSubItem _CbSaveTemplate => mbiToolBarChartExtra_ChartTemplate;
    internal FlatToolbarSubItem MBI_ChartTemplates => mbiToolBarChartExtra_ChartTemplate;
    internal FlatToolbarSubItem _AddAsStandardChartTemplate => mbiToolbarChartExtra_ChartTemplate_Save;
    internal FlatToolbarSubItem _ChartTemplatesMenu => mbiToolbarChartExtra_ChartTemplate_ManageChartTemplate;
    internal FlatToolbarItem Button_CompanyIntervals => mbiToolbarChart_Interval;
    internal FlatToolbarItem TBFBTN_ChartSetting => mbiToolbarChart_Interval;
    internal FlatToolbarItem _CbInterval => mbiToolbarChart_Interval;
    internal FlatToolbarItem Button_CompanyPeriods => mbiToolbarChart_Period;
    internal FlatToolbarItem TBFBTN_Period => mbiToolbarChart_Period;
    internal FlatToolbarItem _CbPeriod => mbiToolbarChart_Period;
    internal FlatToolbarItem _CbIndicators => mbiToolbarChart_Indicators;
    internal FlatToolbarItem MBI_Indicators => mbiToolbarChart_Indicators;
    internal FlatToolbarItem dropDownButton_AddStick => mbiToolbarChart_PriceStyle;
    internal FlatToolbarItem _CbChartType => mbiToolbarChart_PriceStyle;
    internal FlatMenuSubItem ToolbarMenu_PriceStyles_Line => mbiToolbarChart_PS_LineActivate;
    internal FlatMenuSubItem ToolbarMenu_PriceStyles_Bar => mbiToolbarChart_PS_OHLC;
    internal FlatMenuSubItem ToolbarMenu_PriceStyles_Candle => mbiToolbarChart_PS_CandleStick;
    internal FlatMenuSubItem ToolbarMenu_PriceStyles_HeikenAshi => mbiToolbarChart_PS_HeikinAshi;
    internal FlatMenuSubItem ToolbarMenu_PriceStyles_RenkoBox => mbiToolbarChart_PS_Renko;
    internal FlatMenuSubItem ToolbarMenu_PriceStyles_PointFigure => mbiToolbarChart_PS_PointAndFigure;
    internal FlatMenuSubItem ToolbarMenu_PriceStyles_Kagi => mbiToolbarChart_PS_Kagi;

    // Items of toolbars this chart center does not build (the positions tab, heat map and hot
    // lists buttons stay null, as their callers expect). The others are never put on a bar; the
    // owning control still switches them with the replay mode and the price style.
    internal FlatToolbarItem TBB_ViewTabsAsPositions;
    internal FlatToolbarItem TBB_Heat_Map;
    internal FlatToolbarItem TBB_Hot_Lists;
    internal FlatToolbarItem TBB_ResetCharts = new FlatToolbarItem();
    internal FlatToolbarItem _CbZoomPeriod = new FlatToolbarItem();
    internal FlatToolbarItem _CbAdjustment = new FlatToolbarItem();
    internal FlatToolbarItem _CbScale = new FlatToolbarItem();
    internal FlatToolbarItem _CbStrategies = new FlatToolbarItem();
    internal FlatToolbarItem _CbScanner = new FlatToolbarItem();
    internal FlatToolbarItem _CbGrid = new FlatToolbarItem();
    internal FlatToolbarItem _CbLegend = new FlatToolbarItem();
    internal FlatToolbarItem _CbTimeAndSales = new FlatToolbarItem();
    internal FlatToolbarItem _CbLayout = new FlatToolbarItem();
    internal FlatToolbarItem _CbTheme = new FlatToolbarItem();
    internal FlatToolbarItem _ExportToExcelMenuItem = new FlatToolbarItem();
    internal FlatToolbarItem _ISSuggestIndicator = new FlatToolbarItem();
    internal FlatMenuSubItem ToolbarMenu_PriceStyles_Equivolume = new FlatMenuSubItem();
    internal FlatMenuSubItem ToolbarMenu_PriceStyles_MacleodCandle = new FlatMenuSubItem();
    internal FlatMenuSubItem ToolbarMenu_PriceStyles_MacleodEquivolume = new FlatMenuSubItem();

    #endregion

    #endregion

    #region Constructor

    /// <summary>
    /// Takes the owning screen and toolbar control and builds all toolbars before returning, so
    /// every unconditional item exists once construction ends.
    /// </summary>
    public ChartCenterToolbar(
      ChartCenterScreen chartCenter,
      ChartCenterToolBarsAndCMControl chartCenterToolBarsAndCmControl)
    {
      // Both references are stored before BuildToolbars because every builder subscribes handlers
      // of _ParentControl and adds controls to _ParentForm's dock panel. A null here would make
      // the builders fail.
      _ParentForm = chartCenter;
      _ParentControl = chartCenterToolBarsAndCmControl;

      // BuildFavoriteToolbar is not called here. It reads TechnicalDrawingsToolbarCtr, which
      // exists only after this call.
      BuildToolbars();
    }

    #endregion

    #region Private Methods

    #region Build Controls

    /// <summary>
    /// Creates the three toolbar controls first and the ToolBarManager last, because the manager
    /// registers all three. Each builder also adds its own control to the Document dock window's
    /// Controls before the manager receives it.
    /// </summary>
    void BuildToolbars()
    {
      BuildToolbarTechnicalDrawings();

      BuildToolbarExtra();
      BuildToolbarChart();

      // Moving this call above the bar builders would pass null controls to AddControl.
      BuildToolBarManager();
    }

    /// <summary>
    /// Creates the drawings toolbar, forwards each of its click events to the matching handler on
    /// the owning control, then places it in the Document dock window.
    /// </summary>
    void BuildToolbarTechnicalDrawings()
    {
      TechnicalDrawingsToolbarCtr = new TechnicalDrawingsToolbarControl(true, true);
      TechnicalDrawingsToolbarCtr.TechnicalDrawings_Click += _ParentControl.MBI_TechnicalDrawings_Click;
      TechnicalDrawingsToolbarCtr.KeepDrawing_Click += _ParentControl.MBI_KeepDrawing_Click;
      TechnicalDrawingsToolbarCtr.LockDrawing_Click += _ParentControl.MBI_LockDrawing_Click;
      TechnicalDrawingsToolbarCtr.HideDrawing_Click += _ParentControl.MBI_HideDrawing_Click;

      TechnicalDrawingsToolbarCtr.CancelDrawingOperation_Click += _ParentControl.MBI_CancelDrawingOperation_Click;
      TechnicalDrawingsToolbarCtr.RemoveDrawings_Click += _ParentControl.MBI_RemoveDrawings_Click;
      TechnicalDrawingsToolbarCtr.RemoveIndicators_Click += _ParentControl.MBI_RemoveIndicators_Click;
      TechnicalDrawingsToolbarCtr.RemoveDrawingsAndIndicators_Click += _ParentControl.MBI_RemoveDrawingsAndIndicators_Click;
      TechnicalDrawingsToolbarCtr.ObjectTree_Click += _ParentControl.MBI_ObjectTree_Click;
      TechnicalDrawingsToolbarCtr.MeasureCandle_Click += _ParentControl.MBI_MeasureCandle_Click;
      TechnicalDrawingsToolbarCtr.EraseDrawings_Click += _ParentControl.MBI_EraseDrawings_Click;

      TechnicalDrawingsToolbarCtr.Magnet_Click += _ParentControl.MBI_Magnet_Click;
      TechnicalDrawingsToolbarCtr.SyncTechnicalDrawingsAndCrossHair_Click += _ParentControl.MBI_SyncTechnicalDrawingsAndCrossHair_Click;
      TechnicalDrawingsToolbarCtr.CrossHair_Click += _ParentControl.MBI_CrossHair_Click;

      // This is the same Document window that BuildToolBarManager later hands to the
      // ToolBarManager.
      _ParentForm._DockPanel._DockWindows[TickerChartDocking.Docking.DockState.Document].Controls.Add(TechnicalDrawingsToolbarCtr);
    }

    /// <summary>
    /// Registers each bar with a ToolBarManager on the Document dock window. Each bar gets a dock
    /// holder with a translated title, a Tag key, no allowed borders and dragging off, inside its
    /// own line and column holders.
    /// </summary>
    void BuildToolBarManager()
    {
      // The screen's RightToLeft is passed along with the screen itself, so the manager is built
      // with the same direction as the form.
      var toolbarManager = new ToolBarManager(_ParentForm._DockPanel._DockWindows[TickerChartDocking.Docking.DockState.Document],
                                              _ParentForm, _ParentForm.RightToLeft);

      var tbLineHolder1 = new LineHolder(0);
      // The drawings bar docks on the right for Arabic and on the left otherwise.
      var tbDockHolder1 =
        toolbarManager.AddControl(TechnicalDrawingsToolbarCtr, GlobalFlags.IsArabic ? DockStyle.Right : DockStyle.Left);
      tbDockHolder1.ToolbarTitle = TcTextTranslation.ArabizingFormText(KeyWordTranslate.Drawings, 222);
      tbDockHolder1.AllowedBorders = AllowedBorders.None;
      // Only this holder turns off mouse double-click; the two top bars leave that property at the
      // holder's default.
      tbDockHolder1.IsMouseDoubleClickAllowed = false;
      tbDockHolder1.Draggable = false;
      tbDockHolder1.LineHolder = tbLineHolder1;
      tbDockHolder1.Tag = KeyWordTranslate.Drawpatterns;
      // The holder and its column refer to each other: the column is built with the holder, and
      // the holder gets the column two steps later.
      var tbColumnHolder11 = new ColumnHolder(0, tbDockHolder1, 0);

      // BarSize takes the control's width as it is now, after its builder has already added every
      // item.
      tbDockHolder1.Control.BarSize = tbDockHolder1.Control.ActualSize.Width;

      tbDockHolder1.ColumnHolder = tbColumnHolder11;

      tbLineHolder1.AddColumn(tbColumnHolder11);



      // The extra bar is placed with LineHolder(0) and the chart bar below with LineHolder(1), so
      // the two top bars go on different lines. Each is the only column of its line.
      var toolbarLineHolder13 = new LineHolder(0);
      var toolbarDockHolder13 = toolbarManager.AddControl(_ExtraToolbar, DockStyle.Top);
      toolbarDockHolder13.ToolbarTitle = TcTextTranslation.ArabizingFormText(KeyWordTranslate.Extra, 228);
      toolbarDockHolder13.AllowedBorders = AllowedBorders.None;
      toolbarDockHolder13.Draggable = false;
      toolbarDockHolder13.LineHolder = toolbarLineHolder13;
      toolbarDockHolder13.Tag = KeyWordTranslate.ExtraTools;
      var toolbarColumnHolder13 = new ColumnHolder(0, toolbarDockHolder13, 0);

      toolbarDockHolder13.Control.BarSize = toolbarDockHolder13.Control.ActualSize.Width;

      toolbarDockHolder13.ColumnHolder = toolbarColumnHolder13;

      toolbarLineHolder13.AddColumn(toolbarColumnHolder13);



      var toolbarLineHolder2 = new LineHolder(1);

      var toolbarDockHolder2 = toolbarManager.AddControl(_ChartToolbar, DockStyle.Top);
      toolbarDockHolder2.ToolbarTitle = TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart, 229);
      toolbarDockHolder2.AllowedBorders = AllowedBorders.None;
      toolbarDockHolder2.Draggable = false;
      toolbarDockHolder2.LineHolder = toolbarLineHolder2;
      toolbarDockHolder2.Tag = KeyWordTranslate.Chart;
      var toolbarColumnHolder2 = new ColumnHolder(0, toolbarDockHolder2, 0);

      toolbarDockHolder2.Control.BarSize = toolbarDockHolder2.Control.ActualSize.Width;

      toolbarDockHolder2.ColumnHolder = toolbarColumnHolder2;

      toolbarLineHolder2.AddColumn(toolbarColumnHolder2);

      // Called once after all three holders are registered, so the dock areas are laid out with
      // every bar present.
      toolbarManager.InvalidateDockAreas();
    }

    #region Favorite Toolbar

    /// <summary>
    /// Attaches the favourite-toolbar dialog's shared Instance to this chart center. If the current
    /// Instance already carries chart-center properties, CreateNewInstance is called first. The
    /// properties, drawings control, saved location and shown flag are then set on the Instance
    /// obtained after that check.
    /// </summary>
    public void BuildFavoriteToolbar()
    {
      if (FavoriteToolbarToolsDialog.Instance.ChartCenterProperties != null)
      {
        FavoriteToolbarToolsDialog.CreateNewInstance();
      }

      // The order matters here: properties and the drawings control are set before
      // InitFavoriteToolbar, and the saved location and shown flag come from the same _Properties
      // afterwards.
      FavoriteToolbarToolsDialog.Instance.ChartCenterProperties = _ParentForm._Properties;
      FavoriteToolbarToolsDialog.Instance.TechnicalDrawingsToolbarControl = TechnicalDrawingsToolbarCtr;
      FavoriteToolbarToolsDialog.Instance.InitFavoriteToolbar();

      FavoriteToolbarToolsDialog.Instance.SavedLocation = _ParentForm._Properties.FavoriteToolbarLocation;
      TechnicalDrawingsToolbarCtr.IsFavoriteToolbarShown = _ParentForm._Properties.IsFavoriteToolbarShown;
      // The close handler is subscribed on each call, to whichever Instance is current after the
      // check above.
      FavoriteToolbarToolsDialog.Instance.CancelImaged_Clicked += _ParentControl.MBI_FavoriteToolbar_Close;
    }

    #endregion

    #region Extra

    /// <summary>
    /// Builds the extra bar in this order: the chart-extra drop-down, compare-with, replay,
    /// undo/redo, chart movement and view toggles, news and alert, then tools. After those come
    /// feature-gated buttons, trading settings, and the volume, values, data, refresh, image, print
    /// and signature buttons. Separators split these groups.
    /// </summary>
    void BuildToolbarExtra()
    {
      #region Design

      _ExtraToolbar = new CustomToolbar();

      _ExtraToolbar.BackColor = CurrentTheme.MainMenu_Toolbar_BackColor;

      _ExtraToolbar.Overflow_R_Icon = CurrentTheme.Toolbar_Overflow_Right_Image;
      _ExtraToolbar.Overflow_L_Icon = CurrentTheme.Toolbar_Overflow_Left_Image;

      // RightToLeft is set only for Arabic; the undo/redo block below tests this property, not
      // GlobalFlags.
      if (GlobalFlags.IsArabic)
      {
        _ExtraToolbar.RightToLeft = RightToLeft.Yes;
      }

      #region Chart from file, Chart templates, mobile chart, my drawings

      // Drop-downs here pass the caption as the first AddMenuItem argument with an empty second
      // one. Most plain buttons below do the reverse and leave the first argument empty.
      mbiToolbarChartExtra =
        _ExtraToolbar.AddMenuItem(TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra, 309), "",
                                  CurrentTheme.Chart_Toolbar_ChartExtra_ChartTemplate);
      mbiToolbarChartExtra_ChartFromFile =
        mbiToolbarChartExtra.AddToolbarSubItem(
          TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_ChartFromFile,
                                              310), null, _ParentControl.MBI_ChartFromFile_Click,
          CurrentTheme.MainMenu_Toolbar_MarketSummary_Chart);

      mbiToolbarChartExtra.AddSeparator();

      // No click handler is given, so this entry only opens its submenu. The owning control is
      // notified through DropDownOpening before it opens.
      mbiToolBarChartExtra_MyTechDrawing =
        mbiToolbarChartExtra.AddToolbarSubItem(
          TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_MyTechnicalDrawings,
                                              200), null, null /* event */,
          CurrentTheme.Chart_Toolbar_ChartExtra_MyTechnicalDrawings);
      mbiToolBarChartExtra_MyTechDrawing.DropDownOpening += _ParentControl.MBI_DrawingPage_DropDownOpening;

      // Drawing Pages (New, Open, Save, Save As)
      mbiToolBarDrawingPages_New = AddFlatMenuSubItem(mbiToolBarChartExtra_MyTechDrawing,
                                                      TcTextTranslation.ArabizingFormText(KeyWordTranslate.New, 236),
                                                      null, _ParentControl.MBI_NewDrawingPage_Click);
      // The New entry carries a help image with inactive and highlighted pictures. Clicking that
      // image raises OnCustomPurposeImageClickEvent, which is separate from the entry's own Click.
      mbiToolBarDrawingPages_New.CustomPurposeImage = new CustomPurposeImage();
      mbiToolBarDrawingPages_New.CustomPurposeImage.InactiveImage = CurrentTheme.Help_Media_Icon;
      mbiToolBarDrawingPages_New.CustomPurposeImage.HighlightedImage = CurrentTheme.Help_Highlighted_Media_Icon;
      mbiToolBarDrawingPages_New.OnCustomPurposeImageClickEvent += _ParentControl.MBI_DrawingPagesNew_HelpImage_Click;

      mbiToolBarDrawingPages_ManageOpen = AddFlatMenuSubItem(mbiToolBarChartExtra_MyTechDrawing,
                                                             TcTextTranslation.ArabizingFormText(KeyWordTranslate.Open,
                                                                                                 235), null,
                                                             _ParentControl.MBI_OpenDrawingPage_Click);
      mbiToolBarChartExtra_MyTechDrawing.AddSeparator();

      mbiToolBarDrawingPages_Save = AddFlatMenuSubItem(mbiToolBarChartExtra_MyTechDrawing,
                                                       TcTextTranslation.ArabizingFormText(KeyWordTranslate.Save, 234),
                                                       null, _ParentControl.MBI_SaveDrawingPage_Click);
      mbiToolBarDrawingPages_SaveAs = AddFlatMenuSubItem(mbiToolBarChartExtra_MyTechDrawing,
                                                         TcTextTranslation.ArabizingFormText(KeyWordTranslate.SaveAs,
                                                                                             232), null,
                                                         _ParentControl.MBI_SaveAsDrawingsPage_Click);
      mbiToolBarChartExtra_MyTechDrawing.AddSeparator();

      // Manage is created with a null handler; it is also exposed as _ImportExportPages.
      mbiToolBarDrawingPages_ManageSave = AddFlatMenuSubItem(mbiToolBarChartExtra_MyTechDrawing,
                                                             TcTextTranslation.ArabizingFormText(KeyWordTranslate.Manage,
                                                                                                 233), null, null);
      mbiToolbarChartExtra.AddSeparator();

      // Like the drawings entry, this submenu has no click handler, and its opening is reported
      // through DropDownOpening.
      mbiToolBarChartExtra_ChartTemplate =
        mbiToolbarChartExtra.AddToolbarSubItem(
          TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_ChartTemplate, 181),
          null, null /* event */, CurrentTheme.Chart_Toolbar_ChartExtra_ChartTemplate);
      mbiToolBarChartExtra_ChartTemplate.DropDownOpening += _ParentControl.MBI_ChartTemplate_DropDownOpening;

      // Load Saved Template (New, Open, Save, Save As)
      mbiToolbarChartExtra_ChartTemplate_Open = AddFlatMenuSubItem(mbiToolBarChartExtra_ChartTemplate,
                                                                   TcTextTranslation.ArabizingFormText(
                                                                     KeyWordTranslate.Open, 182), null,
                                                                   _ParentControl.MBI_OpenChartTemplate_Activate);
      mbiToolBarChartExtra_ChartTemplate.AddSeparator();

      mbiToolbarChartExtra_ChartTemplate_Save = AddFlatMenuSubItem(mbiToolBarChartExtra_ChartTemplate,
                                                                   TcTextTranslation.ArabizingFormText(
                                                                     KeyWordTranslate.Save, 183), null,
                                                                   _ParentControl.MBI_SaveChartTemplate_Activate);
      mbiToolbarChartExtra_ChartTemplate_SaveAs = AddFlatMenuSubItem(mbiToolBarChartExtra_ChartTemplate,
                                                                     TcTextTranslation.ArabizingFormText(
                                                                       KeyWordTranslate.SaveAs,
                                                                       184), null,
                                                                     _ParentControl.MBI_SaveChartTemplateAs_Activate);
      mbiToolBarChartExtra_ChartTemplate.AddSeparator();

      // The Manage template entry has no handler; it is exposed as _ChartTemplatesMenu.
      mbiToolbarChartExtra_ChartTemplate_ManageChartTemplate = AddFlatMenuSubItem(mbiToolBarChartExtra_ChartTemplate,
                                                                                  TcTextTranslation.ArabizingFormText(
                                                                                    KeyWordTranslate.Manage,
                                                                                    185), null, null);

      _ExtraToolbar.AddSeparator();

      #endregion

      #region Start Of Compare With

      // Both the opening and the closing of this drop-down are reported to the owning control.
      mbiToolbarChartExtra_CompareWith =
        _ExtraToolbar.AddMenuItem(TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_CompareWith, 225),
                                  "", CurrentTheme.Chart_Toolbar_ChartExtra_CompareWith);
      mbiToolbarChartExtra_CompareWith.DropDownOpening += _ParentControl.MBI_CompareWith_DropDownOpening;
      mbiToolbarChartExtra_CompareWith.DropDownClosed += _ParentControl.MBI_CompareWith_DropDownClosed;

      // The compare-with sub-items are added with a null icon.
      mbiToolbarChartExtra_CompareWith_GeneralIndex =
        mbiToolbarChartExtra_CompareWith.AddToolbarSubItem(
          TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_CompareWith_GeneralIndex,
                                              226), null, _ParentControl.MBI_CompareWithGeneralIndex_Click,
          null);
      mbiToolbarChartExtra_CompareWith_SectorIndex =
        mbiToolbarChartExtra_CompareWith.AddToolbarSubItem(
          TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_CompareWith_SectorIndex,
                                              227), null, _ParentControl.MBI_CompareWithSectorIndex_Click,
          null);

      mbiToolbarChartExtra_CompareWith.AddSeparator();
      mbiToolbarChartExtra_CompareWith_CompanyIndex =
        mbiToolbarChartExtra_CompareWith.AddToolbarSubItem(
          TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_CompareWith_CompanyIndex,
                                              239), null, _ParentControl.MBI_CompareWithCompanyIndex_Click,
          null);

      _ExtraToolbar.AddSeparator();
      #endregion

      // The replay button passes its caption as the first AddMenuItem argument, unlike the other
      // plain buttons, and has a click handler.
      mbiToolbarChartExtra_CandlestickReplay =
        _ExtraToolbar.AddMenuItem(TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_ReplayBars, 329),
                                  "", CurrentTheme.Chart_ReplayBars_ReplayIcon, null,
                                  _ParentControl.MBI_ReplayBars_Click);

      _ExtraToolbar.AddSeparator();

      #region Undo, Redo

      // The toolbar's RightToLeft, set above only for Arabic, decides which caption and icon each
      // of the two buttons gets. Both branches keep the same handler order: the first button added
      // calls MBI_UndoChanges_Click and the second calls MBI_RedoChanges_Click.
      if (_ExtraToolbar.RightToLeft == RightToLeft.Yes)
      {
        mbiToolbarChartExtra_Redo =
          _ExtraToolbar.AddMenuItem("", TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_Redo, 255),
                                    CurrentTheme.Chart_Toolbar_ChartExtra_Redo, null,
                                    _ParentControl.MBI_UndoChanges_Click);
        mbiToolbarChartExtra_Undo =
          _ExtraToolbar.AddMenuItem("", TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_Undo, 256),
                                    CurrentTheme.Chart_Toolbar_ChartExtra_Undo, null,
                                    _ParentControl.MBI_RedoChanges_Click);
      }
      else
      {
        mbiToolbarChartExtra_Redo =
          _ExtraToolbar.AddMenuItem("", TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_Undo, 255),
                                    CurrentTheme.Chart_Toolbar_ChartExtra_Undo, null,
                                    _ParentControl.MBI_UndoChanges_Click);
        mbiToolbarChartExtra_Undo =
          _ExtraToolbar.AddMenuItem("", TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_Redo, 256),
                                    CurrentTheme.Chart_Toolbar_ChartExtra_Redo, null,
                                    _ParentControl.MBI_RedoChanges_Click);
      }

      _ExtraToolbar.AddSeparator();

      #endregion

      #region The rest

      // The extra-space-right button is added before the left one. Right calls
      // MBI_AddExtraSpace_Click and left calls MBI_RemoveExtraSpace_Click.
      mbiToolbarChartExtra_ExtraSpaceRight =
        _ExtraToolbar.AddMenuItem("", TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_MoveChartRight, 202),
                                  CurrentTheme.Chart_Toolbar_ChartExtra_ExtraSpaceRight, null,
                                  _ParentControl.MBI_AddExtraSpace_Click);
      mbiToolbarChartExtra_ExtraSpaceLeft =
        _ExtraToolbar.AddMenuItem("", TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_MoveChartLeft, 203),
                                  CurrentTheme.Chart_Toolbar_ChartExtra_ExtraSpaceLeft, null,
                                  _ParentControl.MBI_RemoveExtraSpace_Click);
      mbiToolbarChartExtra_MoveChart =
        _ExtraToolbar.AddMenuItem("", TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_MoveChart, 218),
                                  CurrentTheme.Chart_Toolbar_ChartExtra_MoveChart, null,
                                  _ParentControl.MBI_MoveChart_Click);

      mbiToolbarChartExtra_PriceLine =
        _ExtraToolbar.AddMenuItem("", TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_PriceLine, 242),
                                  CurrentTheme.Chart_Toolbar_PriceLine_Toggle, null, _ParentControl.MBI_PriceLine_Click);
      mbiToolbarChartExtra_ExtendedSession =
        _ExtraToolbar.AddMenuItem("",
                                  TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_ExtendedSession, 326),
                                  CurrentTheme.Chart_ToolBar_ExtendedSession, null,
                                  _ParentControl.MBI_ExtendedSession_Click);
      mbiToolbarChartExtra_SessionBreaks =
        _ExtraToolbar.AddMenuItem("",
                                  TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_SessionBreaks, 276),
                                  CurrentTheme.Chart_Toolbar_Chart_Session_Breaks, null,
                                  _ParentControl.MBI_SessionBreaks_Click);
      mbiToolbarChartExtra_YearBreaks =
        _ExtraToolbar.AddMenuItem("",
                                  TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_YearlySessionBreaks,
                                                                      320),
                                  CurrentTheme.Chart_Toolbar_Chart_Yearly_Session_Breaks, null,
                                  _ParentControl.MBI_YearBreaks_Click);

      mbiToolbarChartExtra_ShowCompanyAnnouncement =
        _ExtraToolbar.AddMenuItem("", TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_News, 265),
                                  CurrentTheme.Chart_Toolbar_News, null, _ParentControl.MBI_ShowCompanyAnnouncement_Click);

      mbiToolbarChartExtra_AlertBtn =
        _ExtraToolbar.AddMenuItem("", TcTextTranslation.ArabizingFormText(KeyWordTranslate.AddAlert, 237),
                                  CurrentTheme.ChartAlert_16, null, _ParentControl.MBI_AddAlert_Click);
      // Visibility is decided once, at build time, from AuthorizationService; nothing here checks
      // it again later.
      mbiToolbarChartExtra_AlertBtn.Visible = AuthorizationService.Instance.IsAuthorized(FeatureType.Feature_Alert);

      _ExtraToolbar.AddSeparator();

      mbiToolbarChartExtra_ObjectTree =
        _ExtraToolbar.AddMenuItem("", TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_ObjectTree, 243),
                                  CurrentTheme.Chart_Toolbar_ChartExtra_ObjectTree, null,
                                  _ParentControl.MBI_ObjectTree_Click);

      // The indicator-builder button exists only if authorized at build, so any code reading the
      // field has to allow for null.
      if (AuthorizationService.Instance.IsAuthorized(FeatureType.Feature_AlgoFx_Mgmt))
      {
        mbiToolbarChartExtra_IndicatorBuilder =
          _ExtraToolbar.AddMenuItem("",
                                    TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_IndicatorBuilder, 274),
                                    CurrentTheme.IndicatorBuilder_Icon, null,
                                    _ParentControl.MBI_IndicatorBuilder_Click);
      }

      // Trend-plus builds add four buttons. Alert center and alert log are created hidden, and
      // nothing in this class shows them.
      if (GlobalFlags.IsTrendPlus)
      {
        mbiToolbarChartExtra_AlertCenter =
          _ExtraToolbar.AddMenuItem("",
                                    TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_AlertCenter, 316),
                                    CurrentTheme.AlertCenter_16, null, _ParentControl.MBI_AlertsCenter_Click);
        mbiToolbarChartExtra_AlertCenter.Visible = false;

        mbiToolbarChartExtra_AlertLog =
          _ExtraToolbar.AddMenuItem("",
                                    TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_AlertLog, 317),
                                    CurrentTheme.AlertWatch_16, null, _ParentControl.MBI_AlertsLog_Click);
        mbiToolbarChartExtra_AlertLog.Visible = false;

        mbiToolbarChartExtra_AnalysisCenter =
          _ExtraToolbar.AddMenuItem("",
                                    TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_AnalysisCenter, 278),
                                    CurrentTheme.MainMenu_Toolbar_Tools_AnalysisCenter, null,
                                    _ParentControl.MBI_AnalysisCenter_Click);
        mbiToolbarChartExtra_Quant =
          _ExtraToolbar.AddMenuItem("", TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_Quant, 143),
                                    CurrentTheme.MainMenu_Toolbar_Tools_Quant, null, _ParentControl.MBI_RunQuant_Click);
      }

      // Without Feature_MarketDepth no button is created and the field stays null.
      if (AuthorizationService.Instance.IsAuthorized(FeatureType.Feature_MarketDepth))
      {
        mbiToolbarChartExtra_MarketDepth =
          _ExtraToolbar.AddMenuItem("",
                                    TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_ShowHideMarketDepth, 290),
                                    CurrentTheme.Chart_Toolbar_ChartExtra_ShowHideMarketDepth, null,
                                    _ParentControl.MBI_ShowHideMarketDepth_Click);
      }
      
      // Always created, so its aliases are never null, but hidden without Feature_Trading. Its
      // four sub-items are added whether or not it is visible.
      mbiToolbarChartExtra_Trading_Settings =
        _ExtraToolbar.AddMenuItem("",
                                  TcTextTranslation.ArabizingFormText(
                                    KeyWordTranslate.ChartExtra_Trading_Settings, 295),
                                  CurrentTheme.Chart_Toolbar_ChartExtra_Trading_ChartProperties);
      mbiToolbarChartExtra_Trading_Settings.Visible = AuthorizationService.Instance.IsAuthorized(FeatureType.Feature_Trading);

      // The owning control is notified before the trading sub-items are shown.
      mbiToolbarChartExtra_Trading_Settings.DropDownOpening += _ParentControl.MBI_Extra_TradingSettings_DropDownOpening;

      mbiToolbarChartExtra_Trading_ShowHidePositions =
        mbiToolbarChartExtra_Trading_Settings.AddToolbarSubItem(
          TcTextTranslation.ArabizingFormText(
            KeyWordTranslate.ChartExtra_Trading_Settings_ShowHidePositions, 297), null,
          _ParentControl.MBI_ShowHideTradingPositions_Click, CurrentTheme.MainForm_AutoHideContextMenu_TickImage);
      mbiToolbarChartExtra_Trading_ShowHideOrders =
        mbiToolbarChartExtra_Trading_Settings.AddToolbarSubItem(
          TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_Trading_Settings_ShowHideOrders, 298), null,
          _ParentControl.MBI_ShowHideTradingOrders_Click, CurrentTheme.MainForm_AutoHideContextMenu_TickImage);
      mbiToolbarChartExtra_Trading_ShowHideTransactions =
        mbiToolbarChartExtra_Trading_Settings.AddToolbarSubItem(
          TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_Trading_Settings_ShowHideTransactions, 299),
          null, _ParentControl.MBI_ShowHideTradingTransactions_Click,
          CurrentTheme.MainForm_AutoHideContextMenu_TickImage);
      mbiToolbarChartExtra_Trading_ShowHideSmartOrders =
        mbiToolbarChartExtra_Trading_Settings.AddToolbarSubItem(
          TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_Trading_Settings_ShowHideSmartOrders, 307),
          null, _ParentControl.MBI_ShowHideSmartOrders_Click, CurrentTheme.MainForm_AutoHideContextMenu_TickImage);
        
      mbiToolbarChartExtra_Volume =
        _ExtraToolbar.AddMenuItem("",
                                  TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_OverlayVolume, 8),
                                  CurrentTheme.Chart_Toolbar_ChartExtra_OverlayVolume, null, _ParentControl.MBI_Volume_Click);
      mbiToolbarChartExtra_Values =
        _ExtraToolbar.AddMenuItem("", TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_ChartValues, 11),
                                  CurrentTheme.Chart_Toolbar_ChartExtra_ChartValues, null, _ParentControl.MBI_ChartValues_Click);
      mbiToolbarChartExtra_Data =
        _ExtraToolbar.AddMenuItem("", TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_DataBox, 9),
                                  CurrentTheme.Chart_Toolbar_ChartExtra_DataBox, null, _ParentControl.MBI_DataBox_Click);

      mbiToolbarChartExtra_RefreshChart =
        _ExtraToolbar.AddMenuItem("",
                                  TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_RefreshChart, 10),
                                  CurrentTheme.Chart_Toolbar_ChartExtra_RefreshChart, null,
                                  _ParentControl.MBI_RefreshChart_Click);

      mbiToolbarChartExtra_SaveAsPicture =
        _ExtraToolbar.AddMenuItem("",
                                  TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_SaveAsImage, 188),
                                  CurrentTheme.Chart_Toolbar_ChartExtra_SaveAsImage, null,
                                  _ParentControl.MBI_SaveChartAsPicture_Click);
      mbiToolbarChartExtra_PrintChart =
        _ExtraToolbar.AddMenuItem("",
                                  TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_PrintChart, 221),
                                  CurrentTheme.Chart_Toolbar_ChartExtra_Print, null,
                                  _ParentControl.MBI_PrintChart_Click);
      mbiToolbarChartExtra_SignSetting =
        _ExtraToolbar.AddMenuItem("",
                                  TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_SignSetting, 257),
                                  CurrentTheme.Chart_Signature_Option, null, _ParentControl.MBI_SignSettings_Click);

      // Added to the Document window only once all of its items exist, the same as the other two
      // builders.
      _ParentForm._DockPanel._DockWindows[TickerChartDocking.Docking.DockState.Document].Controls.Add(_ExtraToolbar);

      #endregion

      #endregion
    }

    #endregion

    #region Chart

    /// <summary>
    /// Builds the chart bar in this order: publish, then the interval, period, indicators,
    /// moving-average, volume-profile, price-style and advanced-tools drop-downs. Trend-plus builds
    /// then get the connect button, and the symbol search box always comes last.
    /// </summary>
    void BuildToolbarChart()
    {
      #region Design

      _ChartToolbar = new CustomToolbar();

      _ChartToolbar.BackColor = CurrentTheme.MainMenu_Toolbar_BackColor;

      _ChartToolbar.Overflow_R_Icon = CurrentTheme.Toolbar_Overflow_Right_Image;
      _ChartToolbar.Overflow_L_Icon = CurrentTheme.Toolbar_Overflow_Left_Image;

      if (GlobalFlags.IsArabic)
      {
        _ChartToolbar.RightToLeft = RightToLeft.Yes;
      }


      mbiToolBarChart_Publish =
        _ChartToolbar.AddMenuItem("", TcTextTranslation.ArabizingFormText(KeyWordTranslate.PublishIdeas, 0),
                                  CurrentTheme.Chart_Publish_Chart_Pen, null, _ParentControl.MBI_PublishIdea_Click);
      // All selected and hover colors come from the two publish-button theme entries, and the
      // button is marked Checked at build time.
      mbiToolBarChart_Publish.SelectedBorderColor = CurrentTheme.ToolBar_PublishChart_Button_BackColor;
      mbiToolBarChart_Publish.SelectedBackgroundColor = CurrentTheme.ToolBar_PublishChart_Button_BackColor;
      mbiToolBarChart_Publish.MouseHoverBorderColor = CurrentTheme.ToolBar_PublishChart_Button_HoverBackColor;
      mbiToolBarChart_Publish.MouseHoverBackColor1 = CurrentTheme.ToolBar_PublishChart_Button_HoverBackColor;
      mbiToolBarChart_Publish.MouseHoverBackColor2 = CurrentTheme.ToolBar_PublishChart_Button_HoverBackColor;

      mbiToolBarChart_Publish.Checked = true;
      _ChartToolbar.AddSeparator();
      // Created with no handler and a null tag; its sub-items come entirely from
      // FillIntervalsItems.
      mbiToolbarChart_Interval =
        _ChartToolbar.AddMenuItem(TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_Interval, 4), "",
                                  CurrentTheme.Chart_Toolbar_Chart_Interval, null, null);

      // Filled before its DropDownOpening handler is subscribed, while periods are filled after.
      // The difference has no effect, because nothing opens a drop-down during the build.
      FillIntervalsItems();

      mbiToolbarChart_Interval.DropDownOpening += _ParentControl.ToolBar_Intervals_DropDownOpening;

      _ChartToolbar.AddSeparator();
      mbiToolbarChart_Period =
        _ChartToolbar.AddMenuItem(TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_Period, 3), "",
                                  CurrentTheme.Chart_Toolbar_Chart_Period, null, null);

      mbiToolbarChart_Period.DropDownOpening += _ParentControl.ToolBar_Periods_DropDownOpening;

      FillPeriodsItems();

      _ChartToolbar.AddSeparator();
      mbiToolbarChart_Indicators =
        _ChartToolbar.AddMenuItem(TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_Indicators, 143), "",
                                  CurrentTheme.Chart_Toolbar_Chart_Indicators, null, null);
      // The indicators drop-down reports Click, not DropDownOpening, to the owning control.
      mbiToolbarChart_Indicators.Click += _ParentControl.MBI_IndicatorsBeforeOpening;

      // A leading separator comes before the first fixed sub-item. ReloadFavouriteIndicators later
      // puts favourites in front of that separator.
      mbiToolbarChart_Indicators.AddSeparator();
      mbiToolbarChart_TechnicalInd =
        mbiToolbarChart_Indicators.AddToolbarSubItem(
          TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_Indicators_Technical, 327), null,
          _ParentControl.MBI_TechnicalIndicators_Activate);
      mbiToolbarChart_FinancailInd =
        mbiToolbarChart_Indicators.AddToolbarSubItem(
          TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_Indicators_Financial, 328), null,
          _ParentControl.MBI_FinancialIndicators_Activate);
      mbiToolbarChart_ComparisonInd =
        mbiToolbarChart_Indicators.AddToolbarSubItem(
          TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_Indicators_Comparison, 330), null,
          _ParentControl.MBI_ComparisonIndicators_Activate);

      mbiToolbarChart_Indicators.AddSeparator();
      mbiToolbarChart_OtherInd =
        mbiToolbarChart_Indicators.AddToolbarSubItem(
          TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_Indicators_Others, 144), null,
          _ParentControl.MBI_OtherIndicators_Activate);

      mbiToolbarChart_Indicators.AddSeparator();
      mbiToolbarChart_ManageIndicators =
        mbiToolbarChart_Indicators.AddToolbarSubItem(
          TcTextTranslation.ArabizingFormText(KeyWordTranslate.AddAlert1, 275), null,
          _ParentControl.MBI_IndicatorsBuilder_Activate);

      _ChartToolbar.AddSeparator();

      // The moving-average list runs Simple 10 to 200, then a custom simple, then Exponential 10
      // to 200 and a custom exponential. Separators sit around the custom simple entry and before
      // the custom exponential one.
      mbiToolbarChart_MovingAvg =
        _ChartToolbar.AddMenuItem(TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_MovingAverages, 145), "",
                                  CurrentTheme.Chart_Toolbar_Chart_MovingAverages, null, null);
      mbiToolbarChart_MovingAvg.AddToolbarSubItem(
        TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_MovingAverages_Simple10, 146), null,
        _ParentControl.MBI_Simple10_Activate);
      mbiToolbarChart_MovingAvg.AddToolbarSubItem(
        TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_MovingAverages_Simple20, 147), null,
        _ParentControl.MBI_Simple20_Activate);
      mbiToolbarChart_MovingAvg.AddToolbarSubItem(
        TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_MovingAverages_Simple35, 148), null,
        _ParentControl.MBI_Simple35_Activate);
      mbiToolbarChart_MovingAvg.AddToolbarSubItem(
        TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_MovingAverages_Simple50, 149), null,
        _ParentControl.MBI_Simple50_Activate);
      mbiToolbarChart_MovingAvg.AddToolbarSubItem(
        TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_MovingAverages_Simple100, 150), null,
        _ParentControl.MBI_Simple100_Activate);
      mbiToolbarChart_MovingAvg.AddToolbarSubItem(
        TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_MovingAverages_Simple200, 151), null,
        _ParentControl.MBI_Simple200_Activate);
      mbiToolbarChart_MovingAvg.AddSeparator();
      mbiToolbarChart_MovingAvg.AddToolbarSubItem(
        TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_MovingAverages_SimpleCustom, 152), null,
        _ParentControl.MBI_SimpleCustom_Activate);
      mbiToolbarChart_MovingAvg.AddSeparator();
      mbiToolbarChart_MovingAvg.AddToolbarSubItem(
        TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_MovingAverages_Exponential10, 153), null,
        _ParentControl.MBI_Exponential10_Activate);
      mbiToolbarChart_MovingAvg.AddToolbarSubItem(
        TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_MovingAverages_Exponential20, 154), null,
        _ParentControl.MBI_Exponential20_Activate);
      mbiToolbarChart_MovingAvg.AddToolbarSubItem(
        TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_MovingAverages_Exponential35, 155), null,
        _ParentControl.MBI_Exponential35_Activate);
      mbiToolbarChart_MovingAvg.AddToolbarSubItem(
        TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_MovingAverages_Exponential50, 156), null,
        _ParentControl.MBI_Exponential50_Activate);
      mbiToolbarChart_MovingAvg.AddToolbarSubItem(
        TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_MovingAverages_Exponential100, 157), null,
        _ParentControl.MBI_Exponential100_Activate);
      mbiToolbarChart_MovingAvg.AddToolbarSubItem(
        TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_MovingAverages_Exponential200, 158), null,
        _ParentControl.MBI_Exponential200_Activate);
      mbiToolbarChart_MovingAvg.AddSeparator();
      mbiToolbarChart_MovingAvg.AddToolbarSubItem(
        TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_MovingAverages_ExponentialCustom, 159), null,
        _ParentControl.MBI_ExponentialCustom_Activate);

      _ChartToolbar.AddSeparator();

      // VolumeProfile
      mbiToolbarChart_VolumeProfile =
        _ChartToolbar.AddMenuItem(TcTextTranslation.ArabizingFormText(KeyWordTranslate.VolumeProfile, 300), "",
                                  CurrentTheme.VolumeProfile, null, null);

      // Fixed Range
      mbiToolbarChart_VolumeProfile.AddToolbarSubItem(
        TcTextTranslation.ArabizingFormText(KeyWordTranslate.VolumeProfile_FixedRange, 301), null,
        _ParentControl.MBI_VolumeProfileFixedRange_Clicked, CurrentTheme.VolumeProfile_FixedRange);

      // Fixed range stands alone above the separator; visible range and intraday session follow
      // it.
      mbiToolbarChart_VolumeProfile.AddSeparator();

      // Visible Range
      mbiToolbarChart_VolumeProfile.AddToolbarSubItem(
        TcTextTranslation.ArabizingFormText(KeyWordTranslate.VolumeProfile_VisibleRange, 302), null,
        _ParentControl.MBI_VolumeProfileVisibleRange_Clicked, CurrentTheme.VolumeProfile_VisibleRange);

      // Intraday Session
      mbiToolbarChart_VolumeProfile.AddToolbarSubItem(
        TcTextTranslation.ArabizingFormText(KeyWordTranslate.VolumeProfile_IntradaySession, 303), null,
        _ParentControl.MBI_VolumeProfileIntradaySession_Clicked, CurrentTheme.VolumeProfile_IntradaySession);

      _ChartToolbar.AddSeparator();

      mbiToolbarChart_PriceStyle =
        _ChartToolbar.AddMenuItem(TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_PriceStyles, 138), "",
                                  CurrentTheme.Chart_Toolbar_Chart_PriceStyle, null, null);
      // The owning control is notified before the price-style list opens.
      mbiToolbarChart_PriceStyle.DropDownOpening += _ParentControl.PriceStyles_DropDownOpening;

      mbiToolbarChart_PS_LineActivate =
        mbiToolbarChart_PriceStyle.AddToolbarSubItem(
          TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_PriceStyles_LineMenuItem, 142), null,
          _ParentControl.MBI_Line_Activate);
      mbiToolbarChart_PS_HLC =
        mbiToolbarChart_PriceStyle.AddToolbarSubItem(
          TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_PriceStyles_HLCMenuItem, 141), null,
          _ParentControl.MBI_HLC_Activate);
      mbiToolbarChart_PS_OHLC =
        mbiToolbarChart_PriceStyle.AddToolbarSubItem(
          TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_PriceStyles_OHLCMenuItem, 140), null,
          _ParentControl.MBI_OHLC_Activate);
      mbiToolbarChart_PS_CandleStick =
        mbiToolbarChart_PriceStyle.AddToolbarSubItem(
          TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_PriceStyles_CandleStick, 139), null,
          _ParentControl.MBI_CandleStick_Activate);
      mbiToolbarChart_PS_HeikinAshi =
        mbiToolbarChart_PriceStyle.AddToolbarSubItem(
          TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_PriceStyles_Heikin, 75), null,
          _ParentControl.MbiHeikinAshiStickActivate);
      mbiToolbarChart_PS_HollowCandle =
        mbiToolbarChart_PriceStyle.AddToolbarSubItem(
          TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_PriceStyles_HollowCandle, 76), null,
          _ParentControl.MBI_HollowCandleStick_Activate);
      mbiToolbarChart_PS_Renko =
        mbiToolbarChart_PriceStyle.AddToolbarSubItem(
          TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_PriceStyles_Renko, 99), null,
          _ParentControl.MBI_RenkoStick_Activate);
      mbiToolbarChart_PS_PointAndFigure =
        mbiToolbarChart_PriceStyle.AddToolbarSubItem(
          TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_PriceStyles_PointAndFigure, 129), null,
          _ParentControl.MBI_PointAndFigureStick_Activate);
      mbiToolbarChart_PS_Kagi =
        mbiToolbarChart_PriceStyle.AddToolbarSubItem(
          TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_PriceStyles_Kagi, 132), null,
          _ParentControl.MBI_KagiStick_Activate);
      mbiToolbarChart_PS_LineBreak =
        mbiToolbarChart_PriceStyle.AddToolbarSubItem(
          TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_PriceStyles_LineBreak, 136), null,
          _ParentControl.MBI_LineBreakStick_Activate);

      _ChartToolbar.AddSeparator();

      // Advanced tools holds four smart-tool entries, two before a separator and two after. Each
      // has a help image whose click goes to its own help handler on the owning control.
      mbiToolbarChart_AdvancedTools =
        _ChartToolbar.AddMenuItem(
          TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_AdvancedTools_AdvancedTools, 263), "",
          CurrentTheme.Chart_AdvancedTools_Image, null, null);

      #region Smart tools

      mbiToolbarChartExtra_SmartTools_TripleABC = mbiToolbarChart_AdvancedTools.AddToolbarSubItem(
        TcTextTranslation.ArabizingFormText(KeyWordTranslate.TripleABC, 260), null,
        _ParentControl.MBI_SmartTool_Patterns_Click, CurrentTheme.Chart_AdvancedTools_Pattern_Image);
      mbiToolbarChartExtra_SmartTools_TripleABC.CustomPurposeImage = new CustomPurposeImage();
      mbiToolbarChartExtra_SmartTools_TripleABC.CustomPurposeImage.InactiveImage = CurrentTheme.Help_Media_Icon;
      mbiToolbarChartExtra_SmartTools_TripleABC.CustomPurposeImage.HighlightedImage = CurrentTheme.Help_Highlighted_Media_Icon;
      mbiToolbarChartExtra_SmartTools_TripleABC.OnCustomPurposeImageClickEvent += _ParentControl.MBI_PatternsHelpImage_Click;

      mbiToolbarChartExtra_SmartTools_DoubleXABCD = mbiToolbarChart_AdvancedTools.AddToolbarSubItem(
        TcTextTranslation.ArabizingFormText(KeyWordTranslate.Harmonics, 264), null,
        _ParentControl.MBI_SmartTool_Harmonics_Click, CurrentTheme.Chart_AdvancedTools_XabcdScanner_Image);
      mbiToolbarChartExtra_SmartTools_DoubleXABCD.CustomPurposeImage = new CustomPurposeImage();
      mbiToolbarChartExtra_SmartTools_DoubleXABCD.CustomPurposeImage.InactiveImage = CurrentTheme.Help_Media_Icon;
      mbiToolbarChartExtra_SmartTools_DoubleXABCD.CustomPurposeImage.HighlightedImage = CurrentTheme.Help_Highlighted_Media_Icon;
      mbiToolbarChartExtra_SmartTools_DoubleXABCD.OnCustomPurposeImageClickEvent += _ParentControl.MBI_HarmonicsHelpImage_Click;

      mbiToolbarChart_AdvancedTools.AddSeparator();

      mbiToolbarChartExtra_SmartTools_CandlestickPatterns = mbiToolbarChart_AdvancedTools.AddToolbarSubItem(
        TcTextTranslation.ArabizingFormText(KeyWordTranslate.CandlestickPatterns, 261), null,
        _ParentControl.MBI_SmartTools_XABCD_Click, CurrentTheme.Chart_AdvancedTools_XABCD_Image);
      mbiToolbarChartExtra_SmartTools_CandlestickPatterns.CustomPurposeImage = new CustomPurposeImage();
      mbiToolbarChartExtra_SmartTools_CandlestickPatterns.CustomPurposeImage.InactiveImage = CurrentTheme.Help_Media_Icon;
      mbiToolbarChartExtra_SmartTools_CandlestickPatterns.CustomPurposeImage.HighlightedImage = CurrentTheme.Help_Highlighted_Media_Icon;
      mbiToolbarChartExtra_SmartTools_CandlestickPatterns.OnCustomPurposeImageClickEvent += _ParentControl.MBI_XABCDHelpImage_Click;

      mbiToolbarChartExtra_SmartTools_TripleXABCD = mbiToolbarChart_AdvancedTools.AddToolbarSubItem(
        TcTextTranslation.ArabizingFormText(KeyWordTranslate.XABCD, 262), null,
        _ParentControl.MBI_SmartTool_ABCD_Click, CurrentTheme.Chart_AdvancedTools_ABCD_Image);
      mbiToolbarChartExtra_SmartTools_TripleXABCD.CustomPurposeImage = new CustomPurposeImage();
      mbiToolbarChartExtra_SmartTools_TripleXABCD.CustomPurposeImage.InactiveImage = CurrentTheme.Help_Media_Icon;
      mbiToolbarChartExtra_SmartTools_TripleXABCD.CustomPurposeImage.HighlightedImage = CurrentTheme.Help_Highlighted_Media_Icon;
      mbiToolbarChartExtra_SmartTools_TripleXABCD.OnCustomPurposeImageClickEvent += _ParentControl.MBI_ABCDHelpImage_Click;

      #endregion

      _ChartToolbar.AddSeparator();

      // There are two separate IsTrendPlus checks. The first adds the connect button and its
      // separator; the second reads markets data from file before the search host is created.
      if (GlobalFlags.IsTrendPlus)
      {
        mbiToolbarChart_AutoComplete =
          _ChartToolbar.AddMenuItem("",
            TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_AdvancedTools_ConnectMenuItem, 35),
            CurrentTheme.MainMenu_Toolbar_Tools_Connect, null, TcAppSharedMethods.MBI_ConnectDisconnect_Activate);
        _ChartToolbar.AddSeparator();
      }

      if (GlobalFlags.IsTrendPlus)
      {
        MarketsInfoService.Instance.ReadMarketsDataFromFile();
      }

      // The search host is appended directly to MenuItems instead of through AddMenuItem. Because
      // it comes after every other item, it is the bar's last entry.
      mbiToolbarChart_AutoCompleteHost =
        new CustomAutoCompleteTextBoxHost(
          TcTextTranslation.ArabizingFormText(KeyWordTranslate.Chart_AdvancedTools_SearchSymbolNameMenuItem, 46));
      mbiToolbarChart_AutoCompleteHost.ItemSelected += _ParentControl.MBI_AutoComplete_ItemSelected;

      _ChartToolbar.MenuItems.Add(mbiToolbarChart_AutoCompleteHost);

      // Added to the Document window after its last item, like the extra bar.
      _ParentForm._DockPanel._DockWindows[TickerChartDocking.Docking.DockState.Document].Controls.Add(_ChartToolbar);

      #endregion
    }

    #endregion

    /// <summary>
    /// Rebuilds the interval drop-down from scratch. It clears the menu, fetches six interval lists
    /// from ChartIntervalsService, and adds them group by group, ending with a custom-interval
    /// entry. Each group is followed by a separator, except that Renko and Kagi share one group.
    /// Because it starts by clearing, it can be called again whenever the lists change.
    /// </summary>
    public void FillIntervalsItems()
    {
      // Clearing drops every sub-item, including the removable ones, so earlier references to them
      // go stale.
      mbiToolbarChart_Interval.MenuItems.Clear();

      // Each list is a SortedList keyed by int, so Values iterate in ascending key order, which
      // fixes the order inside each group.
      SortedList<int, IntervalInfo> favouriteIntervals =
        ChartIntervalsService.Instance.GetChartIntervals(EnumIntervals.Favourite);
      SortedList<int, IntervalInfo> secondaryIntervals =
        ChartIntervalsService.Instance.GetChartIntervals(EnumIntervals.Secondary);
      SortedList<int, IntervalInfo> tickTimeIntervals =
        ChartIntervalsService.Instance.GetChartIntervals(EnumIntervals.TimeTicks);
      SortedList<int, IntervalInfo> tickVolumeIntervals =
        ChartIntervalsService.Instance.GetChartIntervals(EnumIntervals.VolumeTicks);
      SortedList<int, IntervalInfo> renkoTypeIntervals =
        ChartIntervalsService.Instance.GetChartIntervals(EnumIntervals.Renko);
      SortedList<int, IntervalInfo> kagiTypeIntervals =
        ChartIntervalsService.Instance.GetChartIntervals(EnumIntervals.Kagi);

      // Favourites are split over two passes by IntervalRepeat modulo 60. This pass takes values
      // that are not multiples of 60, such as 1, 5 or 30, and the next pass takes multiples such
      // as 60 or 120. A value of 0 gives remainder 0 and goes to the second pass; in C#, -5 % 60
      // is -5, so -5 lands in this pass.
      foreach (IntervalInfo item in favouriteIntervals.Values)
      {
        if (item.IntervalRepeat % 60 != 0)
        {
          // Custom intervals get a removable entry whose remove image calls
          // MBI_RemoveCustomIntervalClick; built-in ones get a plain sub-item. In both cases the
          // IntervalInfo itself is the Tag.
          if (item.IsCustomInterval)
          {
            AddMenuSubItemWithRemoveOption(mbiToolbarChart_Interval, item.IntervalCaption, item,
                                           _ParentControl.MBI_Interval_Click,
                                           _ParentControl.MBI_RemoveCustomIntervalClick);
          }
          else
          {
            mbiToolbarChart_Interval.AddToolbarSubItem(item.IntervalCaption, item, _ParentControl.MBI_Interval_Click, null);
          }
        }
      }

      // Separators are added even when a group is empty, so an empty group leaves two separators
      // side by side.
      mbiToolbarChart_Interval.AddSeparator();

      foreach (IntervalInfo item in favouriteIntervals.Values)
      {
        if (item.IntervalRepeat % 60 == 0)
        {
          if (item.IsCustomInterval)
          {
            AddMenuSubItemWithRemoveOption(mbiToolbarChart_Interval, item.IntervalCaption, item,
                                           _ParentControl.MBI_Interval_Click,
                                           _ParentControl.MBI_RemoveCustomIntervalClick);
          }
          else
          {
            mbiToolbarChart_Interval.AddToolbarSubItem(item.IntervalCaption, item, _ParentControl.MBI_Interval_Click, null);
          }
        }
      }

      mbiToolbarChart_Interval.AddSeparator();

      // The secondary, time-tick and volume-tick lists are added whole, without the modulo split,
      // each using the same custom-or-plain choice.
      foreach (IntervalInfo item in secondaryIntervals.Values)
      {
        if (item.IsCustomInterval)
        {
          AddMenuSubItemWithRemoveOption(mbiToolbarChart_Interval, item.IntervalCaption, item,
                                         _ParentControl.MBI_Interval_Click, _ParentControl.MBI_RemoveCustomIntervalClick);
        }
        else
        {
          mbiToolbarChart_Interval.AddToolbarSubItem(item.IntervalCaption, item, _ParentControl.MBI_Interval_Click, null);
        }
      }

      mbiToolbarChart_Interval.AddSeparator();

      foreach (IntervalInfo item in tickTimeIntervals.Values)
      {
        if (item.IsCustomInterval)
        {
          AddMenuSubItemWithRemoveOption(mbiToolbarChart_Interval, item.IntervalCaption, item,
                                         _ParentControl.MBI_Interval_Click, _ParentControl.MBI_RemoveCustomIntervalClick);
        }
        else
        {
          mbiToolbarChart_Interval.AddToolbarSubItem(item.IntervalCaption, item, _ParentControl.MBI_Interval_Click, null);
        }
      }

      mbiToolbarChart_Interval.AddSeparator();

      foreach (IntervalInfo item in tickVolumeIntervals.Values)
      {
        if (item.IsCustomInterval)
        {
          AddMenuSubItemWithRemoveOption(mbiToolbarChart_Interval, item.IntervalCaption, item,
                                         _ParentControl.MBI_Interval_Click, _ParentControl.MBI_RemoveCustomIntervalClick);
        }
        else
        {
          mbiToolbarChart_Interval.AddToolbarSubItem(item.IntervalCaption, item, _ParentControl.MBI_Interval_Click, null);
        }
      }

      mbiToolbarChart_Interval.AddSeparator();

      // Renko and Kagi entries are always plain, even if an item is marked custom, and no
      // separator falls between the two lists.
      foreach (IntervalInfo item in renkoTypeIntervals.Values)
      {
        mbiToolbarChart_Interval.AddToolbarSubItem(item.IntervalCaption, item, _ParentControl.MBI_Interval_Click, null);
      }

      foreach (IntervalInfo item in kagiTypeIntervals.Values)
      {
        mbiToolbarChart_Interval.AddToolbarSubItem(item.IntervalCaption, item, _ParentControl.MBI_Interval_Click, null);
      }

      mbiToolbarChart_Interval.AddSeparator();

      // The custom-interval entry has a null tag, unlike the interval entries above, and calls
      // MBI_CustomInterval_Click instead of MBI_Interval_Click.
      mbiToolbarChart_Interval.AddToolbarSubItem(
        TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_AdvancedTools_CustomIntervalMenuItem, 216), null,
        _ParentControl.MBI_CustomInterval_Click, null);
    }

    /// <summary>
    /// Rebuilds the period drop-down. It clears the menu, adds one sub-item per PeriodInfo in the
    /// order the service returns them, inserts separators after chosen periods, and ends with a
    /// custom-period entry.
    /// </summary>
    public void FillPeriodsItems()
    {
      mbiToolbarChart_Period.MenuItems.Clear();
      var chartPeriods = ChartPeriodsService.Instance.GetChartPeriods();

      // Separators are keyed by the integer value of item.Period, not by position in the list. A
      // period whose value is 3 is followed by a separator wherever it appears, and a value
      // missing from this array adds none.
      int[] periodSeparatorAfterList = {3, 5, 9, 15, 17};

      foreach (PeriodInfo item in chartPeriods)
      {
        mbiToolbarChart_Period.AddToolbarSubItem(item.PeriodCaption, item, _ParentControl.MBI_Period_Click, null);
        // Contains on an int array is LINQ's Enumerable.Contains, a linear scan of the five
        // values.
        if (periodSeparatorAfterList.Contains((int)item.Period))
        {
          mbiToolbarChart_Period.AddSeparator();
        }
      }

      // Unlike the custom interval, the custom period entry is tagged with a PeriodInfo built for
      // PERIOD_CUSTOM.
      var customPeriodInfo = new PeriodInfo(EnumPeriods.PERIOD_CUSTOM);

      mbiToolbarChart_Period.AddToolbarSubItem(
        TcTextTranslation.ArabizingFormText(KeyWordTranslate.ChartExtra_CustomPeriodMenuItem, 321), customPeriodInfo,
        _ParentControl.MBI_CustomPeriod_Click, null);
    }

    /// <summary>
    /// Creates a sub-item with text, tag and click handler, then appends it to the parent's
    /// MenuItems. With a null parent the item is still returned but belongs to no menu. Both Manage
    /// entries call this with a null handler.
    /// </summary>
    private FlatToolbarSubItem AddFlatMenuSubItem(FlatMenuSubItem parent, string text, object pTag, EventHandler eventH)
    {
      FlatToolbarSubItem item = new FlatToolbarSubItem();
      item.ItemText = text;
      item.Tag = pTag;
      item.Click += eventH;

      if (parent != null)
      {
        parent.MenuItems.Add(item);
      }

      return item;
    }

    /// <summary>
    /// Builds an interval entry with a remove image: a translated tooltip for the remove option,
    /// the IntervalInfo as tag, and both the entry click and the remove-image click subscribed. For
    /// Arabic the entry itself is set right-to-left. It returns nothing, so the entry is reachable
    /// only through parent.MenuItems, and with a null parent it is discarded.
    /// </summary>
    private void AddMenuSubItemWithRemoveOption(FlatToolbarItem parent, string text, object tag,
                                                EventHandler clickEventHandler,
                                                EventHandler removeImageClickEventHandler)
    {
      FlatToolBarItemWithRemoveOption subItem = new FlatToolBarItemWithRemoveOption();

      subItem.ItemText = text;
      subItem.RemoveOptionToolTipText = TcTextTranslation.ArabizingFormText(KeyWordTranslate.RemoveAlertImageToolTip, 24);
      subItem.Tag = tag;

      subItem.RemoveImageClick += removeImageClickEventHandler;
      subItem.Click += clickEventHandler;

      if (GlobalFlags.IsArabic)
      {
        subItem.RightToLeft = RightToLeft.Yes;
      }

      if (parent != null)
      {
        parent.MenuItems.Add(subItem);
      }
    }

    /// <summary>
    /// Rebuilds the indicators drop-down. Favourite indicators from ChartIndicatorsService come
    /// first, each routed to MBI_Indicator_Activate, followed by a separator and the fixed
    /// sub-items in their original grouping. With no favourites the menu starts with a separator,
    /// the same as after the initial build.
    /// </summary>
    public void ReloadFavouriteIndicators()
    {
      mbiToolbarChart_Indicators.MenuItems.Clear();

      foreach (TickerChartLive.Services.ChartIndicators.ChartIndicatorInfo item in ChartIndicatorsService.Instance.GetFavoriteIndicators())
      {
        // Name is the visible text, and NameWithParam, not the ChartIndicatorInfo itself, is
        // stored as the Tag.
        mbiToolbarChart_Indicators.AddToolbarSubItem(item.Name, item.NameWithParam, _ParentControl.MBI_Indicator_Activate, null);
      }

      mbiToolbarChart_Indicators.AddSeparator();
      // These are the same instances created in BuildToolbarChart, so their click handlers carry
      // over and are not subscribed twice.
      mbiToolbarChart_Indicators.MenuItems.Add(mbiToolbarChart_TechnicalInd);
      mbiToolbarChart_Indicators.MenuItems.Add(mbiToolbarChart_FinancailInd);
      mbiToolbarChart_Indicators.MenuItems.Add(mbiToolbarChart_ComparisonInd);
      mbiToolbarChart_Indicators.AddSeparator();
      mbiToolbarChart_Indicators.MenuItems.Add(mbiToolbarChart_OtherInd);
      mbiToolbarChart_Indicators.AddSeparator();
      mbiToolbarChart_Indicators.MenuItems.Add(mbiToolbarChart_ManageIndicators);
    }


    #endregion

    #endregion
  }
}
