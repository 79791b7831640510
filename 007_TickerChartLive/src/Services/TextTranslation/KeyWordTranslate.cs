/*
 * Supplies fixed string keys for the chart-center toolbars and their menus, grouped only by how
 * the values are spelled: a nested item's value is its parent's value followed by an underscore
 * and its own part, as ChartExtra_CompareWith_SectorIndex extends ChartExtra_CompareWith. Every
 * value is identical to its constant's name, so the constant and the literal give the same string.
 * The class holds no state and runs no code; it only gives callers one shared spelling of each
 * key.
 */
namespace TickerChartLive.Services.TextTranslation
{
    /// <summary>
    /// The translation keywords of the chart-center toolbars: each is the name under which
    /// TcTextTranslation.ArabizingFormText looks the caption up (with the caption's number),
    /// and the keyword a toolbar holder keeps in its Tag.
    /// </summary>
    public static class KeyWordTranslate
    {
        /// <summary>
        /// AddAlert and AddAlert1 differ only by the trailing digit, so they are distinct strings
        /// for any exact-match lookup.
        /// </summary>
        public const string AddAlert = "AddAlert";
        public const string AddAlert1 = "AddAlert1";
        /// <summary>
        /// The members are public const, so the C# compiler copies each value into every assembly
        /// that uses it; after a value changes, those assemblies must be rebuilt or they keep the
        /// old string.
        /// </summary>
        public const string CandlestickPatterns = "CandlestickPatterns";
        public const string Chart = "Chart";
        public const string ChartExtra = "ChartExtra";
        /// <summary>
        /// This key begins with ChartExtra_ and continues with AdvancedTools_, while the Chart
        /// menu's advanced tools further down use the Chart_AdvancedTools_ prefix; the two prefixes
        /// are different strings and match different keys.
        /// </summary>
        public const string ChartExtra_AdvancedTools_CustomIntervalMenuItem = "ChartExtra_AdvancedTools_CustomIntervalMenuItem";
        public const string ChartExtra_AlertCenter = "ChartExtra_AlertCenter";
        public const string ChartExtra_AlertLog = "ChartExtra_AlertLog";
        public const string ChartExtra_AnalysisCenter = "ChartExtra_AnalysisCenter";
        public const string ChartExtra_ChartFromFile = "ChartExtra_ChartFromFile";
        public const string ChartExtra_ChartTemplate = "ChartExtra_ChartTemplate";
        public const string ChartExtra_ChartValues = "ChartExtra_ChartValues";
        /// <summary>
        /// ChartExtra_CompareWith is the shared prefix of the three keys that follow it, one each
        /// for the company, general and sector index.
        /// </summary>
        public const string ChartExtra_CompareWith = "ChartExtra_CompareWith";
        public const string ChartExtra_CompareWith_CompanyIndex = "ChartExtra_CompareWith_CompanyIndex";
        public const string ChartExtra_CompareWith_GeneralIndex = "ChartExtra_CompareWith_GeneralIndex";
        public const string ChartExtra_CompareWith_SectorIndex = "ChartExtra_CompareWith_SectorIndex";
        public const string ChartExtra_CustomPeriodMenuItem = "ChartExtra_CustomPeriodMenuItem";
        public const string ChartExtra_DataBox = "ChartExtra_DataBox";
        public const string ChartExtra_ExtendedSession = "ChartExtra_ExtendedSession";
        public const string ChartExtra_IndicatorBuilder = "ChartExtra_IndicatorBuilder";
        public const string ChartExtra_MoveChart = "ChartExtra_MoveChart";
        public const string ChartExtra_MoveChartLeft = "ChartExtra_MoveChartLeft";
        public const string ChartExtra_MoveChartRight = "ChartExtra_MoveChartRight";
        public const string ChartExtra_MyTechnicalDrawings = "ChartExtra_MyTechnicalDrawings";
        public const string ChartExtra_News = "ChartExtra_News";
        public const string ChartExtra_ObjectTree = "ChartExtra_ObjectTree";
        public const string ChartExtra_OverlayVolume = "ChartExtra_OverlayVolume";
        public const string ChartExtra_PriceLine = "ChartExtra_PriceLine";
        public const string ChartExtra_PrintChart = "ChartExtra_PrintChart";
        public const string ChartExtra_Quant = "ChartExtra_Quant";
        public const string ChartExtra_Redo = "ChartExtra_Redo";
        public const string ChartExtra_RefreshChart = "ChartExtra_RefreshChart";
        public const string ChartExtra_ReplayBars = "ChartExtra_ReplayBars";
        public const string ChartExtra_SaveAsImage = "ChartExtra_SaveAsImage";
        /// <summary>
        /// ChartExtra_SessionBreaks and ChartExtra_YearlySessionBreaks are separate keys; the
        /// yearly one sorts after ChartExtra_Undo because 'Y' follows 'U'.
        /// </summary>
        public const string ChartExtra_SessionBreaks = "ChartExtra_SessionBreaks";
        public const string ChartExtra_ShowHideMarketDepth = "ChartExtra_ShowHideMarketDepth";
        public const string ChartExtra_SignSetting = "ChartExtra_SignSetting";
        /// <summary>
        /// This value is the prefix of the four ShowHide keys that follow, for orders, positions,
        /// smart orders and transactions.
        /// </summary>
        public const string ChartExtra_Trading_Settings = "ChartExtra_Trading_Settings";
        public const string ChartExtra_Trading_Settings_ShowHideOrders = "ChartExtra_Trading_Settings_ShowHideOrders";
        public const string ChartExtra_Trading_Settings_ShowHidePositions = "ChartExtra_Trading_Settings_ShowHidePositions";
        public const string ChartExtra_Trading_Settings_ShowHideSmartOrders = "ChartExtra_Trading_Settings_ShowHideSmartOrders";
        public const string ChartExtra_Trading_Settings_ShowHideTransactions = "ChartExtra_Trading_Settings_ShowHideTransactions";
        public const string ChartExtra_Undo = "ChartExtra_Undo";
        public const string ChartExtra_YearlySessionBreaks = "ChartExtra_YearlySessionBreaks";
        /// <summary>
        /// The list is in ordinal string order, which puts every ChartExtra key before every Chart_
        /// key: at the sixth character 'E' has a lower code than '_'.
        /// </summary>
        public const string Chart_AdvancedTools_AdvancedTools = "Chart_AdvancedTools_AdvancedTools";
        public const string Chart_AdvancedTools_ConnectMenuItem = "Chart_AdvancedTools_ConnectMenuItem";
        public const string Chart_AdvancedTools_SearchSymbolNameMenuItem = "Chart_AdvancedTools_SearchSymbolNameMenuItem";
        public const string Chart_Indicators = "Chart_Indicators";
        public const string Chart_Indicators_Comparison = "Chart_Indicators_Comparison";
        public const string Chart_Indicators_Financial = "Chart_Indicators_Financial";
        public const string Chart_Indicators_Others = "Chart_Indicators_Others";
        public const string Chart_Indicators_Technical = "Chart_Indicators_Technical";
        public const string Chart_Interval = "Chart_Interval";
        public const string Chart_MovingAverages = "Chart_MovingAverages";
        /// <summary>
        /// Under ordinal order the numbered keys sort digit by digit: Exponential100 comes right
        /// after Exponential10 and before Exponential20, and the Custom key ends the group because
        /// 'C' has a higher code than any digit.
        /// </summary>
        public const string Chart_MovingAverages_Exponential10 = "Chart_MovingAverages_Exponential10";
        public const string Chart_MovingAverages_Exponential100 = "Chart_MovingAverages_Exponential100";
        public const string Chart_MovingAverages_Exponential20 = "Chart_MovingAverages_Exponential20";
        public const string Chart_MovingAverages_Exponential200 = "Chart_MovingAverages_Exponential200";
        public const string Chart_MovingAverages_Exponential35 = "Chart_MovingAverages_Exponential35";
        public const string Chart_MovingAverages_Exponential50 = "Chart_MovingAverages_Exponential50";
        public const string Chart_MovingAverages_ExponentialCustom = "Chart_MovingAverages_ExponentialCustom";
        /// <summary>
        /// The Simple keys repeat the Exponential periods 10, 20, 35, 50, 100 and 200 plus a Custom
        /// key, so each period has one key per average kind.
        /// </summary>
        public const string Chart_MovingAverages_Simple10 = "Chart_MovingAverages_Simple10";
        public const string Chart_MovingAverages_Simple100 = "Chart_MovingAverages_Simple100";
        public const string Chart_MovingAverages_Simple20 = "Chart_MovingAverages_Simple20";
        public const string Chart_MovingAverages_Simple200 = "Chart_MovingAverages_Simple200";
        public const string Chart_MovingAverages_Simple35 = "Chart_MovingAverages_Simple35";
        public const string Chart_MovingAverages_Simple50 = "Chart_MovingAverages_Simple50";
        public const string Chart_MovingAverages_SimpleCustom = "Chart_MovingAverages_SimpleCustom";
        public const string Chart_Period = "Chart_Period";
        public const string Chart_PriceStyles = "Chart_PriceStyles";
        public const string Chart_PriceStyles_CandleStick = "Chart_PriceStyles_CandleStick";
        /// <summary>
        /// HLCMenuItem sorts before Heikin because upper-case 'L' has a lower code than lower-case
        /// 'e'; some price-style values end in MenuItem and others do not, so the suffix is part of
        /// the exact key.
        /// </summary>
        public const string Chart_PriceStyles_HLCMenuItem = "Chart_PriceStyles_HLCMenuItem";
        public const string Chart_PriceStyles_Heikin = "Chart_PriceStyles_Heikin";
        public const string Chart_PriceStyles_HollowCandle = "Chart_PriceStyles_HollowCandle";
        public const string Chart_PriceStyles_Kagi = "Chart_PriceStyles_Kagi";
        public const string Chart_PriceStyles_LineBreak = "Chart_PriceStyles_LineBreak";
        public const string Chart_PriceStyles_LineMenuItem = "Chart_PriceStyles_LineMenuItem";
        public const string Chart_PriceStyles_OHLCMenuItem = "Chart_PriceStyles_OHLCMenuItem";
        public const string Chart_PriceStyles_PointAndFigure = "Chart_PriceStyles_PointAndFigure";
        public const string Chart_PriceStyles_Renko = "Chart_PriceStyles_Renko";
        /// <summary>
        /// From here to the end the keys are single names with no parent prefix, apart from the
        /// VolumeProfile_ group.
        /// </summary>
        public const string Drawings = "Drawings";
        public const string Drawpatterns = "Drawpatterns";
        public const string Extra = "Extra";
        public const string ExtraTools = "ExtraTools";
        public const string Harmonics = "Harmonics";
        public const string Manage = "Manage";
        public const string New = "New";
        public const string Open = "Open";
        public const string PublishIdeas = "PublishIdeas";
        public const string RemoveAlertImageToolTip = "RemoveAlertImageToolTip";
        public const string Save = "Save";
        public const string SaveAs = "SaveAs";
        public const string TripleABC = "TripleABC";
        public const string VolumeProfile = "VolumeProfile";
        /// <summary>
        /// VolumeProfile is the prefix of the three keys that follow, for the fixed range, the
        /// intraday session and the visible range.
        /// </summary>
        public const string VolumeProfile_FixedRange = "VolumeProfile_FixedRange";
        public const string VolumeProfile_IntradaySession = "VolumeProfile_IntradaySession";
        public const string VolumeProfile_VisibleRange = "VolumeProfile_VisibleRange";
        /// <summary>
        /// XABCD sorts last because 'X' has the highest code of any first letter in the list.
        /// </summary>
        public const string XABCD = "XABCD";
    }
}
