/*
 * Applies streamed numerical report messages to the company strategy reports screen passed in.
 * PushRealTimeData rejects messages whose interval differs from the screen's and keeps only those
 * for the screen's company. It records the latest valid Close and passes each changed field that
 * has a cell in the screen's dic_CellsByStrategyId to UpdateGridData. That method writes the cell,
 * and when the cell's Buy, Sell or Neutral signal changes, EvaluateColSumAndRowSumValues shifts
 * the per-report positive and negative counts and the All totals, which are held as text in the
 * screen's cells and GridAllReports. Exceptions at each level are logged and not rethrown.
 */
namespace TickerChartLive.Views.Screens.CompanyStrategyReport
{
    using System;
    using System.Collections.Generic;
    using FenvoVo.CustomControls.CustomGridControl;
    using TickerChartLive.Services.NumericalReport;
    using TickerChartLive.Views.Screens;
    using TickerChartLive.Services.DataStreaming;
    using System.Windows.Forms;
    using FenvoVo.CustomControls;
    using Common;
    using TickerChartLive.Services.DynamicReport;
    using Common.ServerLogger;
    using EvteRio.Windows.iGridLib;
    using EvteRio.Windows.iGridLib.Collections;
    using TickerChartLive.Services.TechnicalStrategyReports;
    using TickerChartLive_Properties;

    
    public class CompanyStrategyReportsScreenRealTime
    {
        private CompanyStrategyReportsScreen companyStrategyReports;
        /// <summary>
        /// Last valid Close seen for the screen's company; NaN until one arrives, and unchanged by
        /// messages that carry no valid Close.
        /// </summary>
        public double CloseValue;

        public CompanyStrategyReportsScreenRealTime(CompanyStrategyReportsScreen companyStrategyReports)
        {
            this.CloseValue = double.NaN;
            this.companyStrategyReports = companyStrategyReports;
        }

