using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Drawing;
using System.IO;

using Common;
using Common.ServerLogger;

namespace ChartControl4.TechnicalDrawings
{
    /// <summary>
    /// List serialised as a sequence of value elements, each carrying its element type in a type
    /// attribute.
    /// </summary>
    public class XmlArray : List<object>
    {
        /// <summary>
        /// Hides List.Count with an object-typed property, so accessing Count through this type
        /// yields a boxed int.
        /// </summary>
        public object Count
        {
            get { return base.Count; }
        }

        public void ToXml(XmlWriter writer)
        {
            try
            {
                foreach (object obj in this)
                {
                    if (obj == null) continue;
                    object realValue = obj;
                    if (obj is Color)
                        realValue = ((Color)obj).ToArgb();
                    string type = obj.GetType().FullName;
                    // Nested containers get sys markers so the reader recurses instead of
                    // converting text.
                    if (obj is XmlDictionary)
                        type = "sys:dictionary";
                    else if (obj is XmlArray)
                        type = "sys:array";

                    writer.WriteStartElement("value");
                    writer.WriteAttributeString("type", type);

                    if (obj is XmlDictionary)
                    {
                        ((XmlDictionary)obj).ToXml(ref writer);
                    }
                    else if (obj is XmlArray)
                    {
                        ((XmlArray)obj).ToXml(writer);
                    }
                    else
                        writer.WriteString(Common.ConversionUtils.ToString(realValue));

                    writer.WriteEndElement();
                }
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }
    }

    /// <summary>
    /// String-keyed settings map written as one element per key, named after the key, with a type
    /// attribute.
    /// </summary>
    public class XmlDictionary : Dictionary<string, object>
    {
        public object Count
        {
            get { return Keys.Count; }
        }

