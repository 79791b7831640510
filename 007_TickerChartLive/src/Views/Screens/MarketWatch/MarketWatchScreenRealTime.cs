/*
 * Applies streamed quote updates to the rows of a market-watch grid owned by a parent screen and
 * drives short rise/fall highlighting of the cells that change. HandleQuoteMessage finds the row
 * by the update's symbol and records direction history and price fields in the parent's per-symbol
 * GridRowInfo. It then writes SignalScope signal and action results into one column and copies
 * every changed field that has a matching column into its cell. For fields outside a fixed
 * exclusion set it compares old and new numbers, colours the cell and registers it with
 * HighlightService, whose callback onFinishFadeCell later clears the flag that IsHighlighted
 * reports. SignalScopeRecordInfo is the record kept in a signal cell's AuxValue.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Grid;
using TickerChartLive.Services.Highlight;
using TickerChartLive.Services.MarketScope;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Views.Screens.MarketWatch;
using TickerChartLive_Properties;
using Common.ServerLogger;
using Common;

namespace TickerChartLive.Views.Screens.MarketWatch
{
    /// <summary>
    /// Holds no grid of its own; it reads and changes the parent's CustomIGrid1, GridRowsInfo,
    /// MarketWatch_Filter and GridSorter.
    /// </summary>
    public class MarketWatchScreenRealTime
    {
        private MarketWatchScreen _parent;
        /// <summary>
        /// Column keys whose cells are still written but never get the rise/fall colouring; filled
        /// once in the constructor and not changed afterwards.
        /// </summary>
        private HashSet<string> _notAllowedUpdateFields = null;
        /// <summary>
        /// Keyed by row key followed directly by column key; true while a highlight is showing,
        /// false after its fade finishes; entries are added but never removed.
        /// </summary>
        private Dictionary<string, bool> _currentRowColHighlights = new Dictionary<string, bool>();

        public MarketWatchScreenRealTime(MarketWatchScreen marketWatchScreen)
        {
            this._parent = marketWatchScreen;

            this._notAllowedUpdateFields = new HashSet<string>();
            this._notAllowedUpdateFields.Add(QuoteMessage.SYMBOL_FIELD);
            this._notAllowedUpdateFields.Add(QuoteMessage.COMPANY_INFO_NAME_FIELD);
            this._notAllowedUpdateFields.Add(QuoteMessage.MARKETWATCH_DIRECTION_FIELD);
            this._notAllowedUpdateFields.Add(QuoteMessage.NEW_TRADE_FIELD);
            this._notAllowedUpdateFields.Add(QuoteMessage.NEW_TRADE_SHARES_FIELD);
            this._notAllowedUpdateFields.Add(QuoteMessage.NEW_TRADE_SIDE_FIELD);
            this._notAllowedUpdateFields.Add(QuoteMessage.NEW_TRADE_UP_DOWN_FIELD);
            this._notAllowedUpdateFields.Add(QuoteMessage.RESET_MARKETWATCH_FIELD);
            this._notAllowedUpdateFields.Add(QuoteMessage.RESET_SIGNALSCOPE_FIELD);
            this._notAllowedUpdateFields.Add(QuoteMessage.SIGNALSCOPE_SIGNAL_FIELD);
        }

        /// <summary>
        /// Updates are ignored unless CompanyInfo is set and the grid already has a row keyed by
        /// its symbol. Every exception, including the one rethrown from the numeric conversion, is
        /// caught and logged, so one bad update does not stop later ones, but cells written before
        /// the failure stay written.
        /// </summary>
        public void HandleQuoteMessage(QuoteMessage update)
        {
            try
            {
                if (update.CompanyInfo != null && this._parent.CustomIGrid1.Rows.KeyExists(update.CompanyInfo.Symbol))
                {
                    string rowKey = update.CompanyInfo.Symbol;
                    this._parent.MarketWatch_Filter.ApplyFilterForSymbol(update);

                    GridRowInfo gridRowInfo = null;
                    // The first update for a symbol creates its GridRowInfo, with a direction
                    // history built with 5; the reset check below runs only for a symbol already
                    // known.
                    if (!this._parent.GridRowsInfo.ContainsKey(rowKey))
                    {
                        gridRowInfo = new GridRowInfo();
                        gridRowInfo.Symbol = rowKey;
                        gridRowInfo.Directions = new LatestDirection<DirectionInfo>(5);

                        this._parent.GridRowsInfo.Add(rowKey, gridRowInfo);
                    }
                    else
                    {
                        gridRowInfo = this._parent.GridRowsInfo[rowKey];

                        // The direction history is cleared only when the reset field is present,
                        // has a non-null raw value and reads as true.
                        if (update.ChangedData.ContainsKey(QuoteMessage.RESET_MARKETWATCH_FIELD) &&
                            update.ChangedData[QuoteMessage.RESET_MARKETWATCH_FIELD].OriginalValue != null &&
                            update.ChangedData[QuoteMessage.RESET_MARKETWATCH_FIELD].BooleanValue)
                        {
                            gridRowInfo.Directions.Clear();
                        }
                    }

                    // put the new direction
                    if (update.ChangedData.ContainsKey(QuoteMessage.MARKETWATCH_DIRECTION_FIELD) &&
                        update.ChangedData[QuoteMessage.MARKETWATCH_DIRECTION_FIELD].OriginalValue != null)
                    {
                        string direction = (update.ChangedData.ContainsKey(QuoteMessage.MARKETWATCH_DIRECTION_FIELD) &&
                            update.ChangedData[QuoteMessage.MARKETWATCH_DIRECTION_FIELD].OriginalValue != null) ? update.ChangedData[QuoteMessage.MARKETWATCH_DIRECTION_FIELD].OriginalValue : "";
                        // Maps each PricesCompareSigns value to the matching DirectionSigns entry;
                        // any other string adds nothing to the history.
                        switch (direction)
                        {
                            case MarketWatchFilter.PricesCompareSigns.Up:
                                {
                                    gridRowInfo.Directions.Add(new DirectionInfo() { Direction = MarketWatchFilter.DirectionSigns.Up });
                                    break;
                                }
                            case MarketWatchFilter.PricesCompareSigns.Even:
                                {
                                    gridRowInfo.Directions.Add(new DirectionInfo() { Direction = MarketWatchFilter.DirectionSigns.Even });
                                    break;
                                }
                            case MarketWatchFilter.PricesCompareSigns.Down:
                                {
                                    gridRowInfo.Directions.Add(new DirectionInfo() { Direction = MarketWatchFilter.DirectionSigns.Down });
                                    break;
                                }
                        }
                    }

                    // Each price field overwrites its GridRowInfo property only when present with
                    // a non-null raw value, so fields missing from this update keep their earlier
                    // values; the whole field object is stored, not only its value.
                    if (update.ChangedData.ContainsKey(QuoteMessage.CHANGE_POINT_FIELD) &&
                        update.ChangedData[QuoteMessage.CHANGE_POINT_FIELD].OriginalValue != null)
                    {
                        gridRowInfo.ChangePoint = update.ChangedData[QuoteMessage.CHANGE_POINT_FIELD];
                    }
                    if (update.ChangedData.ContainsKey(QuoteMessage.CHANGE_PERCENT_FIELD) &&
                        update.ChangedData[QuoteMessage.CHANGE_PERCENT_FIELD].OriginalValue != null)
                    {
                        gridRowInfo.ChangePercent = update.ChangedData[QuoteMessage.CHANGE_PERCENT_FIELD];
                    }
                    if (update.ChangedData.ContainsKey(QuoteMessage.DAY_RANGE_LOW_FIELD) &&
                        update.ChangedData[QuoteMessage.DAY_RANGE_LOW_FIELD].OriginalValue != null)
                    {
                        gridRowInfo.MinPrice = update.ChangedData[QuoteMessage.DAY_RANGE_LOW_FIELD];
                    }
                    if (update.ChangedData.ContainsKey(QuoteMessage.DAY_RANGE_HIGH_FIELD) &&
                        update.ChangedData[QuoteMessage.DAY_RANGE_HIGH_FIELD].OriginalValue != null)
                    {
                        gridRowInfo.MaxPrice = update.ChangedData[QuoteMessage.DAY_RANGE_HIGH_FIELD];
                    }
                    if (update.ChangedData.ContainsKey(QuoteMessage.LAST_TRADE_PRICE_FIELD) &&
                        update.ChangedData[QuoteMessage.LAST_TRADE_PRICE_FIELD].OriginalValue != null)
                    {
                        gridRowInfo.LastPrice = update.ChangedData[QuoteMessage.LAST_TRADE_PRICE_FIELD];
                    }
                    if (update.ChangedData.ContainsKey(QuoteMessage.TODAYS_OPEN_FIELD) &&
                        update.ChangedData[QuoteMessage.TODAYS_OPEN_FIELD].OriginalValue != null)
                    {
                        gridRowInfo.Open = update.ChangedData[QuoteMessage.TODAYS_OPEN_FIELD];
                    }
                    if (update.ChangedData.ContainsKey(QuoteMessage.CLOSE_FIELD) &&
                        update.ChangedData[QuoteMessage.CLOSE_FIELD].OriginalValue != null)
                    {
                        gridRowInfo.PClose = update.ChangedData[QuoteMessage.CLOSE_FIELD];
                    }

                    //SIGNALSCOPE -> SIGNAL

                    if (update.ChangedData.ContainsKey(QuoteMessage.SIGNALSCOPE_SIGNAL_FIELD) &&
                        update.ChangedData.ContainsKey(QuoteMessage.SIGNALSCOPE_VALUE_FIELD) &&
                        this._parent.CustomIGrid1.Cols.KeyExists(QuoteMessage.SIGNALSCOPE_VALUE_FIELD))
                    {
                        // The signal result goes into the SIGNALSCOPE_VALUE column, and the block
                        // runs only when that column exists and the update carries both the signal
                        // and the value field.
                        iGCell iGCell = this._parent.CustomIGrid1.Cells[rowKey, QuoteMessage.SIGNALSCOPE_VALUE_FIELD];

                        string preVal = ConversionUtils.ToString(iGCell.Value);
                        string signal = update.ChangedData[QuoteMessage.SIGNALSCOPE_SIGNAL_FIELD].OriginalValue;
                        string value = update.ChangedData[QuoteMessage.SIGNALSCOPE_VALUE_FIELD].OriginalValue;
                        // An empty signal or value leaves the cell untouched.
                        if (!String.IsNullOrEmpty(signal) && !String.IsNullOrEmpty(value))
                        {
                            // SignalWeight is 1 when the signal counts as positive and 0
                            // otherwise; the weight becomes the cell value while the whole record,
                            // with its colour and text, goes into AuxValue.
                            SignalScopeRecordInfo signalScopeRecord = new SignalScopeRecordInfo()
                            {
                                SignalKey = value,
                                SignalValue = signal,
                                SignalColor = AvailableSignals.Instance.GetSignalColor(value, signal),
                                SignalText = AvailableSignals.Instance.GetSignalDisplayText(value, signal),
                                SignalWeight = AvailableSignals.Instance.IsSignalPositive(value, signal) ? 1 : 0
                            };

                            // A record with no display text is dropped and the cell keeps its
                            // previous value and record.
                            if (!String.IsNullOrEmpty(signalScopeRecord.SignalText))
                            {
                                iGCell.Value = signalScopeRecord.SignalWeight;
                                iGCell.AuxValue = signalScopeRecord;

                                // preVal is the old value as a string, and the sorter is given it
                                // whenever the new cell value differs from it.
                                if (!Object.Equals(iGCell.Value, preVal))
                                {
                                    this._parent.GridSorter.CellValueChanged(iGCell, preVal);
                                }
                            }
                        }
                    }

                    //SIGNALSCOPE -> ACTION

                    if (update.ChangedData.ContainsKey(QuoteMessage.SIGNALSCOPE_ACTION_FIELD) &&
                        update.ChangedData.ContainsKey(QuoteMessage.SIGNALSCOPE_ACTION_VALUE_FIELD) &&
                        update.ChangedData.ContainsKey(QuoteMessage.SIGNALSCOPE_ACTION_DATE_FIELD) &&
                        this._parent.CustomIGrid1.Cols.KeyExists(QuoteMessage.SIGNALSCOPE_VALUE_FIELD))
                    {
                        // The action result is written into the same SIGNALSCOPE_VALUE cell as the
                        // signal result, so when one update carries both, the action record
                        // replaces the signal record.
                        iGCell iGCell = this._parent.CustomIGrid1.Cells[rowKey, QuoteMessage.SIGNALSCOPE_VALUE_FIELD];

                        string preVal = ConversionUtils.ToString(iGCell.Value);
                        string action = update.ChangedData[QuoteMessage.SIGNALSCOPE_ACTION_FIELD].OriginalValue;
                        // The action code is turned into a caption; an empty caption, an empty
                        // action value or an empty date skips the whole block.
                        string actionValue = AvailableActions.Instance.GetActionCaption(action);
                        string d = update.ChangedData[QuoteMessage.SIGNALSCOPE_ACTION_VALUE_FIELD].OriginalValue;
                        // Every lowercase "t" in the action value becomes "T"; a null value is
                        // left as is and then fails the emptiness check below.
                        if (d != null)
                            d = d.Replace("t", "T");
                        string value = update.ChangedData[QuoteMessage.SIGNALSCOPE_ACTION_DATE_FIELD].OriginalValue;
                        if (!String.IsNullOrEmpty(actionValue) && !String.IsNullOrEmpty(d) && !String.IsNullOrEmpty(value))
                        {
                            // Colour and weight are both looked up with the upper-cased action
                            // code.
                            clsActionsColor prop = new clsActionsColor();

                            // SignalText is the caption, a space and the adjusted action value, so
                            // caption "A" with value "5T" gives "A 5T"; the date goes only into
                            // SignalDate.
                            SignalScopeRecordInfo signalScopeRecord = new SignalScopeRecordInfo()
                            {
                                SignalKey = action,
                                SignalValue = d,
                                SignalDate = ConversionUtils.ParseDateTime(value),
                                SignalColor = prop.GetColor(action.ToUpper()),
                                SignalWeight = prop.GetWeight(action.ToUpper()),
                                SignalText = String.Format("{0} {1}", actionValue, d, value)
                            };

                            iGCell.Value = signalScopeRecord.SignalWeight;
                            iGCell.AuxValue = signalScopeRecord;

                            if (!Object.Equals(iGCell.Value, preVal))
                            {
                                this._parent.GridSorter.CellValueChanged(iGCell, preVal);
                            }
                        }
                    }


                    // Generic pass over every changed field whose key is also a grid column.
                    // Because SIGNALSCOPE_VALUE_FIELD is such a key, a non-null raw value for it
                    // overwrites the weight written above with its formatted value, while the
                    // AuxValue record stays.
                    foreach (string colKey in update.ChangedData.Keys)
                    {
                        if (this._parent.CustomIGrid1.Cols.KeyExists(colKey))
                        {
                            var original = update.ChangedData[colKey].OriginalValue;
                            // A null raw value leaves the cell and its highlight unchanged.
                            if (original != null)
                            {
                                iGCell curCell = this._parent.CustomIGrid1.Cells[rowKey, colKey];
                                string preVal = ConversionUtils.ToString(curCell.Value);
                                // The cell gets the formatted display value, while preVal keeps
                                // the old contents as text for the comparison and the sorter.
                                curCell.Value = update.ChangedData[colKey].FormattedValue;

                                // Fields in this set never trigger the rise/fall highlight. The
                                // cell has already been written before this point.
                                if (!this._notAllowedUpdateFields.Contains(colKey))
                                {
                                    // d2 is read only for fields typed Double and d1 comes from
                                    // the old cell text. For example, old "10.5" and new 11 give
                                    // an upward highlight; equal values count as down because the
                                    // comparison is strict.
                                    double d1 = 0;
                                    double d2 = 0;
                                    try
                                    {
                                        if (update.ChangedData[colKey].Type == FieldType.Double)
                                        {
                                            d2 = update.ChangedData[colKey].DoubleValue;
                                        }
                                        d1 = ConversionUtils.ToDouble_WithHandlingSpecificValues(preVal);
                                    }
                                    catch (Exception ex)
                                    {
                                        // The rethrown message names the symbol, field, old text
                                        // and raw new value; the outer handler logs it, and the
                                        // remaining fields of this update are not processed.
                                        throw new Exception("Invalid field value. Symbol:" + rowKey + ", field:" + colKey + ", d1:" + preVal + ", d2:" + original);
                                    }
                                    bool isUpTrade = (d2 > d1);
                                    UpdatePriceHighlightColor(curCell, rowKey, colKey, isUpTrade);
                                }

                                // The sorter is told about every cell whose value no longer equals
                                // the old text, whether or not it was highlighted.
                                if (!Object.Equals(curCell.Value, preVal))
                                {
                                    this._parent.GridSorter.CellValueChanged(curCell, preVal);
                                }
                            }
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
        /// Does nothing when highlighting is turned off in the application grid colours. Otherwise
        /// it picks the up or down colour pair, paints the cell at once and registers it with
        /// HighlightService, which later calls onFinishFadeCell. Errors are logged, not thrown, so
        /// a failed highlight does not stop HandleQuoteMessage.
        /// </summary>
        private void UpdatePriceHighlightColor(iGCell curCell, string rowKey, string colKey, bool isUpTrade)
        {
            try
            {
                if (ApplicationStateService.Instance.ApplicationProperties.GridColors.IsHighlightEnabled)
                {
                    Color backColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_BackColor;
                    Color foreColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_FontColor;
                    if (!isUpTrade)
                    {
                        backColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightDown_BackColor;
                        foreColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightDown_FontColor;
                    }

                    this.onFadeCell(curCell, rowKey, colKey, backColor, foreColor);
                    // The first argument is the grid's hash code as a string, passed together with
                    // the row and column keys of the cell.
                    HighlightService.GetInstance.Highlight(ConversionUtils.ToString(this._parent.CustomIGrid1.GetHashCode()), rowKey, colKey, this.onFinishFadeCell);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Paints the cell and marks its row/column pair as highlighted, adding the entry on the
        /// first highlight. The colours are not restored here or in onFinishFadeCell, which only
        /// clears the flag and invalidates the grid.
        /// </summary>
        private void onFadeCell(iGCell curCell, string rowKey, string colKey, Color backColor, Color foreColor)
        {
            curCell.BackColor = backColor;
            curCell.ForeColor = foreColor;

            // Row and column keys are joined with no separator, so row "ABC" and column "LAST"
            // give "ABCLAST".
            string cellHighlightKey = rowKey + colKey;
            if (this._currentRowColHighlights.ContainsKey(cellHighlightKey))
            {
                this._currentRowColHighlights[cellHighlightKey] = true;
            }
            else
            {
                this._currentRowColHighlights.Add(cellHighlightKey, true);
            }
        }

        /// <summary>
        /// Receives a batch of finished highlights, clears each known flag and ignores pairs never
        /// marked; one Invalidate repaints the grid for the whole batch.
        /// </summary>
        private void onFinishFadeCell(List<HighlightInfo> highlights)
        {
            foreach (HighlightInfo highlight in highlights)
            {
                string cellHighlightKey = highlight.RowKey + highlight.ColKey;
                if (this._currentRowColHighlights.ContainsKey(cellHighlightKey))
                    this._currentRowColHighlights[cellHighlightKey] = false;
            }

            this._parent.CustomIGrid1.Invalidate();
        }

        /// <summary>
        /// Returns false for a pair that was never highlighted, and the stored flag otherwise.
        /// </summary>
        public bool IsHighlighted(string rowKey, string colKey)
        {
            string cellHighlightKey = rowKey + colKey;
            if (this._currentRowColHighlights.ContainsKey(cellHighlightKey))
            {
                return this._currentRowColHighlights[cellHighlightKey];
            }
            return false;
        }
    }

    /// <summary>
    /// Data record kept in a SignalScope cell's AuxValue beside the numeric weight; the signal path
    /// leaves SignalDate at default(DateTime), and only the action path sets it.
    /// </summary>
    public class SignalScopeRecordInfo
    {
        private string _signalKey;
        /// <summary>
        /// SignalKey
        /// </summary>
        public string SignalKey
        {
            get { return _signalKey; }
            set { _signalKey = value; }
        }

        private string _signalValue;
        /// <summary>
        /// SignalValue
        /// </summary>
        public string SignalValue
        {
            get { return _signalValue; }
            set { _signalValue = value; }
        }

        private Color _signalColor;
        /// <summary>
        /// SignalColor
        /// </summary>
        public Color SignalColor
        {
            get { return _signalColor; }
            set { _signalColor = value; }
        }

        private string _signalText;
        /// <summary>
        /// SignalText
        /// </summary>
        public string SignalText
        {
            get { return _signalText; }
            set { _signalText = value; }
        }

        private DateTime _signalDate;
        /// <summary>
        /// SignalDate
        /// </summary>
        public DateTime SignalDate
        {
            get { return _signalDate; }
            set { _signalDate = value; }
        }

        /// <summary>
        /// Weight used as the cell value: 0 or 1 on the signal path, and the value from
        /// clsActionsColor.GetWeight on the action path.
        /// </summary>
        private int _signalWeight;
        /// <summary>
        /// SignalWeight
        /// </summary>
        public int SignalWeight
        {
            get { return _signalWeight; }
            set { _signalWeight = value; }
        }


    }
}
