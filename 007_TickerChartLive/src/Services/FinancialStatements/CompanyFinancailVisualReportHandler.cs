using Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using TickerChartLive.Loaders.FinancialStatements.Responses;
using TickerChartLive.Views.Controls.FinancialStatements.FinancialData;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Services.FinancialStatements
{
    /// <summary>
    /// Holds no state of its own; everything it produces is written into the chart control passed
    /// to each call, so that control owns the series and points afterwards.
    /// </summary>
    public static class CompanyFinancailVisualReportHandler
    {
        /// <summary>
        /// The caller must pass a non-null chart, because IsDisposed is read before anything else.
        /// A disposed chart is left alone and the data is ignored.
        /// </summary>
        public static void PlotReportVisualData(CompanyFinancialReportBarChartControl ownerChart, OverviewFinancialVisualReport reportType, List<CompanyFinancialOveriewVisualReportResponse> reportData)
        {
            if (ownerChart.IsDisposed)
                return;

            switch (reportType)
            {
                case OverviewFinancialVisualReport.BalanceSheet:
                    HandleBalanceSheetVisualReport(ownerChart, reportData);
                    break;
                case OverviewFinancialVisualReport.CashFlow:
                    HandleCashFlowVisualReport(ownerChart, reportData);
                    break;
                case OverviewFinancialVisualReport.Dividends:
                    HandleDividendsVisualReport(ownerChart, reportData);
                    break;
                case OverviewFinancialVisualReport.IncomeStatement:
                    HandleIncomeVisualReport(ownerChart, reportData);
                    break;
                // Any other report type falls through without calling Clear, so whatever the chart
                // already shows stays on screen.
                default:
                    break;
            }

        }

        /// <summary>
        /// Plots two values per period, revenue and net income, as the chart's default series type,
        /// because no chart type argument is passed to AddSeries here.
        /// </summary>
        private static void HandleIncomeVisualReport(CompanyFinancialReportBarChartControl ownerChart, List<CompanyFinancialOveriewVisualReportResponse> incomeReportData)
        {
            // Clearing first makes each call replace the previous report instead of adding series
            // with duplicate IDs next to the old ones.
            ownerChart.Clear();
            var overviewFields = FinancialDataService.Instance.GetOverviewReportStaticFinancialFields(TickerChartLive_Properties.FinancialStatementReportType.IncomeStatement);
            // The format is built from the single largest UnitFactor among all fields. Example:
            // factors 1 and 1000 give 1000. An empty field list gives 0.
            var incomeFieldUnitAnnotation = FinancialDataService.Instance.GetFieldUnitAnnotation(GetFieldMaximumUnitFactor(overviewFields));
            var chartYAxisLabelFormat = FinancialDataService.Instance.GetChartYAxisLabelApproriateFormat(incomeFieldUnitAnnotation);

            ownerChart.YAsisLabelFormat = chartYAxisLabelFormat;

            // With no static fields, no series are created and every data row is skipped, although
            // the Y-axis format has already been changed.
            if (overviewFields.Count > 0)
            {
                for (int i = 0; i < overviewFields.Count; i++)
                {
                    var curField = overviewFields[i];
                    var seriesDesc = GlobalFlags.IsArabic ? curField.ArabicDescription : curField.EnglishDescription;
                    // Series are keyed by field ID. The later AddPoint calls use
                    // FinancialDataService ID constants, so those points belong to the series
                    // created here only when the static list holds those same IDs.
                    ownerChart.AddSeries(curField.ID, seriesDesc, GetSeriesApproriateColor(i), X_AxisValueType.Text); // Financial Periods are of string type, but Microsoft chart forces Text on String .. so that is the reason i enter it as X_AxisValueType.Text
                }

                if (incomeReportData != null)
                {
                    // Each row's Caption becomes the text X value of its points. A null list
                    // leaves the chart with empty series, and an empty list does the same because
                    // the loop never runs.
                    for (int i = incomeReportData.Count - 1; i >= 0; i--) // process in reverse order, so that the latest date is always displayed at the right of the chart
                    {

                        var curData = incomeReportData[i];
                        var period = curData.Caption;

                        var revenueFieldID = FinancialDataService.RevenuID;
                        // A missing key becomes an empty string, which skips the point below. A
                        // period without revenue therefore gets no revenue point at all, rather
                        // than a point at zero.
                        var revenueFieldValue = curData.Fields.ContainsKey(revenueFieldID) ? curData.Fields[revenueFieldID] : string.Empty;

                        double revenueFieldVal = 0.0;

                        if (!string.IsNullOrEmpty(revenueFieldValue))
                        {
                            // The static field list must contain the revenue ID whenever the data
                            // does. Otherwise ToList() is empty and indexing [0] throws
                            // ArgumentOutOfRangeException, which stops the rest of the plot.
                            var usedUnitFactor = overviewFields.Where(curField => curField.ID == revenueFieldID).ToList()[0].UnitFactor;
                            // Worked example: if the string converts to 12.5 and UnitFactor is
                            // 1000, the plotted value is 12500.
                            revenueFieldVal = revenueFieldValue.ToDouble_WithHandlingSpecificValues() * usedUnitFactor;
                            ownerChart.AddPoint(FinancialDataService.RevenuID, period, revenueFieldVal);
                        }


                        var netIncomeFieldID = FinancialDataService.NetIncomeID;
                        var netIncomeFieldValue = curData.Fields.ContainsKey(netIncomeFieldID) ? curData.Fields[netIncomeFieldID] : string.Empty;

                        double netIncomeFieldVal = 0.0;

                        if (!string.IsNullOrEmpty(netIncomeFieldValue))
                        {
                            // Same lookup as for revenue: the factor comes from the first static
                            // field with the net income ID, and the call throws if there is none.
                            var curField = overviewFields.Where(field => field.ID == netIncomeFieldID).ToList()[0];
                            netIncomeFieldVal = netIncomeFieldValue.ToDouble_WithHandlingSpecificValues() * curField.UnitFactor;
                            ownerChart.AddPoint(FinancialDataService.NetIncomeID, period, netIncomeFieldVal);
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Plots shareholders' equity, liabilities and assets for each period, in that order.
        /// Series use the chart's default type, like the income report.
        /// </summary>
        private static void HandleBalanceSheetVisualReport(CompanyFinancialReportBarChartControl ownerChart, List<CompanyFinancialOveriewVisualReportResponse> balanceSheetData)
        {
            ownerChart.Clear();

            var overviewFields = FinancialDataService.Instance.GetOverviewReportStaticFinancialFields(TickerChartLive_Properties.FinancialStatementReportType.BalanceSheet);
            var incomeFieldUnitAnnotation = FinancialDataService.Instance.GetFieldUnitAnnotation(GetFieldMaximumUnitFactor(overviewFields));
            var chartYAxisLabelFormat = FinancialDataService.Instance.GetChartYAxisLabelApproriateFormat(incomeFieldUnitAnnotation);

            ownerChart.YAsisLabelFormat = chartYAxisLabelFormat;

            if (overviewFields.Count > 0)
            {
                for (int i = 0; i < overviewFields.Count; i++)
                {
                    var curField = overviewFields[i];
                    var seriesDesc = GlobalFlags.IsArabic ? curField.ArabicDescription : curField.EnglishDescription;
                    ownerChart.AddSeries(curField.ID, seriesDesc, GetSeriesApproriateColor(i), X_AxisValueType.Text);
                }

                if (balanceSheetData != null)
                {
                    // The loop runs from the last row to the first, so index Count-1 is plotted
                    // first. A null list leaves only the empty series.
                    for (int i = balanceSheetData.Count - 1; i >= 0; i--)// process in reverse order, so that the latest date is always displayed at the right of the chart
                    {
                        var curData = balanceSheetData[i];
                        var period = curData.Caption;

                        var netShareholdersFieldID = FinancialDataService.NetShareholdersEquityID;
                        // A missing or empty equity value skips only this series for the period.
                        // Liabilities and assets are still checked independently.
                        var netShareholdersFieldValue = curData.Fields.ContainsKey(netShareholdersFieldID) ? curData.Fields[netShareholdersFieldID] : string.Empty;

                        double netShareholdersFieldVal = 0.0;

                        if (!string.IsNullOrEmpty(netShareholdersFieldValue))
                        {
                            // Despite the variable name, this holds the whole field entry, and its
                            // UnitFactor is read on the next line. The list must contain this ID
                            // or indexing throws.
                            var curUnitFactor = overviewFields.Where(curField => curField.ID == netShareholdersFieldID).ToList()[0];
                            netShareholdersFieldVal = netShareholdersFieldValue.ToDouble_WithHandlingSpecificValues() * curUnitFactor.UnitFactor;
                            ownerChart.AddPoint(FinancialDataService.NetShareholdersEquityID, period, netShareholdersFieldVal);
                        }


                        var liabilitiesFieldID = FinancialDataService.LiabilitiesID;
                        var liabilitiesFieldValue = curData.Fields.ContainsKey(liabilitiesFieldID) ? curData.Fields[liabilitiesFieldID] : string.Empty;

                        double liabilitiesFieldVal = 0.0;

                        if (!string.IsNullOrEmpty(liabilitiesFieldValue))
                        {
                            var curField = overviewFields.Where(field => field.ID == liabilitiesFieldID).ToList()[0];
                            // Example: a converted value of 3.2 with UnitFactor 1000000 plots
                            // 3200000.
                            liabilitiesFieldVal = liabilitiesFieldValue.ToDouble_WithHandlingSpecificValues() * curField.UnitFactor;
                            ownerChart.AddPoint(FinancialDataService.LiabilitiesID, period, liabilitiesFieldVal);
                        }

                        var assestsFieldID = FinancialDataService.AssestsID;
                        var assestsFieldValue = curData.Fields.ContainsKey(assestsFieldID) ? curData.Fields[assestsFieldID] : string.Empty;

                        double assestsFieldVal = 0.0;

                        // Assets are handled last, so within a period the points are added in the
                        // order equity, liabilities, assets.
                        if (!string.IsNullOrEmpty(assestsFieldValue))
                        {
                            var curField = overviewFields.Where(field => field.ID == assestsFieldID).ToList()[0];
                            assestsFieldVal = assestsFieldValue.ToDouble_WithHandlingSpecificValues() * curField.UnitFactor;
                            ownerChart.AddPoint(FinancialDataService.AssestsID, period, assestsFieldVal);
                        }
                    }
                }
            }


        }
        /// <summary>
        /// Plots four cash-flow values per period: operating, investing, financing and net change
        /// in cash.
        /// </summary>
        private static void HandleCashFlowVisualReport(CompanyFinancialReportBarChartControl ownerChart, List<CompanyFinancialOveriewVisualReportResponse> cashFlowData)
        {
            ownerChart.Clear();

            var overviewFields = FinancialDataService.Instance.GetOverviewReportStaticFinancialFields(TickerChartLive_Properties.FinancialStatementReportType.CashFlow);
            var incomeFieldUnitAnnotation = FinancialDataService.Instance.GetFieldUnitAnnotation(GetFieldMaximumUnitFactor(overviewFields));
            var chartYAxisLabelFormat = FinancialDataService.Instance.GetChartYAxisLabelApproriateFormat(incomeFieldUnitAnnotation);

            ownerChart.YAsisLabelFormat = chartYAxisLabelFormat;

            if (overviewFields.Count > 0)
            {
                for (int i = 0; i < overviewFields.Count; i++)
                {
                    var curField = overviewFields[i];
                    var seriesDesc = GlobalFlags.IsArabic ? curField.ArabicDescription : curField.EnglishDescription;
                    // Unlike the income and balance sheet reports, series here are created with
                    // SeriesChartType.Line.
                    ownerChart.AddSeries(curField.ID, seriesDesc, GetSeriesApproriateColor(i), X_AxisValueType.Text, SeriesChartType.Line);
                }

                if (cashFlowData != null)
                {
                    for (int i = cashFlowData.Count - 1; i >= 0; i--)// process in reverse order, so that the latest date is always displayed at the right of the chart
                    {
                        var curData = cashFlowData[i];
                        var period = curData.Caption;

                        var netOperatingFieldID = FinancialDataService.NetOperatingID;
                        // Each of the four fields is looked up separately, so any subset of them
                        // may be missing in a period without affecting the others.
                        var netOperatingFieldValue = curData.Fields.ContainsKey(netOperatingFieldID) ? curData.Fields[netOperatingFieldID] : string.Empty;

                        double netOperatingFieldVal = 0.0;

                        if (!string.IsNullOrEmpty(netOperatingFieldValue))
                        {
                            // The unit factor is looked up per field, so fields with different
                            // factors are each scaled by their own. Only the axis format uses the
                            // maximum.
                            var curField = overviewFields.Where(field => field.ID == netOperatingFieldID).ToList()[0];
                            netOperatingFieldVal = netOperatingFieldValue.ToDouble_WithHandlingSpecificValues() * curField.UnitFactor;
                            ownerChart.AddPoint(FinancialDataService.NetOperatingID, period, netOperatingFieldVal);

                        }


                        var netInvestingFieldID = FinancialDataService.NetInvestingID;
                        var netInvestingFieldValue = curData.Fields.ContainsKey(netInvestingFieldID) ? curData.Fields[netInvestingFieldID] : string.Empty;

                        double netInvestingFieldVal = 0.0;

                        if (!string.IsNullOrEmpty(netInvestingFieldValue))
                        {
                            // The static field list must contain this ID when the data has a value
                            // for it; otherwise indexing the empty result throws.
                            var curField = overviewFields.Where(field => field.ID == netInvestingFieldID).ToList()[0];
                            netInvestingFieldVal = netInvestingFieldValue.ToDouble_WithHandlingSpecificValues() * curField.UnitFactor;
                            ownerChart.AddPoint(FinancialDataService.NetInvestingID, period, netInvestingFieldVal);
                        }


                        var netFinancingFieldID = FinancialDataService.NetFinancingID;
                        var netFinancingFieldValue = curData.Fields.ContainsKey(netFinancingFieldID) ? curData.Fields[netFinancingFieldID] : string.Empty;

                        double netFinancingFieldVal = 0.0;

                        if (!string.IsNullOrEmpty(netFinancingFieldValue))
                        {
                            var curField = overviewFields.Where(field => field.ID == netFinancingFieldID).ToList()[0];
                            netFinancingFieldVal = netFinancingFieldValue.ToDouble_WithHandlingSpecificValues() * curField.UnitFactor;
                            ownerChart.AddPoint(FinancialDataService.NetFinancingID, period, netFinancingFieldVal);
                        }


                        var netCashChangedFieldID = FinancialDataService.NetChangeInCashID;
                        // The net change in cash is read from the response like the other three
                        // fields; the method does not compute it from them.
                        var netCashChangedFieldValue = curData.Fields.ContainsKey(netCashChangedFieldID) ? curData.Fields[netCashChangedFieldID] : string.Empty;

                        double netCashChangedFieldVal = 0.0;

                        if (!string.IsNullOrEmpty(netCashChangedFieldValue))
                        {
                            var curField = overviewFields.Where(field => field.ID == netCashChangedFieldID).ToList()[0];
                            netCashChangedFieldVal = netCashChangedFieldValue.ToDouble_WithHandlingSpecificValues() * curField.UnitFactor;
                            ownerChart.AddPoint(FinancialDataService.NetChangeInCashID, period, netCashChangedFieldVal);
                        }
                    }
                }
            }


        }
        /// <summary>
        /// Plots dividend per share and dividend yield as line series. The parameter carries the
        /// dividend rows for each period.
        /// </summary>
        private static void HandleDividendsVisualReport(CompanyFinancialReportBarChartControl ownerChart, List<CompanyFinancialOveriewVisualReportResponse> ratioFieldsData)
        {
            ownerChart.Clear();

            var overviewFields = FinancialDataService.Instance.GetOverviewReportStaticFinancialFields(TickerChartLive_Properties.FinancialStatementReportType.Dividends);
            var incomeFieldUnitAnnotation = FinancialDataService.Instance.GetFieldUnitAnnotation(GetFieldMaximumUnitFactor(overviewFields));
            var chartYAxisLabelFormat = FinancialDataService.Instance.GetChartYAxisLabelApproriateFormat(incomeFieldUnitAnnotation);

            ownerChart.YAsisLabelFormat = chartYAxisLabelFormat;

            if (overviewFields.Count > 0)
            {
                for (int i = 0; i < overviewFields.Count; i++)
                {
                    var curField = overviewFields[i];
                    var seriesDesc = GlobalFlags.IsArabic ? curField.ArabicDescription : curField.EnglishDescription;
                    // SeriesChartType.Line is passed here as in the cash-flow report. Colors come
                    // from the series position in the static field list.
                    ownerChart.AddSeries(curField.ID, seriesDesc, GetSeriesApproriateColor(i), X_AxisValueType.Text, SeriesChartType.Line);
                }

                if (ratioFieldsData != null)
                {
                    for (int i = ratioFieldsData.Count - 1; i >= 0; i--) // process in reverse order, so that the latest date is always displayed at the right of the chart
                    {

                        var curData = ratioFieldsData[i];
                        var period = curData.Caption;

                        var dividendPerShareFieldID = FinancialDataService.DividendPerShareID;
                        // As in the other handlers, a missing or empty value produces no point for
                        // that period instead of a zero.
                        var dividendPerShareFieldValue = curData.Fields.ContainsKey(dividendPerShareFieldID) ? curData.Fields[dividendPerShareFieldID] : string.Empty;

                        double dividendPerShareFieldVal = 0.0;

                        if (!string.IsNullOrEmpty(dividendPerShareFieldValue))
                        {
                            var curField = overviewFields.Where(field => field.ID == dividendPerShareFieldID).ToList()[0];
                            dividendPerShareFieldVal = dividendPerShareFieldValue.ToDouble_WithHandlingSpecificValues() * curField.UnitFactor;
                            ownerChart.AddPoint(FinancialDataService.DividendPerShareID, period, dividendPerShareFieldVal);

                        }


                        var dividendsYieldFieldID = FinancialDataService.DividendsYieldID;
                        // Yield is scaled by its own field's UnitFactor, which can differ from the
                        // per-share factor used above.
                        var dividendsYieldFieldValue = curData.Fields.ContainsKey(dividendsYieldFieldID) ? curData.Fields[dividendsYieldFieldID] : string.Empty;

                        double dividendsYieldFieldVal = 0.0;

                        if (!string.IsNullOrEmpty(dividendsYieldFieldValue))
                        {
                            // The list must contain the yield ID when data has a value for it, or
                            // indexing throws.
                            var curField = overviewFields.Where(field => field.ID == dividendsYieldFieldID).ToList()[0];
                            dividendsYieldFieldVal = dividendsYieldFieldValue.ToDouble_WithHandlingSpecificValues() * curField.UnitFactor;
                            ownerChart.AddPoint(FinancialDataService.DividendsYieldID, period, dividendsYieldFieldVal);
                        }
                    }
                }
            }


        }

        /// <summary>
        /// Returns the largest UnitFactor in the list. Example: factors 1, 1000 and 1000000 return
        /// 1000000.
        /// </summary>
        private static int GetFieldMaximumUnitFactor(List<FinancialReportStaticFieldInfo> fields)
        {
            // Starting from 0 means an empty list returns 0, and any negative factors are raised
            // to 0.
            var unitFactor = 0;

            foreach (var curField in fields)
                unitFactor = Math.Max(unitFactor, curField.UnitFactor);

            return unitFactor;
        }
        /// <summary>
        /// Maps a series position to a theme color. Positions 1 to 3 get their own colors; 0 and
        /// every other value, including 4 or more and negatives, get the first color, so a fifth
        /// series repeats the first series' color.
        /// </summary>
        private static System.Drawing.Color GetSeriesApproriateColor(int seriesIndex)
        {
            switch (seriesIndex)
            {
                case 1:
                    // The color is read from Main.CurrentTheme on every call, so a theme change
                    // shows up the next time a report is plotted.
                    return Main.CurrentTheme.FinancialReportSecondSeriesColor;
                case 2:
                    return Main.CurrentTheme.FinancialReportThirdSeriesColor;
                case 3:
                    return Main.CurrentTheme.FinancialReportFourthSeriesColor;
                default:
                    return Main.CurrentTheme.FinancialReportFirstSeriesColor;
            }
        }
    }
}
