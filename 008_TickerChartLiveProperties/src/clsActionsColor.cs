/*
 * Maps alarm action keys to a display color and a fixed sort weight, and persists the colors
 * through custom XML serialization. The constructor fills two case-insensitive dictionaries with
 * the same 22 keys, taking colors from the current theme and giving weights 0 to 21 in listing
 * order. Lookups and updates match keys regardless of case, and WriteXml and ReadXml round-trip
 * only the color dictionary; weights always come from code.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

using ObtaRia;
using Common;

namespace TickerChartLive_Properties
{
    [Serializable()]
    public class clsActionsColor : IXmlSerializable
    {
        /// <summary>
        /// Both dictionaries use OrdinalIgnoreCase, so keys that differ only in letter case count
        /// as the same entry.
        /// </summary>
        Dictionary<string, Color> mclsActionKeyColors;
        Dictionary<string, int> mclsActionKeyWeights;

        public clsActionsColor()
            : base()
        {
            mclsActionKeyColors = new Dictionary<string, Color>(StringComparer.OrdinalIgnoreCase);
            mclsActionKeyWeights = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

            // Colors are copied from ObtaRia.Main.CurrentTheme once, here; a later theme change
            // does not reach an existing instance unless UpdateActionColor or ReadXml replaces the
            // values.
            AddAvailableColors();
            AddAvailableWeights();
        }

        private void AddAvailableColors()
        {
            mclsActionKeyColors.Add("FCB", ObtaRia.Main.CurrentTheme.MarketAlarms_Actions_FCB_Color);
            mclsActionKeyColors.Add("FCN", ObtaRia.Main.CurrentTheme.MarketAlarms_Actions_FCN_Color);
            mclsActionKeyColors.Add("AG", ObtaRia.Main.CurrentTheme.MarketAlarms_Actions_AG_Color);
            mclsActionKeyColors.Add("Max", ObtaRia.Main.CurrentTheme.MarketAlarms_Actions_Max_Color);
            mclsActionKeyColors.Add("Min", ObtaRia.Main.CurrentTheme.MarketAlarms_Actions_Min_Color);
            mclsActionKeyColors.Add("DMax", ObtaRia.Main.CurrentTheme.MarketAlarms_Actions_DMax_Color);
            mclsActionKeyColors.Add("UMin", ObtaRia.Main.CurrentTheme.MarketAlarms_Actions_UMin_Color);
            mclsActionKeyColors.Add("Lo2Y", ObtaRia.Main.CurrentTheme.MarketAlarms_Actions_Lo2Y_Color);
            mclsActionKeyColors.Add("Lo1Y", ObtaRia.Main.CurrentTheme.MarketAlarms_Actions_Lo1Y_Color);
            mclsActionKeyColors.Add("Lo6M", ObtaRia.Main.CurrentTheme.MarketAlarms_Actions_Lo6M_Color);
            mclsActionKeyColors.Add("Lo3M", ObtaRia.Main.CurrentTheme.MarketAlarms_Actions_Lo3M_Color);
            mclsActionKeyColors.Add("Lo1M", ObtaRia.Main.CurrentTheme.MarketAlarms_Actions_Lo1M_Color);
            mclsActionKeyColors.Add("Lo1W", ObtaRia.Main.CurrentTheme.MarketAlarms_Actions_Lo1W_Color);
            mclsActionKeyColors.Add("hi2Y", ObtaRia.Main.CurrentTheme.MarketAlarms_Actions_hi2Y_Color);
            mclsActionKeyColors.Add("hi1Y", ObtaRia.Main.CurrentTheme.MarketAlarms_Actions_hi1Y_Color);
            mclsActionKeyColors.Add("hi6M", ObtaRia.Main.CurrentTheme.MarketAlarms_Actions_hi6M_Color);
            mclsActionKeyColors.Add("hi3M", ObtaRia.Main.CurrentTheme.MarketAlarms_Actions_hi3M_Color);
            mclsActionKeyColors.Add("hi1M", ObtaRia.Main.CurrentTheme.MarketAlarms_Actions_hi1M_Color);
            mclsActionKeyColors.Add("hi1W", ObtaRia.Main.CurrentTheme.MarketAlarms_Actions_hi1W_Color);
            mclsActionKeyColors.Add("hi", ObtaRia.Main.CurrentTheme.MarketAlarms_Actions_hi_Color);
            mclsActionKeyColors.Add("lo", ObtaRia.Main.CurrentTheme.MarketAlarms_Actions_lo_Color);
            mclsActionKeyColors.Add("ST", ObtaRia.Main.CurrentTheme.MarketAlarms_Actions_ST_Color);
        }

        /// <summary>
        /// Weights follow the same key order as the colors, from FCB at 0 to ST at 21, giving each
        /// action a distinct rank.
        /// </summary>
        private void AddAvailableWeights()
        {
            mclsActionKeyWeights.Add("FCB", 0);
            mclsActionKeyWeights.Add("FCN", 1);
            mclsActionKeyWeights.Add("AG", 2);
            mclsActionKeyWeights.Add("Max", 3);
            mclsActionKeyWeights.Add("Min", 4);
            mclsActionKeyWeights.Add("DMax", 5);
            mclsActionKeyWeights.Add("UMin", 6);
            mclsActionKeyWeights.Add("Lo2Y", 7);
            mclsActionKeyWeights.Add("Lo1Y", 8);
            mclsActionKeyWeights.Add("Lo6M", 9);
            mclsActionKeyWeights.Add("Lo3M", 10);
            mclsActionKeyWeights.Add("Lo1M", 11);
            mclsActionKeyWeights.Add("Lo1W", 12);
            mclsActionKeyWeights.Add("hi2Y", 13);
            mclsActionKeyWeights.Add("hi1Y", 14);
            mclsActionKeyWeights.Add("hi6M", 15);
            mclsActionKeyWeights.Add("hi3M", 16);
            mclsActionKeyWeights.Add("hi1M", 17);
            mclsActionKeyWeights.Add("hi1W", 18);
            mclsActionKeyWeights.Add("hi", 19);
            mclsActionKeyWeights.Add("lo", 20);
            mclsActionKeyWeights.Add("ST", 21);
        }

        public Color GetColor(string actionKey)
        {
            // Matching ignores case through the dictionary comparer, so "fcb" and "FCB" find the
            // same entry; a null key throws at ToUpper, and an unknown key yields Color.Empty.
            actionKey = actionKey.ToUpper();
            if (mclsActionKeyColors.ContainsKey(actionKey))
            {
                return mclsActionKeyColors[actionKey];
            }
            else
            {
                return Color.Empty;
            }
        }

        public int GetWeight(string actionKey)
        {
            // Unknown keys give -1, below every real weight. Example: "lo1y" becomes "LO1Y",
            // matches the Lo1Y entry and returns 8.
            actionKey = actionKey.ToUpper();
            if (mclsActionKeyWeights.ContainsKey(actionKey))
            {
                return mclsActionKeyWeights[actionKey];
            }
            else
            {
                return -1;
            }
        }

        public void UpdateActionColor(string actionKey, Color actionColor)
        {
            actionKey = actionKey.ToUpper();

            // Only keys already present are updated; an unknown key is silently ignored, so this
            // method never grows the set.
            if (mclsActionKeyColors.ContainsKey(actionKey))
            {
                mclsActionKeyColors[actionKey] = actionColor;
            }
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // The first Read advances off the node the reader is positioned on when the call
            // starts, before the ActionKeyColors element is opened.
            reader.Read();
            reader.ReadStartElement("ActionKeyColors");

            // Each pass reads one ActionKeyColor with its ActionKey and ActionValue children in
            // that order; MoveToContent skips whitespace so the loop test sees the next element or
            // the list's end tag.
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ReadStartElement("ActionKeyColor");
                string strKey = reader.ReadElementString("ActionKey");
                string strValue = reader.ReadElementString("ActionValue");
                reader.ReadEndElement(); // End of ActionKeyColor
                reader.MoveToContent();

                // A key from XML overwrites a built-in entry whatever its case; a key not in the
                // table is added as a new color but gets no weight, so GetWeight returns -1 for
                // it.
                if (mclsActionKeyColors.ContainsKey(strKey))
                {
                    // Color.FromArgb on the packed integer restores alpha as well as red, green
                    // and blue.
                    mclsActionKeyColors[strKey] = Color.FromArgb(ConversionUtils.ToInt(strValue));
                }
                else
                {
                    mclsActionKeyColors.Add(strKey, Color.FromArgb(ConversionUtils.ToInt(strValue)));
                }
            }

            reader.ReadEndElement(); // End of ActionKeyColors

            reader.Read();
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("ActionKeyColors");

            // Entries are written in dictionary enumeration order, which ReadXml does not depend
            // on because it matches by key.
            foreach (string key in mclsActionKeyColors.Keys)
            {
                Color value = mclsActionKeyColors[key];

                writer.WriteStartElement("ActionKeyColor");
                writer.WriteElementString("ActionKey", key);
                // ToArgb packs all four channels into one 32-bit integer, the form ReadXml
                // converts back.
                writer.WriteElementString("ActionValue", ConversionUtils.ToString(value.ToArgb()));
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }
    }
}
