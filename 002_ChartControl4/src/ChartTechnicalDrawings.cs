/*
 * Keeps one record of chart drawings per symbol. Each record holds the drawings as an XML string
 * made from an ObjectManager, plus the company name and the eye and lock flags. Callers store
 * drawings with UpdateTechnicalDrawings or SetObjectManager and get them back as a freshly filled
 * ObjectManager from GetObjectManager. ReadFromStringXml rebuilds the whole collection from a
 * name-encoded XML string: it empties the collection first, then adds one record per ObjectManager
 * element it finds. All methods share the Drawings dictionary, keyed by symbol, so each symbol has
 * at most one record.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Common;
using TickerChartLib;
using RalreVel.TickerDrawing;
using TickerChartLive_Properties;

namespace ChartControl4
{
    public class ChartTechnicalDrawings
    {
        private SerializableDictionary<string, clsChartTechnicalDrawing> _drawings;

        public ChartTechnicalDrawings()
        {
            Drawings = new SerializableDictionary<string, clsChartTechnicalDrawing>();
        }

        /// <summary>
        /// Reuses the record already stored for the symbol or adds a new one, then overwrites every
        /// field, so a second call for the same symbol replaces the earlier drawings rather than
        /// appending to them.
        /// </summary>
        public void UpdateTechnicalDrawings(string symbol, string companyName, ObjectManager om, bool eyeChecked, bool lockChecked)
        {
            clsChartTechnicalDrawing clsChartTechnicalDrawing = null;
            if (Drawings.ContainsKey(symbol))
            {
                clsChartTechnicalDrawing = Drawings[symbol];
            }
            else
            {
                clsChartTechnicalDrawing = new clsChartTechnicalDrawing();
                Drawings.Add(symbol, clsChartTechnicalDrawing);
            }
            clsChartTechnicalDrawing.Symbol = symbol;
            clsChartTechnicalDrawing.Name = companyName;
            clsChartTechnicalDrawing.EyeChecked = eyeChecked;
            clsChartTechnicalDrawing.LockChecked = lockChecked;
            clsChartTechnicalDrawing.Drawings = ObjectManagerToXml(om);
        }

        /// <summary>
        /// Removing a symbol that has no record does nothing.
        /// </summary>
        public void DeleteTechnicalDrawingsBySymbol(string symbol)
        {
            if (Drawings.ContainsKey(symbol))
            {
                Drawings.Remove(symbol);
            }
        }

        public void DeleteAllTechnicalDrawings()
        {
            Drawings.Clear();
        }

        public int GetTechnicalDrawingsCount()
        {
            return Drawings.Keys.Count;
        }

        public List<string> GetAllSymbols()
        {
            return new List<string>(Drawings.Keys);
        }


        /// <summary>
        /// Returns the stored record itself, or null when the symbol has no record.
        /// </summary>
        public clsChartTechnicalDrawing GetAllDrawings(string symbol)
        {
            if (Drawings.ContainsKey(symbol))
            {
                return Drawings[symbol];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Only updates an existing record; for an unknown symbol nothing is stored, unlike
        /// UpdateTechnicalDrawings, which creates the record.
        /// </summary>
        public void SetObjectManager(string symbol, ObjectManager manager)
        {
            if (Drawings.ContainsKey(symbol))
            {
                Drawings[symbol].Drawings = ObjectManagerToXml(manager);
            }
        }

        public ObjectManager GetObjectManager(string symbol)
        {
            // A new manager is built on each call, so the caller gets an empty ObjectManager,
            // never null, when the symbol has no record.
            ObjectManager om = new ObjectManager();
            if (Drawings.ContainsKey(symbol))
            {
                return XmlToObjectManager(om, Drawings[symbol].Drawings);
               
            }
            else
            {
                return om;
            }

        }

        public List<clsChartTechnicalDrawing> GetAllDrawings()
        {
            return new List<clsChartTechnicalDrawing>(Drawings.Values);
        }

        //Converts a ObjectManager object to an XML formatted string
        public static string ObjectManagerToXml(ObjectManager om)
        {
            String sOmRead = string.Empty;
            using (StringWriter writer = new StringWriter())
            {
                om.WriteXml(writer);
                sOmRead = ConversionUtils.ToString(writer);
            }
            return sOmRead;
        }

        //Converts an XML formatted string to an ObjectManager object
        public static ObjectManager XmlToObjectManager(ObjectManager om, string xml)
        {
            // Clearing first makes the manager hold only the objects read from this XML; the same
            // instance that was passed in is returned.
            om.Clear();
            om.ReadXml(new StringReader(xml), false);
            return om;
        }

        //Returns the serializable dictionary
        public SerializableDictionary<string, clsChartTechnicalDrawing> Drawings
        {
            get { return _drawings; }
            set { _drawings = value; }
        }

        //Converts an XML formatted string to a ChartTechnicalDrawings object
        public void ReadFromStringXml(string xml)
        {
            // The collection is emptied before the null or empty check, so a null or empty string
            // leaves no drawings at all.
            DeleteAllTechnicalDrawings();

            if (string.IsNullOrEmpty(xml))
                return;

            // Decoude xml
            xml = XmlConvert.DecodeName(xml);

            using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
            {
                ReadFromXml(reader);
            }
        }

        //Reads an a ChartTechnicalDrawings object from an xml reader
        private void ReadFromXml(XmlReader reader)
        {
            // Holds the record started by the latest ObjectManager element, which the following
            // xml element completes, so each ObjectManager element must come before its xml
            // element.
            clsChartTechnicalDrawing clsChartTechnicalDrawing = null;
            while (reader.Read())
            {
                string sElementName = reader.Name;
                // Text nodes report their name as "#text" and carry nothing this loop uses.
                if (sElementName.Trim() == "#text")
                    continue;

                if (sElementName.Trim() != null)
                {
                    if (sElementName.Trim().Equals("ObjectManager") && reader.NodeType == XmlNodeType.Element)
                    {
                        clsChartTechnicalDrawing = new clsChartTechnicalDrawing();
                        clsChartTechnicalDrawing.Symbol = reader.GetAttribute("Symbol");
                        clsChartTechnicalDrawing.Name = reader.GetAttribute("Name");
                        string eyeChecked = reader.GetAttribute("EyeChecked");
                        // A missing or empty attribute gives false; any other text goes through
                        // ConversionUtils.ToBoolean.
                        clsChartTechnicalDrawing.EyeChecked = (!String.IsNullOrEmpty(eyeChecked) && ConversionUtils.ToBoolean(eyeChecked));
                        string lockChecked = reader.GetAttribute("LockChecked");
                        clsChartTechnicalDrawing.LockChecked = (!String.IsNullOrEmpty(lockChecked) && ConversionUtils.ToBoolean(lockChecked));
                    }
                    else if (sElementName.Trim().Equals("xml") && reader.NodeType == XmlNodeType.Element)
                    {
                        // ReadElementString returns the element's text content, and the record is
                        // stored only here, so an ObjectManager element with no xml element after
                        // it is never added.
                        clsChartTechnicalDrawing.Drawings = XmlConvert.DecodeName(reader.ReadElementString());
                        // When a symbol appears twice, the record read last is the one kept.
                        if (!Drawings.ContainsKey(clsChartTechnicalDrawing.Symbol))
                        {
                            Drawings.Add(clsChartTechnicalDrawing.Symbol, clsChartTechnicalDrawing);
                        }
                        else
                        {
                            Drawings[clsChartTechnicalDrawing.Symbol] = clsChartTechnicalDrawing;
                        }
                    }
                }
            }
        }
    }
}
