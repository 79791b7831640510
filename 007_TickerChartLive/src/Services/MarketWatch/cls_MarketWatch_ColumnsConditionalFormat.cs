/*
 * Keeps a map from column key to conditional format ID for a market watch, with at most one format
 * per column. The map is saved and restored as one string of "key,id" pairs joined by "|".
 * Restoring drops any pair whose format the conditional formatting service does not report as
 * existing. The other methods add, replace, remove and query entries.
 */
using System.Collections.Generic;
using TickerChartLive.Services.ConditionalFormatting;
using System.Text;
using System;


namespace TickerChartLive.Services.MarketWatch
{
    public class cls_MarketWatch_ColumnsConditionalFormat
    {
        private Dictionary<String, String> _columnsFormats; //dictionary of column and ConditionalFormat if has.

        public String ColumnsConditionalFormatting
        {
            get
            {
                // For entries A→f1 and B→f2 this yields "A,f1|B,f2", in the dictionary's
                // enumeration order.
                var sb = new StringBuilder();

                foreach (var pair in this._columnsFormats)
                {
                    if (sb.Length != 0)
                        sb.Append("|");  //append pair separator

                    sb.Append(pair.Key);
                    sb.Append(",");    //delimiter between the pair Key will not have commas.
                    sb.Append(pair.Value);
                }

                return sb.ToString();
            }
            set
            {
                // Cleared first, so assigning null or empty leaves no formats, and every
                // assignment replaces the map rather than merging into it.
                this._columnsFormats.Clear();

                if (string.IsNullOrEmpty(value))
                    return;

                var columnsConditionalFormatting = value.Split('|');
                for( var i = 0; i < columnsConditionalFormatting.Length; i++)
                {
                    var keyValue = columnsConditionalFormatting[i].Split(',');  //the delimiter.
                    // A part with no comma or with more than one comma is skipped, so a key or ID
                    // containing a comma cannot round-trip.
                    if (keyValue.Length == 2)
                    {
                        // Unknown format IDs are dropped, and for a repeated key the first valid
                        // pair wins: "A,f1|A,f2" keeps f1 when both formats exist.
                        if (ConditionalFormattingService.Instance.IsConditionalFormatExist(keyValue[1]) && !this._columnsFormats.ContainsKey(keyValue[0]))
                        {
                            this._columnsFormats.Add(keyValue[0], keyValue[1]);
                        }
                    }
                }
            }
        }

        public cls_MarketWatch_ColumnsConditionalFormat()
        {
            this._columnsFormats = new Dictionary<string, string>();
        }

        public void AddConditionalFormatting(String columnKey, String conditionalFormattingID)
        {
            if (this._columnsFormats.ContainsKey(columnKey))  //replace, only one format per column.
            {
                this._columnsFormats[columnKey] = conditionalFormattingID;
            }
            else
            {
                this._columnsFormats.Add(columnKey, conditionalFormattingID);
            }
        }

        public void DeleteConditionalFormattingForColumn(String columnKey)
        {
            if (this._columnsFormats.ContainsKey(columnKey))
            {
                this._columnsFormats.Remove(columnKey);
            }
        }

        /// <summary>
        /// should call this method only with columns name that can attached to a conditional format
        /// </summary>
        public String GetColumnConditionalFormattingID(String columnKey)
        {
            if (this._columnsFormats.ContainsKey(columnKey))
            {
                return this._columnsFormats[columnKey];
            }
            // Null means the column has no format attached.
            return null;
        }

        public Boolean IsConditionalFormatUsedInMarketWatch(String formatID)
        {
            // A linear scan over the values, because the map is keyed by column and not by format.
            foreach(var pair in this._columnsFormats)
            {
                if(String.Equals(pair.Value, formatID))
                    return true;
            }
            return false;
        }

        public Boolean IsColumnUseAConditionalFormat(String columnKey)
        {
            return this._columnsFormats.ContainsKey(columnKey);
        }
    }
}