        public void PushRealTimeData(NumericalReportMessage message)
        {
            try
            {
                // A mismatch throws into the catch below, so the whole message is logged and
                // dropped: no cell and no CloseValue changes.
                if (message.FullData.Interval != this.companyStrategyReports.TechnicalReportInterval)
                {
                    throw new Exception(string.Format("Do not match window interval [{0}] with real time message [{1}]",
                        this.companyStrategyReports.TechnicalReportInterval, message.FullData.Interval));
                }

                // string.Equals here is ordinal and case-sensitive; messages for other symbols are
                // ignored without logging.
                if (string.Equals(this.companyStrategyReports.CompanySymbol, message.FullData.Company.Symbol))
                {
                
                    Dictionary<String, FieldInfo> ChangedData = message.ChangedData;

                    // Close is taken only when present and valid by IsValidValue, so an invalid
                    // tick does not overwrite the last good close.
                    if (ChangedData.ContainsKey("Close") && DynamicReportInfo.IsValidValue(ChangedData["Close"].OriginalValue))
                    {
                        CloseValue = ChangedData["Close"].DoubleValue;
                    }
                
                    foreach(var fieldInfoKey in ChangedData.Keys)
                    {
                        // Fields whose original value is null are skipped, leaving their cell and
                        // the counters as they were.
                        if(ChangedData[fieldInfoKey].OriginalValue != null)
                        {
                            // Changed fields with no cell in the screen's dictionary are ignored.
                            if(this.companyStrategyReports.dic_CellsByStrategyId.ContainsKey(fieldInfoKey))
                            {
                                CustomGrid grid = (CustomGrid)this.companyStrategyReports.dic_CellsByStrategyId[fieldInfoKey].Grid;
                                // The grid's Tag must hold a TechnicalReportType; a failed cast
                                // throws to the outer catch and stops the remaining fields of this
                                // message, since UpdateGridData's own catch does not cover it.
                                TechnicalReportType reporType = (TechnicalReportType)grid.Tag;
                                
                                //updatIn Grid Data.
                                UpdateGridData(message.FullData.Topic, grid, reporType, ChangedData[fieldInfoKey]);
                            }
                        }

                    }//foreach fieldIfo
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Writes one field into its cell and keeps three sets of counters in step: the per-report
        /// positive and negative cells in the dictionary, the matching row of GridAllReports, and
        /// its All row. Nothing is written when the field has no column info or the equation yields
        /// no result.
        /// </summary>
        private void UpdateGridData(string topic, CustomGrid grid, TechnicalReportType ma_report, FieldInfo fieldInfo)
        {
            try
            {
                clsReportColumnInfo columnInfo = TechnicalStrategyReportsService.Instance.GetColumnInfo(fieldInfo.Key);

                if(columnInfo != null)
                {
                    // A null result means no signal was computed, and then even the displayed
                    // value is left unchanged.
                    FormatResult? formatResult = columnInfo.DynamicReportInfo.CalculateEquationResult(topic, fieldInfo);

                    if(formatResult != null)
                    {
                        FormatResult newFormatResult = (FormatResult)formatResult;

                        iGCell numericalCellInGrid = this.companyStrategyReports.dic_CellsByStrategyId[fieldInfo.Key];

                        String oldValue = ConversionUtils.ToString(numericalCellInGrid.Value);
                        // The signal shown before this update comes from AuxValue2; a cell never
                        // set counts as Neutral, so its first Buy or Sell is a plain addition.
                        FormatResult oldFormatResult = numericalCellInGrid.AuxValue2 != null ? (FormatResult)numericalCellInGrid.AuxValue2 : FormatResult.Neutral;

                        // The cell shows the field's formatted text while AuxValue2 keeps the
                        // signal, which becomes the old result on the next update.
                        numericalCellInGrid.Value = fieldInfo.FormattedValue;
                        numericalCellInGrid.AuxValue2 = newFormatResult;


                        // Counter cells share the dictionary with field cells, keyed by the grid's
                        // Name plus "_positive" or "_negative".
                        iGCell numberOfPositiveCellsInRow = this.companyStrategyReports.dic_CellsByStrategyId[grid.Name + "_positive"];
                        iGCell numberOfNegativeCellsInRow = this.companyStrategyReports.dic_CellsByStrategyId[grid.Name + "_negative"];
                        int _numberOfPositiveCellsInRow = 0;
                        // Counters are stored as text; an empty cell counts as 0.
                        if(numberOfPositiveCellsInRow.Value != null)
                            _numberOfPositiveCellsInRow = ConversionUtils.ToInt(ConversionUtils.ToString(numberOfPositiveCellsInRow.Value));

                        int _numberOfNegativeCellsInRow = 0;
                        if (numberOfNegativeCellsInRow.Value != null)
                            _numberOfNegativeCellsInRow = ConversionUtils.ToInt(ConversionUtils.ToString(numberOfNegativeCellsInRow.Value));

                        int allReportPositiveSum = 0;

                        // Totals across all reports sit in GridAllReports on the row keyed by the
                        // name of TechnicalReportType.All.
                        if (this.companyStrategyReports.GridAllReports.Cells[TechnicalReportType.All.ToString(), "positive"].Value != null)
                            allReportPositiveSum = ConversionUtils.ToInt(ConversionUtils.ToString(this.companyStrategyReports.GridAllReports.Cells[TechnicalReportType.All.ToString(), "positive"].Value));

                        int allReportNegativeSum = 0;

                        if (this.companyStrategyReports.GridAllReports.Cells[TechnicalReportType.All.ToString(), "negative"].Value != null)
                            allReportNegativeSum = ConversionUtils.ToInt(ConversionUtils.ToString(this.companyStrategyReports.GridAllReports.Cells[TechnicalReportType.All.ToString(), "negative"].Value));

                        // Counters move only when the signal changes; a repeated Buy leaves them
                        // as they were, though they are still written back below.
                        if (newFormatResult != oldFormatResult)
                        {
                            EvaluateColSumAndRowSumValues(oldFormatResult, 
                                newFormatResult,
                                ref _numberOfPositiveCellsInRow,
                                ref _numberOfNegativeCellsInRow,
                                ref allReportPositiveSum,
                                ref allReportNegativeSum);
                        }

                        numberOfPositiveCellsInRow.Value = ConversionUtils.ToString(_numberOfPositiveCellsInRow);
                        numberOfNegativeCellsInRow.Value = ConversionUtils.ToString(_numberOfNegativeCellsInRow);

                        // The per-report counts are mirrored into the GridAllReports row named
                        // after this grid's report type.
                        this.companyStrategyReports.GridAllReports.Cells[ma_report.ToString(), "positive"].Value = ConversionUtils.ToString(_numberOfPositiveCellsInRow);
                        this.companyStrategyReports.GridAllReports.Cells[ma_report.ToString(), "negative"].Value = ConversionUtils.ToString(_numberOfNegativeCellsInRow);

                        this.companyStrategyReports.GridAllReports.Cells[TechnicalReportType.All.ToString(), "positive"].Value = ConversionUtils.ToString(allReportPositiveSum);
                        this.companyStrategyReports.GridAllReports.Cells[TechnicalReportType.All.ToString(), "negative"].Value = ConversionUtils.ToString(allReportNegativeSum);
                    }

                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Moves one cell's contribution from its old signal to the new one, changing the row
        /// counts and the totals by the same amounts. For example, with a row at 3 positive and 2
        /// negative, Sell to Buy gives 4 and 1, and Neutral to Sell gives 3 and 3. A new signal
        /// other than Buy, Sell or Neutral changes nothing.
        /// </summary>
        private void EvaluateColSumAndRowSumValues(FormatResult oldFormatResult, FormatResult formatResult, ref int numberOfPositiveCellsInRow,
            ref int numberOfNegativeCellsInRow, ref int allReportPositiveSum,
            ref int allReportNegativeSum)
        {
            try
            {
                switch (formatResult)
                {
                    case FormatResult.Buy:
                       
                            if (oldFormatResult == FormatResult.Sell)
                            {
                                numberOfPositiveCellsInRow = numberOfPositiveCellsInRow + 1;
                                numberOfNegativeCellsInRow = numberOfNegativeCellsInRow - 1;

                                allReportPositiveSum = allReportPositiveSum + 1;
                                allReportNegativeSum = allReportNegativeSum - 1;
                            }
                            else
                            {
                                // Any old signal other than Sell, such as Neutral, only adds a
                                // positive.
                                numberOfPositiveCellsInRow = numberOfPositiveCellsInRow + 1;
                                allReportPositiveSum = allReportPositiveSum + 1;

                            }
                           
                        break;
                    case FormatResult.Sell:
                       
                            if (oldFormatResult == FormatResult.Buy)
                            {
                                numberOfPositiveCellsInRow = numberOfPositiveCellsInRow - 1;
                                numberOfNegativeCellsInRow = numberOfNegativeCellsInRow + 1;

                                allReportPositiveSum = allReportPositiveSum - 1;
                                allReportNegativeSum = allReportNegativeSum + 1;
                            }
                            else
                            {
                                // Any old signal other than Buy only adds a negative.
                                numberOfNegativeCellsInRow = numberOfNegativeCellsInRow + 1;
                                allReportNegativeSum = allReportNegativeSum + 1;

                            }
                            
                        break;
                    case FormatResult.Neutral:
                            if (oldFormatResult == FormatResult.Buy)
                            {
                                numberOfPositiveCellsInRow = numberOfPositiveCellsInRow - 1;

                                allReportPositiveSum = allReportPositiveSum - 1;
                            }
                            else
                            {
                                // Because UpdateGridData calls this only when the signal changed,
                                // the old value here is not Neutral, so a Sell becoming Neutral
                                // removes one negative.
                                numberOfNegativeCellsInRow = numberOfNegativeCellsInRow - 1;
                                allReportNegativeSum = allReportNegativeSum - 1;
                        }
                            
                        break;                   
                }
                
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }
    }
}
