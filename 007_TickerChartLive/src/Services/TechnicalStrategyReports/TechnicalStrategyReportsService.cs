using System;
using System.Collections.Generic;
using System.Drawing;
using Common.ServerLogger;
using TickerChartLive.Services.DynamicReport;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.TechnicalStrategyReports
{
    /// <summary>
    /// Holds the columns of the technical strategy reports (moving averages, Ichimoku, signals,
    /// over-bought/over-sold and indicator status): which columns each report shows, each
    /// column's caption, formula and cell evaluation, the indicators a column puts on a chart, and
    /// the heat-map colouring of the close-versus-moving-average cells.
    /// </summary>
    public class TechnicalStrategyReportsService
    {
        #region Fields

        private static TechnicalStrategyReportsService _instance;

        /// <summary>
        /// Every report column by key.
        /// </summary>
        private readonly Dictionary<string, clsReportColumnInfo> m_columns = new Dictionary<string, clsReportColumnInfo>();

        /// <summary>
        /// The ordered column keys of each report; the moving-average reports have one list per
        /// moving-average type.
        /// </summary>
        private readonly Dictionary<TechnicalReportType, List<string>> m_reportColumns = new Dictionary<TechnicalReportType, List<string>>();
        private readonly Dictionary<TechnicalReport_MA_TYPE, List<string>> m_movingAverageColumns = new Dictionary<TechnicalReport_MA_TYPE, List<string>>();

        /// <summary>
        /// The close-to-average distances, in percent, at which a heat-map cell turns from weak to
        /// normal and from normal to strong.
        /// </summary>
        private const double NormalHeatMapPercentage = 2;
        private const double StrongHeatMapPercentage = 5;

        private static readonly int[] MovingAveragePeriods = { 10, 20, 50, 100, 200 };

        #endregion

        #region Constructors

        public static TechnicalStrategyReportsService Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new TechnicalStrategyReportsService();
                return _instance;
            }
        }

        private TechnicalStrategyReportsService()
        {
            // Moving averages: one column per period and type; the support/resistance report
            // shows the same columns, read as up/down instead of heat-map values.
            m_movingAverageColumns[TechnicalReport_MA_TYPE.Simple_MA] = new List<string>();
            m_movingAverageColumns[TechnicalReport_MA_TYPE.Exponential_MA] = new List<string>();
            foreach (int period in MovingAveragePeriods)
            {
                m_movingAverageColumns[TechnicalReport_MA_TYPE.Simple_MA].Add(
                    AddColumn("MA_" + period, "MA " + period, "{MA_CLOSE_" + period + "}", new cls_MovingAverage_DynamicReportInfo()));
                m_movingAverageColumns[TechnicalReport_MA_TYPE.Exponential_MA].Add(
                    AddColumn("EMA_" + period, "EMA " + period, "{EMA_CLOSE_" + period + "}", new cls_MovingAverage_DynamicReportInfo()));
            }

            m_reportColumns[TechnicalReportType.Ichemoko_Report] = new List<string>
            {
                AddColumn("Ichimoku_Cloud_Position", "Price vs Cloud", "{ICHIMOKUKINKOHYO_9_26_52_26}", new cls_Ichemoko_AboveBelowInCloud_DynamicReportInfo()),
                AddColumn("Ichimoku_Tenkan_Kijun", "Tenkan Sen vs Kijun Sen", "{ICHIMOKUKINKOHYO_9_26_52_26}", new cls_Ichemoko_PositiveNegative_DynamicReportInfo()),
                AddColumn("Ichimoku_Cloud_Color", "Cloud Color", "{ICHIMOKUKINKOHYO_9_26_52_26}", new cls_Ichemoko_CloudColor_DynamicReportInfo()),
                AddColumn("Ichimoku_Chikou", "Chikou Span", "{ICHIMOKUKINKOHYO_9_26_52_26}", new cls_Ichemoko_PositiveNegative_DynamicReportInfo()),
            };

            m_reportColumns[TechnicalReportType.TechnicalSignals_Report] = new List<string>
            {
                AddColumn("Cross Signals", "Cross Signals", "{MA_CLOSE_20} > {MA_CLOSE_50}", new cls_TechnicalSignals_DynamicReportInfo()),
                AddColumn("MACD_Signal", "MACD", "{MACD_CLOSE_12_26_9} > {MACDSIGNAL_CLOSE_12_26_9}", new cls_TechnicalSignals_DynamicReportInfo()),
                AddColumn("RSI_Signal", "RSI", "{RSI_CLOSE_14} > 50", new cls_TechnicalSignals_DynamicReportInfo()),
                AddColumn("Stochastic_Signal", "Stochastic", "{SLOWSTOk_14_3_3} > {SLOWSTOd_14_3_3}", new cls_TechnicalSignals_DynamicReportInfo()),
            };

            m_reportColumns[TechnicalReportType.OverBought_OverSold_Report] = new List<string>
            {
                AddColumn("RSI_OverBought_OverSold", "RSI", "{RSI_CLOSE_14}", new cls_OverBought_OverSold_DynamicReportInfo()),
                AddColumn("Stochastic_OverBought_OverSold", "Stochastic", "{SLOWSTOk_14_3_3}", new cls_OverBought_OverSold_DynamicReportInfo()),
                AddColumn("CCI_OverBought_OverSold", "CCI", "{CCI_14}", new cls_OverBought_OverSold_DynamicReportInfo()),
                AddColumn("StochRSI_OverBought_OverSold", "StochRSI", "{STOCHRSI_CLOSE_14}", new cls_OverBought_OverSold_DynamicReportInfo()),
            };

            m_reportColumns[TechnicalReportType.IndicatorStatus_Report] = new List<string>
            {
                AddColumn("MACD_Status", "MACD", "{MACD_CLOSE_12_26_9}", new cls_IndicatorStatus_PositiveOver0_DynamicReportInfo()),
                AddColumn("RSI_Status", "RSI", "{RSI_CLOSE_14}", new cls_IndicatorStatus_PositiveOverThan50_DynamicReportInfo()),
                AddColumn("CCI_Status", "CCI", "{CCI_14}", new cls_IndicatorStatus_PositiveOver0_DynamicReportInfo()),
                AddColumn("ADX_Status", "ADX", "{ADX_14}", new cls_IndicatorStatus_PositiveNegative_DynamicReportInfo()),
                AddColumn("Aroon_Status", "Aroon Oscillator", "{AROONOSC_14}", new cls_IndicatorStatus_PositiveOver0_DynamicReportInfo()),
                AddColumn("Stochastic_Status", "Stochastic", "{SLOWSTOk_14_3_3}", new cls_IndicatorStatus_PositiveLessThan50_DynamicReportInfo()),
            };
        }

        private string AddColumn(string key, string caption, string equation, DynamicReportInfo dynamicReportInfo)
        {
            m_columns[key] = new clsReportColumnInfo { Key = key, Caption = caption, Equation = equation, DynamicReportInfo = dynamicReportInfo };
            return key;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The column keys of a report, in display order. The moving-average reports take the
        /// columns of the given moving-average type; an unknown report has no columns.
        /// </summary>
        public List<string> GetReportColumns(TechnicalReportType reportType, TechnicalReport_MA_TYPE maType)
        {
            if (reportType == TechnicalReportType.MA_Report || reportType == TechnicalReportType.MA_Support_Resistance_Report)
            {
                List<string> movingAverageColumns;
                return m_movingAverageColumns.TryGetValue(maType, out movingAverageColumns) ? new List<string>(movingAverageColumns) : new List<string>();
            }

            List<string> columns;
            return m_reportColumns.TryGetValue(reportType, out columns) ? new List<string>(columns) : new List<string>();
        }

        /// <summary>
        /// The column's info, or null for a key that is not a report column.
        /// </summary>
        public clsReportColumnInfo GetColumnInfo(string columnKey)
        {
            if (string.IsNullOrEmpty(columnKey))
                return null;

            clsReportColumnInfo columnInfo;
            return m_columns.TryGetValue(columnKey, out columnInfo) ? columnInfo : null;
        }

        public bool IsReportColumn(string columnKey)
        {
            return GetColumnInfo(columnKey) != null;
        }

        /// <summary>
        /// The indicators, in chart format, that the column's formula uses, each on the given
        /// interval. An unknown column, or any failure, gives an empty list.
        /// </summary>
        public List<string> GetIndicatorsForChart(string columnKey, string interval)
        {
            try
            {
                clsReportColumnInfo columnInfo = GetColumnInfo(columnKey);
                if (columnInfo == null || string.IsNullOrEmpty(columnInfo.Equation))
                    return new List<string>();

                string formula = string.IsNullOrEmpty(interval) ? columnInfo.Equation : FormulaUtilities.Append_Interval_To_EachIndicator_In_Formula(columnInfo.Equation, interval);
                CustomColumnInfo customColumnInfo = new CustomColumnInfo() { CustomColumnFormula = formula };
                return FormulaUtilities.ExtractIndicatorsInChartFormat(FormulaUtilities.GetUniqueIndicatorsFromFormula(customColumnInfo.Variables));
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new List<string>();
        }

        /// <summary>
        /// The heat-map value (a TechnicalStrategyHeatMapColors value, 0 to 5) of a close against
        /// its moving average: positive when the close is above the average, negative otherwise
        /// (an equal close counts as below, as in the up/down view), and weak, normal or strong by
        /// the distance in percent of the average.
        /// </summary>
        public static int GetHeatMapColorValue(double close, double movingAverage)
        {
            double percentage = movingAverage == 0 ? 0 : Math.Abs((close - movingAverage) / movingAverage * 100);

            if (close > movingAverage)
            {
                if (percentage >= StrongHeatMapPercentage)
                    return (int)TechnicalStrategyHeatMapColors.StrongPositive;
                if (percentage >= NormalHeatMapPercentage)
                    return (int)TechnicalStrategyHeatMapColors.NormalPositive;
                return (int)TechnicalStrategyHeatMapColors.WeakPositive;
            }

            if (percentage >= StrongHeatMapPercentage)
                return (int)TechnicalStrategyHeatMapColors.StrongNegative;
            if (percentage >= NormalHeatMapPercentage)
                return (int)TechnicalStrategyHeatMapColors.NormalNegative;
            return (int)TechnicalStrategyHeatMapColors.WeakNegative;
        }

        /// <summary>
        /// The theme's back colour for a heat-map value.
        /// </summary>
        public static Color GetHeatMapColor(int heatMapValue)
        {
            switch ((TechnicalStrategyHeatMapColors)heatMapValue)
            {
                case TechnicalStrategyHeatMapColors.StrongNegative:
                    return ObtaRia.Main.CurrentTheme.HeatMap_Negative_Strong_BackColor;
                case TechnicalStrategyHeatMapColors.NormalNegative:
                    return ObtaRia.Main.CurrentTheme.HeatMap_Negative_Normal_BackColor;
                case TechnicalStrategyHeatMapColors.WeakNegative:
                    return ObtaRia.Main.CurrentTheme.HeatMap_Negative_Weak_BackColor;
                case TechnicalStrategyHeatMapColors.WeakPositive:
                    return ObtaRia.Main.CurrentTheme.HeatMap_Positive_Weak_BackColor;
                case TechnicalStrategyHeatMapColors.NormalPositive:
                    return ObtaRia.Main.CurrentTheme.HeatMap_Positive_Normal_BackColor;
                case TechnicalStrategyHeatMapColors.StrongPositive:
                    return ObtaRia.Main.CurrentTheme.HeatMap_Positive_Strong_BackColor;
                default:
                    return Color.Empty;
            }
        }

        #endregion
    }
}
