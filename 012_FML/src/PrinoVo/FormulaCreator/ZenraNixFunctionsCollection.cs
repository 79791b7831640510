/*
 * Keeps a catalogue of ZenraNixFunction objects in two stores that Add and Remove update together:
 * an ordered list used for index, name and static/instance queries, and a dictionary grouping the
 * same objects by category. Functions with a null or empty Category are grouped under
 * "__NO_CAT__". Name lookups scan the list in order and ignore case. ExportToXml writes each
 * function as a Function element under a Functions root, and ImportFromXml reads that shape back,
 * replacing the whole catalogue and then re-adding each function through Add.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using System.Xml;
using System.IO;

namespace TickerChartInd.FormulaCreator
{
    public class ZenraNixFunctionsCollection
    {
        /// <summary>
        /// Master list in insertion order; the integer indexer, All and the export all follow this
        /// order.
        /// </summary>
        private List<ZenraNixFunction> _innerList = new List<ZenraNixFunction>();
        /// <summary>
        /// Category keys use the default dictionary comparer, so unlike name lookups they are
        /// case-sensitive: "Math" and "math" are separate groups.
        /// </summary>
        private Dictionary<string, List<ZenraNixFunction>> _categories = new Dictionary<string, List<ZenraNixFunction>>();

        /// <summary>
        /// No duplicate check is made, so adding the same object twice lists it twice in both
        /// stores.
        /// </summary>
        public void Add(ZenraNixFunction func)
        {
            _innerList.Add(func);

            string cat = func.Category;

            // Example: a function with Category "" is stored under "__NO_CAT__", so
            // GetByCategory("__NO_CAT__") returns it and GetCategorys includes that key.
            if (string.IsNullOrEmpty(cat))
                cat = "__NO_CAT__";

            if (_categories.ContainsKey(cat))
            {
                _categories[cat].Add(func);
            }
            else
            {
                _categories.Add(cat, new List<ZenraNixFunction>(new ZenraNixFunction[] { func }));
            }
        }

        /// <summary>
        /// The category group is found from the function's Category at the time of the call.
        /// </summary>
        public void Remove(ZenraNixFunction func)
        {
            _innerList.Remove(func);

            string cat = func.Category;

            if (string.IsNullOrEmpty(cat))
                cat = "__NO_CAT__";

            if (_categories.ContainsKey(cat))
            {
                _categories[cat].Remove(func);
            }
        }

        public bool Containes(ZenraNixFunction func)
        {
            return _innerList.Contains(func);
        }

        /// <summary>
        /// Relies on the name indexer, so the match ignores case.
        /// </summary>
        public bool Containes(string name)
        {
            return (this[name] != null);
        }

        /// <summary>
        /// Returns the first function in insertion order whose name matches, ignoring case, or null
        /// when none does. For all functions sharing a name, use GetFunctionByName.
        /// </summary>
        public ZenraNixFunction this[string name]
        {
            get
            {
                foreach (ZenraNixFunction mf in _innerList)
                {
                    if (string.Equals(mf.Name, name, StringComparison.OrdinalIgnoreCase))
                        return mf;
                }

                return null;
            }
        }

        public ZenraNixFunction this[int i]
        {
            // Follows List<T> indexing, so an index outside 0..count-1 throws
            // ArgumentOutOfRangeException.
            get { return _innerList[i]; }
        }

        /// <summary>
        /// Returns a new array, so changing it does not affect the stored group. An unknown
        /// category gives an empty array rather than null.
        /// </summary>
        public ZenraNixFunction[] GetByCategory(string cat)
        {
            if (_categories.ContainsKey(cat))
                return _categories[cat].ToArray();
            else
                return new ZenraNixFunction[0];
        }

        /// <summary>
        /// Collects every case-insensitive match, so functions that share a name all come back in
        /// insertion order. With no match the result is an empty array.
        /// </summary>
        public ZenraNixFunction[] GetFunctionByName(string name)
        {
            List<ZenraNixFunction> result = new List<ZenraNixFunction>();

            foreach (ZenraNixFunction mf in _innerList)
            {
                if (string.Equals(mf.Name, name, StringComparison.OrdinalIgnoreCase))
                    result.Add(mf);
            }

            return result.ToArray();
        }

        public string[] GetStaticFunctions()
        {
            List<string> result = new List<string>();

            foreach (ZenraNixFunction mf in _innerList)
            {
                if (mf.IsStatic)
                    result.Add(mf.Name);
            }

            return result.ToArray();
        }

        public string[] GetInstanceFunctions()
        {
            List<string> result = new List<string>();

            foreach (ZenraNixFunction mf in _innerList)
            {
                if (mf.IsStatic == false)
                    result.Add(mf.Name);
            }

            return result.ToArray();
        }

        public string[] GetCategorys()
        {
            // The dictionary has one value per key, so sizing the array by Values.Count fits every
            // key.
            string[] strs = new string[_categories.Values.Count];
            _categories.Keys.CopyTo(strs, 0);
            return strs;
        }

        

        public ZenraNixFunction[] All
        {
            get { return _innerList.ToArray(); }
        }

        #region Import and export to XMl

        public string ExportToXml()
        {
            string xml = string.Empty;

            using (StringWriter sw = new StringWriter())
            {
                XmlWriterSettings wsettings = new XmlWriterSettings();
                wsettings.Indent = true;
                wsettings.ConformanceLevel = ConformanceLevel.Auto;

                // With ConformanceLevel.Auto the writer accepts either a full document or a
                // fragment. This one writes a full document with a declaration.
                using (XmlWriter writer = XmlWriter.Create(sw, wsettings))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("Functions");

                    foreach (ZenraNixFunction func in _innerList)
                    {
                        writer.WriteStartElement("Function");

                        writer.WriteElementString("Name", func.Name);

                        writer.WriteElementString("Description", func.Desctiption);

                        writer.WriteElementString("Category", func.Category);

                        writer.WriteElementString("ReturnType", func.ReturnType);

                        // The Parameters element is written only when ParamsDataType is set. Its
                        // parts are joined with ';', the same separator ImportFromXml splits on.
                        if (func.ParamsDataType != null)
                            writer.WriteElementString("Parameters", string.Join(";", func.ParamsDataType));

                        // Flags are written with ConversionUtils.ToString and read back on import
                        // with ConversionUtils.ToBoolean.
                        writer.WriteElementString("IsProperty", ConversionUtils.ToString(func.IsProperty));

                        writer.WriteElementString("IsStatic", ConversionUtils.ToString(func.IsStatic));

                        writer.WriteEndElement();
                    }

                    writer.WriteEndElement(); //Functions
                    writer.WriteEndDocument();
                    writer.Flush();
                }

                // The text is read only after the inner using has disposed the XmlWriter, so
                // everything it wrote is in the StringWriter.
                xml = sw.GetStringBuilder().ToString();
            }


            return xml;
        }

        public void ImportFromXml(string xml)
        {
            // Both stores are cleared; the category map is rebuilt once every imported function
            // has all its fields, so GetByCategory and GetCategorys reflect the imported functions.
            _innerList.Clear();
            _categories.Clear();

            using (StringReader sr = new StringReader(xml))
            {
                ZenraNixFunction func = null;
                using (XmlReader reader = XmlReader.Create(sr))
                {
                    // Moves past the declaration to the root element. The loop's first Read then
                    // advances into the root's children.
                    reader.MoveToContent();

                    while (reader.Read())
                    {
                        string nodeName = reader.Name;

                        if ((nodeName.Trim() != "xml") && (nodeName.Trim() != null))
                        {
                            if ((reader.NodeType == XmlNodeType.Element))
                            {
                                switch (nodeName)
                                {
                                    case "Function":

                                        // Each Function element starts a new object, and the
                                        // elements after it fill in its fields until the next
                                        // Function. A field element that comes before any Function
                                        // element finds func null.
                                        func = new ZenraNixFunction();
                                        _innerList.Add(func);

                                        break;

                                    case "Name":
                                        // ReadString returns the element's text content and leaves
                                        // the reader on the end tag, so the next Read moves on to
                                        // the following node.
                                        func.Name = reader.ReadString();

                                        break;
                                    case "Description":
                                        func.Desctiption = reader.ReadString();
                                        break;

                                    case "Category":
                                        func.Category = reader.ReadString();
                                        break;

                                    case "ReturnType":
                                        func.ReturnType = reader.ReadString();

                                        break;
                                    case "Parameters":
                                        // Reverses the ';' join from ExportToXml.
                                        func.ParamsDataType = reader.ReadString().Split(';');

                                        break;
                                    case "IsProperty":
                                        func.IsProperty = ConversionUtils.ToBoolean(reader.ReadString());
                                        break;
                                    case "IsStatic":
                                        func.IsStatic = ConversionUtils.ToBoolean(reader.ReadString());
                                        break;
                                    // Elements with no case here are ignored.
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }
            }

            // Re-adding through Add keeps the order in which functions appeared in the XML.
            ZenraNixFunction[] imported = _innerList.ToArray();
            _innerList.Clear();
            foreach (ZenraNixFunction f in imported)
                Add(f);
        }
        #endregion
    }
}
