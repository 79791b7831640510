/*
 * Saves and restores a CustomGrid's column layout as XML text. The Layout getter writes one Column
 * element per grid column with its key, width, sort index and sort order. The setter parses such
 * text into GridColumnInfo entries, then applies the widths to matching grid columns and rebuilds
 * the grid's sort from the saved sort indexes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Common;
using EvteRio.Windows.iGridLib;
using FenvoVo.CustomControls.CustomGridControl;

namespace TickerChartLive.Services.Grid
{
    public class GridLayoutInfo
    {
        private CustomGrid cGrid;
        /// <summary>
        /// Rebuilt from scratch on each Layout assignment and keyed by column key.
        /// </summary>
        private Dictionary<string, GridColumnInfo> tmpCols;

        public GridLayoutInfo(CustomGrid customGrid)
        {
            cGrid = customGrid;
        }

        public string Layout
        {
            get
            {
                var strWriter = new System.Text.StringBuilder();
                using (var xmlWriter = XmlWriter.Create(strWriter))
                {
                    xmlWriter.WriteStartDocument();
                    xmlWriter.WriteStartElement("Columns");
                    for (int i = 0; i < cGrid.Cols.Count; i++)
                    {
                        xmlWriter.WriteStartElement("Column");
                        xmlWriter.WriteElementString("Key", cGrid.Cols[i].Key);
                        xmlWriter.WriteElementString("Width", ConversionUtils.ToString(cGrid.Cols[i].Width));
                        xmlWriter.WriteElementString("SortIndex", ConversionUtils.ToString(cGrid.Cols[i].SortIndex));
                        // A column's SortIndex is used as its position in SortObject; -1 means
                        // unsorted and is written as None.
                        xmlWriter.WriteElementString("SortOrder", cGrid.Cols[i].SortIndex != -1 ? cGrid.SortObject[cGrid.Cols[i].SortIndex].SortOrder.ToString() : iGSortOrder.None.ToString());
                        xmlWriter.WriteEndElement();
                    }
                    xmlWriter.WriteEndElement();
                }

                // Drops the XML declaration that WriteStartDocument puts before the root, so the
                // result starts at the Columns element.
                return strWriter.ToString().Substring(strWriter.ToString().IndexOf("<Columns"));
            }
            set
            {
                GridColumnInfo colInfo = null;
                tmpCols = new Dictionary<string, GridColumnInfo>();
                if (!string.IsNullOrEmpty(value))
                {
                    using (var reader = new XmlTextReader(new StringReader(value)))
                    {
                        while (reader.Read())
                        {
                            if (reader.IsStartElement())
                                switch (reader.Name)
                                {
                                    // Each Key starts a new entry, and the Width, SortOrder and
                                    // SortIndex that follow are written into it, so Key must come
                                    // first in each Column, as the getter writes it.
                                    case "Key":
                                        string key = reader.ReadString();
                                        colInfo = new GridColumnInfo();
                                        colInfo.Key = key;
                                        // A key repeated in the text makes Dictionary.Add throw.
                                        tmpCols.Add(key, colInfo);
                                        break;
                                    case "Width":
                                        string wid = reader.ReadString();
                                        colInfo.Width = ConversionUtils.ToInt(wid);
                                        break;
                                    case "SortOrder":
                                        string srt = reader.ReadString();
                                        colInfo.SortOrder = GetSortOrderFromString(srt);
                                        break;
                                    case "SortIndex":
                                        string sidx = reader.ReadString();
                                        colInfo.SortIndex = ConversionUtils.ToInt(sidx);
                                        break;
                                }
                        }
                    }
                }

                SortedDictionary<int, GridColumnInfo> sortableCols = new SortedDictionary<int, GridColumnInfo>();

                foreach (string key in tmpCols.Keys)
                    if (cGrid.Cols.KeyExists(key))
                    {
                        cGrid.Cols[key].Width = tmpCols[key].Width;
                        // Two columns saved with the same sort index make SortedDictionary.Add
                        // throw.
                        if (tmpCols[key].SortIndex != -1) sortableCols.Add(tmpCols[key].SortIndex, tmpCols[key]);
                    }
                // Runs even for null or empty text, so assigning an empty layout removes all
                // sorting while leaving widths as they are.
                cGrid.SortObject.Clear();
                // Adds the columns in ascending order of their saved sort index; gaps in the
                // indexes are allowed.
                foreach (GridColumnInfo sortCol in sortableCols.Values)
                {
                    // Every restored sort uses string comparison, whatever the column holds.
                    cGrid.SortObject.Add(sortCol.Key, sortCol.SortOrder, iGSortType.String);
                }
            }
        }

        /// <summary>
        /// Any unrecognised text, including null, falls back to None.
        /// </summary>
        private static iGSortOrder GetSortOrderFromString(string sortOrder)
        {
            switch (sortOrder)
            {
                case "None":
                    return iGSortOrder.None;
                case "Ascending":
                    return iGSortOrder.Ascending;
                case "Descending":
                    return iGSortOrder.Descending;
                default:
                    return iGSortOrder.None;
            }
        }
    }
}