        /// <summary>
        /// Null values write nothing, so they are absent after reading back.
        /// </summary>
        private void GenerateValueXml(XmlWriter writer, string key, object obj)
        {
            try
            {
                if (obj == null) return;

                if (obj is XmlDictionary)
                {
                    writer.WriteStartElement(key);
                    writer.WriteAttributeString("type", "sys:dictionary");
                    ((XmlDictionary)obj).ToXml(ref writer);
                    writer.WriteEndElement();
                }
                else if (obj is XmlArray)
                {
                    writer.WriteStartElement(key);
                    writer.WriteAttributeString("type", "sys:array");
                    ((XmlArray)obj).ToXml(writer);
                    writer.WriteEndElement();
                }
                else
                {
                    object realValue = obj;
                    if (obj is Color)
                        realValue = ((Color)obj).ToArgb();
                    else if (obj.GetType().IsEnum)
                        realValue = obj;

                    writer.WriteStartElement(key);
                    writer.WriteAttributeString("type", obj.GetType().FullName);
                    writer.WriteString(Common.ConversionUtils.ToString(realValue));
                    writer.WriteEndElement();
                }
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        public void ToXml(ref XmlWriter writer)
        {
            try
            {
                foreach (string key in this.Keys)
                {
                    GenerateValueXml(writer, key, this[key]);
                }
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        /// <summary>
        /// Rebuilds a value from its text and type name. A full name is also looked up in every
        /// loaded assembly, as a pen's DashStyle is in System.Drawing. Bare names are also tried
        /// under the System.Drawing, Imaging and TechnicalDrawings namespaces. Returns null when
        /// the type cannot be resolved or the text does not convert.
        /// </summary>
        public static object CreateValue(string value, string type)
        {
            if (type == typeof(Color).FullName)
                return Color.FromArgb(ConversionUtils.ToInt(value));
            try
            {
                Type tmptype = null;

                tmptype = Type.GetType(type);
                if (tmptype == null)
                    tmptype = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(type)).FirstOrDefault(t => t != null);
                if (tmptype == null)
                    tmptype = Type.GetType(string.Format("System.Drawing.{0}", type));
                if (tmptype == null)
                    tmptype = Type.GetType(string.Format("System.Drawing.Imaging.{0}", type));
                if (tmptype == null)
                    tmptype = Type.GetType(string.Format("ChartControl4.TechnicalDrawings.{0}", type));

                // Enums parse by name; other types go through Convert.ChangeType and the current
                // culture.
                if (tmptype.IsEnum)
                    return Enum.Parse(tmptype, value);
                else
                    return Convert.ChangeType(value, tmptype);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads values until the first end element without a type attribute, which closes this
        /// array.
        /// </summary>
        public static XmlArray FromXmlArray(ref XmlReader reader)
        {
            XmlArray dict = new XmlArray();
            while (reader.Read())
            {
                string name = reader.Name;
                // Empty elements are skipped, so self-closing values are never added.
                if (name.Trim() == "l" || name.Trim() == null || reader.IsEmptyElement)
                    continue;

                // for each variable
                string attrtype = reader.GetAttribute("type");
                if (attrtype == null)
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                        break;
                    else
                        continue;
                }
                if (attrtype.Equals("sys:dictionary", StringComparison.OrdinalIgnoreCase))
                {
                    dict.Add(FromXml(ref reader));                    
                }
                else if (attrtype.Equals("sys:array", StringComparison.OrdinalIgnoreCase))
                {
                    dict.Add(FromXmlArray(ref reader));
                }
                else
                {
                    // ReadString consumes the element text, leaving the reader positioned for the
                    // next sibling.
                    dict.Add(CreateValue(reader.ReadString(), attrtype));
                }

            }
            return dict;
        }

        /// <summary>
        /// Reads keyed entries until the closing end element; a duplicate key throws inside the try
        /// and is logged, and later entries are still read.
        /// </summary>
        public static XmlDictionary FromXml(ref XmlReader reader)
        {
            XmlDictionary dict = new XmlDictionary();
            while (reader.Read())
            {
                string name = reader.Name;
                if (name.Trim() != "t" && name.Trim() != null && !reader.IsEmptyElement)
                {
                    // every variable inside root node
                    string attrtype = reader.GetAttribute("type");
                    if (attrtype == null)
                    {
                        if (reader.NodeType == XmlNodeType.EndElement)
                            break;
                        else
                            continue;
                    }
                    try
                    {
                        if (attrtype.Equals("sys:dictionary", StringComparison.OrdinalIgnoreCase))
                        {
                            dict.Add(name, FromXml(ref reader));
                        }
                        else if (attrtype.Equals("sys:array", StringComparison.OrdinalIgnoreCase))
                        {
                            dict.Add(name, FromXmlArray(ref reader));
                        }
                        else
                        {
                            dict.Add(name, CreateValue(reader.ReadString(), attrtype));
                        }
                    }
                    catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
                }
            }

            return dict;
        }

        /// <summary>
        /// Entry point for a whole XML document; blank input returns null rather than an empty
        /// dictionary.
        /// </summary>
        public static XmlDictionary FromXml(string xml)
        {
            if (xml.Trim() == string.Empty)
                return null;

            XmlDictionary dict = new XmlDictionary();
            using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
            {
                // read one more level down
                while (reader.Read())
                {
                    string name = reader.Name;
                    if (name.Trim() != "l" && name.Trim() != null && !reader.IsEmptyElement)
                    {
                        // every variable inside root node
                        string attrtype = reader.GetAttribute("type");
                        // Elements without a type, such as the root, are stepped into rather than
                        // stored.
                        if (attrtype == null)
                            continue;
                        // sys:skip entries are ignored.
                        if (attrtype.Equals("sys:skip", StringComparison.OrdinalIgnoreCase))
                            continue;
                        if (attrtype.Equals("sys:dictionary", StringComparison.OrdinalIgnoreCase))
                        {
                            // A local copy is needed because a using variable cannot be passed by
                            // ref.
                            XmlReader r = reader;
                            dict.Add(name, FromXml(ref r));
                        }
                        else if (attrtype.Equals("sys:array", StringComparison.OrdinalIgnoreCase))
                        {
                            XmlReader r = reader;
                            dict.Add(name, FromXmlArray(ref r));
                        }
                        else
                            dict.Add(name, CreateValue(reader.ReadString(), attrtype));
                    }
                }
            }
            return dict;
        }
    }
}
