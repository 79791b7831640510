/*
 * Applies streamed numerical-report updates to the technical strategy report grid and keeps its
 * positive and negative tally cells in step. PushRealTimeData drops messages whose interval
 * differs from the screen's configured interval, or whose symbol has no grid row, and hands each
 * changed field that maps to a grid column to PublishUpdates. PublishUpdates evaluates the
 * column's equation, stores the resulting FormatResult in the cell's AuxValue2 and the display
 * text in AuxValue, then writes a sorting value into Value. When the FormatResult changes,
 * RecalculateSummationFields adjusts the row, column and grand tallies through
 * EvaluateColSumAndRowSumValues.
 */
using System;
using System.Collections.Generic;
using Common;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.NumericalReport;
using TickerChartLive.Services.TechnicalStrategyReports;

namespace TickerChartLive.Views.Screens.TechnicalStrategyReports
{
    public class TechnicalStrategyReportsScreenRealTime
    {
        /// <summary>
        /// The owning screen supplies the grid, its properties and the grid sorter used on every
        /// update.
        /// </summary>
        private TechnicalStrategyReportsScreen screen;

        public TechnicalStrategyReportsScreenRealTime(TechnicalStrategyReportsScreen technicalStrategyReports)
        {
            this.screen = technicalStrategyReports;
        }

        /// <summary>
        /// Fields whose OriginalValue is null are skipped, so a cell is only recomputed from an
        /// actual value.
        /// </summary>
        public void PushRealTimeData(NumericalReportMessage message)
        {
            if (message.FullData.Interval != ((TickerChartLive_Properties.clsTechnicalStrategyReportsProperties)screen.Properties).TechnicalReportInterval)
            {
                return;
            }
            if (screen.CustomIGrid1.Rows.KeyExists(message.FullData.Company.Symbol))
            {
                foreach (string key in message.ChangedData.Keys)
                {
                    if (screen.CustomIGrid1.Cols.KeyExists(key) && message.ChangedData[key].OriginalValue != null)
                    {
                        PublishUpdates(message.FullData.Company.Symbol, message.FullData.Topic, message.ChangedData, message.ChangedData[key]);
                    }
                }
            }
        }

        /// <summary>
        /// Nothing changes when the field key has no column info or the equation yields no result.
        /// The previous FormatResult is read from AuxValue2 before it is overwritten, and a cell
        /// that never had one counts as Neutral, so a first non-neutral result is added to the
        /// tallies.
        /// </summary>
        private void PublishUpdates(string symbol, string topic, Dictionary<string, FieldInfo> changedData, FieldInfo fieldInfo)
        {
            clsReportColumnInfo columnInfo = TechnicalStrategyReportsService.Instance.GetColumnInfo(fieldInfo.Key);
            if (columnInfo == null)
            {
                return;
            }
            FormatResult? value = columnInfo.DynamicReportInfo.CalculateEquationResult(topic, fieldInfo);
            if (value.HasValue)
            {
                FormatResult value2 = value.Value;
                string cellValue = columnInfo.DynamicReportInfo.GetCellValue(value2, fieldInfo.FormattedValue);
                bool isCorrelation = screen.TechnicalStrategyReportsProperties.TechnicalStrategyReportType == TickerChartLive_Properties.TechnicalReportType.Correlation;
                iGCell cell = screen.CustomIGrid1.Cells[symbol, fieldInfo.Key];
                string oldValue = ConversionUtils.ToString(cell.Value);
                FormatResult o = (cell.AuxValue2 != null) ? (FormatResult)cell.AuxValue2 : FormatResult.Neutral;
                cell.AuxValue2 = value2;
                cell.AuxValue = cellValue;
                // The Symbol value from the same message is preferred, and the row's Symbol cell
                // is the fallback when the message did not change it.
                string symbolValue = ConversionUtils.ToString(changedData.ContainsKey("Symbol") ? changedData["Symbol"].OriginalValue : screen.CustomIGrid1.Rows[cell.RowKey].Cells["Symbol"].Value);
                string auxValue = ConversionUtils.ToString(cell.AuxValue);
                // Value is cleared first so that a null display text leaves the cell empty instead
                // of keeping a stale sorting value.
                cell.Value = null;

                if (cellValue != null)
                {
                    cell.Value = columnInfo.DynamicReportInfo.GetCellSortingValue(value2, symbolValue, auxValue, isCorrelation);
                }

                // Tallies are only touched when the result class changes, which
                // EvaluateColSumAndRowSumValues relies on because it assumes the old and new
                // results differ.
                if (value2 != o)
                {
                    RecalculateSummationFields(cell, o, value2);
                }

                // The sorter receives the previous text so it can compare it with the new cell
                // value.
                if (cell.Value != (object)oldValue)
                {
                    screen.TechnicalStrategyReports_Grid.GridSorter.CellValueChanged(cell, oldValue);
                }
            }
        }

