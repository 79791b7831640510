/*
 * Keeps a table of company flags and writes it to XML by hand through IXmlSerializable, since
 * XmlSerializer cannot handle a Hashtable. WriteXml emits one item element per entry with key and
 * value children, and ReadXml rebuilds the table from that same layout.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using System.Xml;
using Common;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsApplicationProperties_MarketWatch_LoserCompaniesFlag:IXmlSerializable
    {
        public Hashtable CompanyFlag { get; set; }
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }
        public void ReadXml(XmlReader reader)
        {
            this.CompanyFlag = new Hashtable();
            XmlSerializer sKeySerialiser = new XmlSerializer(typeof(string));
            XmlSerializer sValueSerialiser = new XmlSerializer(typeof(string));
            // A self-closing wrapper has no end tag, so emptiness is recorded before Read() moves
            // past it, leaving an empty table.
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();

            if (wasEmpty)
                return;

            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ReadStartElement("item");

                reader.ReadStartElement("key");
                string sKey = ConversionUtils.ToString(sKeySerialiser.Deserialize(reader));
                reader.ReadEndElement();

                reader.ReadStartElement("value");
                string sValue = ConversionUtils.ToString(sValueSerialiser.Deserialize(reader));
                reader.ReadEndElement();
                // Add throws on a duplicate key, so XML that repeats a key fails to load.
                this.CompanyFlag.Add(sKey, sValue);
                reader.ReadEndElement();
                // Skips whitespace so the loop test sees either the next item or the wrapper's end
                // tag.
                reader.MoveToContent();
            }
            reader.ReadEndElement();
        }
        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer sKeySerialiser = new XmlSerializer(typeof(string));
            XmlSerializer sValueSerialiser = new XmlSerializer(typeof(string));
            // Each key is cast to string here, so a non-string key would throw
            // InvalidCastException.
            foreach (string sKey in this.CompanyFlag.Keys)
            {
                writer.WriteStartElement("item");
                writer.WriteStartElement("key");
                sKeySerialiser.Serialize(writer, sKey);
                writer.WriteEndElement();
                writer.WriteStartElement("value");
                // Values are written as strings, and ReadXml always restores them as strings.
                string sValue = ConversionUtils.ToString(this.CompanyFlag[sKey]);
                sValueSerialiser.Serialize(writer, sValue);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }


        public clsApplicationProperties_MarketWatch_LoserCompaniesFlag()
        {
            this.CompanyFlag = new Hashtable();            
        }


    
    }
}
