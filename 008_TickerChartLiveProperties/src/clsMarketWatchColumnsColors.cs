/*
 * Stores four colors for each market-watch column key, two for even rows and two for odd rows, and
 * turns the whole set into one string and back through the Defaults property. Setting Defaults
 * parses the text in LoadDefaults and passes each entry to the int overload of UpdateDefaults.
 * Reading Defaults builds the text in GetDefaults. Entries are created on first update and changed
 * in place afterwards.
 */
#region IMPORTS

using System;
using System.Text;
using System.Drawing;
using System.Collections.Generic;
using Common;



#endregion

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsMarketWatchColumnsColors
    {

        /// <summary>
        /// Keyed by column key with the default string comparer, so keys are case-sensitive and
        /// each key holds exactly one color object.
        /// </summary>
        private Dictionary<string, clsMarketWatchColumnColor> m_ColumnsDefaults;

        /// <summary>
        /// Typed as object so any value can be assigned; the setter converts it to text first, and
        /// each read rebuilds the string from the current entries.
        /// </summary>
        public object Defaults { get { return this.GetDefaults(); } set { this.LoadDefaults(ConversionUtils.ToString(value)); } }

        public clsMarketWatchColumnsColors()
        {
            this.m_ColumnsDefaults = new Dictionary<string, clsMarketWatchColumnColor>();
        }

        /// <summary>
        /// Entries are separated by "&lt;$&gt;" and each entry is
        /// "key|evenBack~evenFore~oddBack~oddFore", as GetDefaults writes it. Blank input leaves
        /// the current entries untouched. Only non-blank input clears them first.
        /// </summary>
        private void LoadDefaults(string strData)
        {
            if (strData.Trim() != "")
            {
                this.m_ColumnsDefaults.Clear();
            }
            // For "A|1~2~3~4<$>" the split gives "A|1~2~3~4", which has five parts and loads, and
            // a trailing "", which has one part and is skipped.
            foreach (string entry in strData.Split(new string[] { "<$>" }, StringSplitOptions.None))
            {
                string[] strArray = entry.Split(new char[] { '|', '~' });
                // Needs exactly five parts, so a column key containing '|' or '~' would never load back.
                if (strArray.Length == 5)
                {
                    this.UpdateDefaults(strArray[0].Trim(), ConversionUtils.ToInt(strArray[1].Trim()), ConversionUtils.ToInt(strArray[2].Trim()), ConversionUtils.ToInt(strArray[3].Trim()), ConversionUtils.ToInt(strArray[4].Trim()));
                }
            }
        }
        private string GetDefaults()
        {
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<string, clsMarketWatchColumnColor> pair in this.m_ColumnsDefaults)
            {
                builder.Append(pair.Key);
                builder.Append("|");
                // Appending an object writes its ToString text, so the saved format depends on
                // that method of clsMarketWatchColumnColor.
                builder.Append(pair.Value);
                // Every entry, including the last, is followed by the separator, so the output
                // always ends in one; LoadDefaults skips the empty piece this leaves.
                builder.Append("<$>");
            }
            return builder.ToString();
        }


        /// <summary>
        /// Removing an unknown key does nothing.
        /// </summary>
        public void DeleteDefaults(string colKey)
        {
            if (this.m_ColumnsDefaults.ContainsKey(colKey))
            {
                this.m_ColumnsDefaults.Remove(colKey);
            }
        }
        public void UpdateDefaults(string colKey, Color evenBackColor, Color evenForeColor, Color oddBackColor, Color oddForeColor)
        {
            clsMarketWatchColumnColor colDefaults = null;
            // An existing entry is updated in place, so any object already returned by
            // ColumnDefaults sees the new colors.
            if (this.m_ColumnsDefaults.ContainsKey(colKey))
            {
                colDefaults = this.m_ColumnsDefaults[colKey];
            }
            else
            {
                colDefaults = new clsMarketWatchColumnColor();
                this.m_ColumnsDefaults.Add(colKey, colDefaults);
            }
            colDefaults.UpdateSettings(evenBackColor, evenForeColor, oddBackColor, oddForeColor);
        }
        public void UpdateDefaults(string colKey, int evenBackColor, int evenForeColor, int oddBackColor, int oddForeColor)
        {
            clsMarketWatchColumnColor colDefaults = null;
            if (this.m_ColumnsDefaults.ContainsKey(colKey))
            {
                colDefaults = this.m_ColumnsDefaults[colKey];
            }
            else
            {
                colDefaults = new clsMarketWatchColumnColor();
                this.m_ColumnsDefaults.Add(colKey, colDefaults);
            }
            colDefaults.UpdateSettings(evenBackColor, evenForeColor, oddBackColor, oddForeColor);
        }

        public bool HasDefaults(string colKey)
        {
            return this.m_ColumnsDefaults.ContainsKey(colKey);
        }
        /// <summary>
        /// Returns null for an unknown key, so callers check HasDefaults first or test the result.
        /// </summary>
        public clsMarketWatchColumnColor ColumnDefaults(string colKey)
        {
            if (this.m_ColumnsDefaults.ContainsKey(colKey))
            {
                return this.m_ColumnsDefaults[colKey];
            }
            else
            {
                return null;
            }
        }
    }
}