        /// <summary>
        /// Five cells are involved: the current row's ColSumPositive and ColSumNegative counts, the
        /// single RowSumPositive and RowSumNegative total cells, and the SumPositiveAndNegative
        /// cell under the current column. Empty count cells read as zero.
        /// </summary>
        private void RecalculateSummationFields(iGCell curCell, FormatResult oldFormatResult, FormatResult newFormatResult)
        {
            iGCell cell = screen.CustomIGrid1.Rows[curCell.RowKey].Cells["ColSumPositive"];
            iGCell cell2 = screen.CustomIGrid1.Rows[curCell.RowKey].Cells["ColSumNegative"];
            iGCell cell3 = screen.CustomIGrid1.Rows["RowSumPositive"].Cells["RowSumPositive"];
            iGCell cell4 = screen.CustomIGrid1.Rows["RowSumNegative"].Cells["RowSumNegative"];
            iGCell cell5 = screen.CustomIGrid1.Rows["SumPositiveAndNegative"].Cells[curCell.ColKey];
            int positiveInRow = 0;
            if (cell.Value != null)
            {
                positiveInRow = ConversionUtils.ToInt(ConversionUtils.ToString(cell.Value));
            }
            int negativeInRow = 0;
            if (cell2.Value != null)
            {
                negativeInRow = ConversionUtils.ToInt(ConversionUtils.ToString(cell2.Value));
            }
            string oldPositiveInRowText = ConversionUtils.ToString(positiveInRow);
            string oldNegativeInRowText = ConversionUtils.ToString(negativeInRow);
            int positiveInCol = 0;
            if (cell3.Value != null)
            {
                positiveInCol = ConversionUtils.ToInt(ConversionUtils.ToString(cell3.Value));
            }
            int negativeInCol = 0;
            if (cell4.Value != null)
            {
                negativeInCol = ConversionUtils.ToInt(ConversionUtils.ToString(cell4.Value));
            }
            // The column cell keeps both of its counts in AuxValue2 as "positive|negative", and
            // only the positive count is shown in Value. Any text without exactly two parts resets
            // both counts to zero. For example, "3|1" gives 3 and 1.
            string[] countParts = ConversionUtils.ToString(cell5.AuxValue2).Split('|');
            int positiveSum = (countParts.Length != 2) ? 0 : ConversionUtils.ToInt(countParts[0]);
            int negativeSum = (countParts.Length != 2) ? 0 : ConversionUtils.ToInt(countParts[1]);
            EvaluateColSumAndRowSumValues(oldFormatResult, newFormatResult, ref positiveInRow, ref negativeInRow, ref positiveInCol, ref negativeInCol, ref positiveSum, ref negativeSum);
            cell.Value = ConversionUtils.ToString(positiveInRow);
            cell2.Value = ConversionUtils.ToString(negativeInRow);
            cell3.Value = ConversionUtils.ToString(positiveInCol);
            cell4.Value = ConversionUtils.ToString(negativeInCol);
            cell5.Value = positiveSum;
            cell5.AuxValue2 = positiveSum + "|" + negativeSum;
            // Only the two per-row count cells are passed to the sorter; the total cells and the
            // column cell are written without a sorter notification.
            screen.TechnicalStrategyReports_Grid.GridSorter.CellValueChanged(cell, oldPositiveInRowText);
            screen.TechnicalStrategyReports_Grid.GridSorter.CellValueChanged(cell2, oldNegativeInRowText);
        }

        /// <summary>
        /// Each branch moves one unit between the positive and negative counts, or adds or removes
        /// one, applying the same change to the row, column and per-column sums. For example,
        /// Negative to Positive turns row counts of 2 positive and 3 negative into 3 and 2. A
        /// FormatResult outside the three handled cases leaves every count unchanged.
        /// </summary>
        private void EvaluateColSumAndRowSumValues(FormatResult oldFormatResult, FormatResult formatResult, ref int numberOfPositiveCellsInRow, ref int numberOfNegativeCellsInRow, ref int numberOfPositiveCellsInCol, ref int numberOfNegativeCellsInCol, ref int positiveSum, ref int negativeSum)
        {
            switch (formatResult)
            {
                case FormatResult.Positive:
                    if (oldFormatResult == FormatResult.Negative)
                    {
                        numberOfPositiveCellsInRow++;
                        numberOfNegativeCellsInRow--;
                        numberOfPositiveCellsInCol++;
                        numberOfNegativeCellsInCol--;
                        positiveSum++;
                        negativeSum--;
                    }
                    else
                    {
                        numberOfPositiveCellsInRow++;
                        numberOfPositiveCellsInCol++;
                        positiveSum++;
                    }
                    break;
                case FormatResult.Negative:
                    if (oldFormatResult == FormatResult.Positive)
                    {
                        numberOfPositiveCellsInRow--;
                        numberOfNegativeCellsInRow++;
                        numberOfPositiveCellsInCol--;
                        numberOfNegativeCellsInCol++;
                        positiveSum--;
                        negativeSum++;
                    }
                    else
                    {
                        numberOfNegativeCellsInRow++;
                        numberOfNegativeCellsInCol++;
                        negativeSum++;
                    }
                    break;
                case FormatResult.Neutral:
                    if (oldFormatResult == FormatResult.Positive)
                    {
                        numberOfPositiveCellsInRow--;
                        numberOfPositiveCellsInCol--;
                        positiveSum--;
                    }
                    else
                    {
                        numberOfNegativeCellsInRow--;
                        numberOfNegativeCellsInCol--;
                        negativeSum--;
                    }
                    break;
            }
        }
    }
}
