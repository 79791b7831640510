/*
 * Keeps an ordered list of chart indicator formulas and converts it to and from XML. ToXml writes
 * one Indicator element per formula through WriteXml, including a Settings block that holds
 * styling and condition formats for each printed equation. FromXml clears the list, streams the
 * XML and passes each start and end element to ReadTag, which creates a formula at each Indicator
 * start and fills it from the child elements that follow. The Code element rebuilds the list of
 * printed equation IDs that later Formula elements are matched against by position. The matching
 * state lives in fields shared between ReadTag calls, so Code has to come before Settings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using TickerChartLib;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;
using Common;  

namespace TickerChartInd.FormulaCreator
{
    public class ZenraNixFormulaCollection : IEnumerator, ICloneable
    {
        /// <summary>
        /// Untyped list of the formulas; Add, AddRange and the indexer setter are the only ways
        /// items get in. The foreach loops below cast each item to ZenraNixFormula.
        /// </summary>
        private ArrayList _ZenraNixEquations = new ArrayList();
        /// <summary>
        /// IDs of the printed equations taken from the most recent Code element, in statement
        /// order. They are replaced at every Code element and are not reset at a new Indicator
        /// start.
        /// </summary>
        private List<string> _ZenraNixEquationsIDs = new List<string>();
        /// <summary>
        /// Cursor for the IEnumerator members, where -1 means before the first item; GetEnumerator
        /// does not use it.
        /// </summary>
        private int _Index = -1;
        /// <summary>
        /// Cap on condition formats per equation while reading. Each FromXml call sets it, even
        /// when the XML is empty.
        /// </summary>
        private int _MaxAllowedConditionFormatsCountPerSeries;
        
        /// <summary>
        /// Position in _ZenraNixEquationsIDs of the next Formula element to be matched while
        /// reading XML.
        /// </summary>
        private int _ZenraNixFormualIndex;
        /// <summary>
        /// Equation matched by the latest Formula element; the FormatInfo elements after it attach
        /// here, and while it is null they are skipped.
        /// </summary>
        private ZenraNixEquation _ZenraNixEquation;

        /// <summary>
        /// Appends with no null or duplicate check; order of addition is the order written by
        /// ToXml.
        /// </summary>
        public void Add(ZenraNixFormula formula)
        {   
            _ZenraNixEquations.Add(formula);
        }

        /// <summary>
        /// Appends the same formula references the other collection holds, not clones.
        /// </summary>
        public void AddRange(ZenraNixFormulaCollection formulas)
        {
            _ZenraNixEquations.AddRange(formulas.ToArrayFormulas());
        }

        public void Remove(ZenraNixFormula formula)
        {
            _ZenraNixEquations.Remove(formula);
        }

        /// <summary>
        /// Resets the XML reading state along with the items; the enumerator cursor _Index is left
        /// unchanged.
        /// </summary>
        public void Clear()
        {
            _ZenraNixFormualIndex = 0;
            _ZenraNixEquation = null;
            _ZenraNixEquationsIDs = new List<string>();
            _ZenraNixEquations.Clear();
        }

        public ZenraNixFormula this[int index]
        {
            get
            {
                // Yields null instead of throwing when the stored item is not a ZenraNixFormula.
                return _ZenraNixEquations[index] as ZenraNixFormula;
            }
            set
            {
                _ZenraNixEquations[index] = value;
            }
        }

        public int Count
        {
            get
            {
                return _ZenraNixEquations.Count;
            }
        }
        /// <summary>
        /// Returns a new array holding the same references, so reordering the array does not change
        /// the collection.
        /// </summary>
        public ZenraNixFormula[] ToArrayFormulas()
        {
            ZenraNixFormula[] list = new ZenraNixFormula[_ZenraNixEquations.Count];
            _ZenraNixEquations.CopyTo(list, 0);
            return list;
        }

        /// <summary>
        /// Builds name/class pairs in collection order.
        /// </summary>
        public List<DynamicFormulaInfoData> ToInfoList()
        {
            List<DynamicFormulaInfoData> list = new List<DynamicFormulaInfoData>();
            foreach (ZenraNixFormula formula in _ZenraNixEquations)
            {
                list.Add(new DynamicFormulaInfoData(formula.Name, formula.ClassName));
            }
            return list;
        }

        /// <summary>
        /// Returns the ArrayList's own enumerator, which is independent of MoveNext, Reset and
        /// Current below.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return _ZenraNixEquations.GetEnumerator();
        }

        /// <summary>
        /// The cursor starts before the first item and is advanced before it is checked, so the
        /// first MoveNext makes the first item Current.
        /// </summary>
        public bool MoveNext()
        {
            _Index++;
            // Example: with 3 items, the first call moves to 0 and returns true and the fourth
            // moves to 3 and returns false.
            return _Index < _ZenraNixEquations.Count;
        }
        public void Reset()
        {
            _Index = -1;
        }

        /// <summary>
        /// Returns null once the cursor is past the last item.
        /// </summary>
        public object Current
        {
            get
            {
                if (_Index >= _ZenraNixEquations.Count)
                {
                    return null;
                }
                return _ZenraNixEquations[_Index];
            }
        }

        /// <summary>
        /// Clones each formula through its own Clone, so the copy shares no formula objects.
        /// Enumerator position and XML reading state are not carried over.
        /// </summary>
        public object Clone()
        {
            ZenraNixFormulaCollection formulas = new ZenraNixFormulaCollection();
            foreach (ZenraNixFormula formula in _ZenraNixEquations)
            {
                formulas.Add(formula.Clone() as ZenraNixFormula);
            }
            return formulas;
        }
        /// <summary>
        /// Writes into a StringBuilder through a StringWriter; the XML declaration therefore names
        /// UTF-16, the StringWriter's encoding. When ignoreServerId is true, each ServerId element
        /// is left out, and reading such XML leaves ServerId as the new formula's constructor set
        /// it.
        /// </summary>
        public string ToXml(bool ignoreServerId)
        {
            StringBuilder xml = new StringBuilder();
            using (StringWriter stringWriter = new StringWriter(xml))
            {
                XmlWriterSettings xmlSettings = new XmlWriterSettings();
                xmlSettings.Indent = true;
                xmlSettings.ConformanceLevel = ConformanceLevel.Auto;
                using (XmlWriter writer = XmlWriter.Create(stringWriter, xmlSettings))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("Indicators");
                    foreach (ZenraNixFormula formula in _ZenraNixEquations)
                    {
                        WriteXml(writer, formula, ignoreServerId);
                    }
                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
            }
            // Read only after both using blocks have disposed the writers, so all buffered output
            // is in the builder.
            return xml.ToString();
        }
        
        /// <summary>
        /// Writes one Indicator element. The Code element is written before Settings because
        /// ReadTag derives the equation IDs from Code and needs them when it reaches the Formula
        /// elements.
        /// </summary>
        public void WriteXml(XmlWriter writer, ZenraNixFormula formula, bool ignoreServerId)
        {
            writer.WriteStartElement("Indicator");
            writer.WriteElementString("ReadOnly", ConversionUtils.ToString(formula.ReadOnly));
            writer.WriteElementString("FromGUI", ConversionUtils.ToString(formula.GUIAdded));
            writer.WriteElementString("IsSecured", ConversionUtils.ToString(formula.IsSecure));
            writer.WriteElementString("Name", formula.Name);
            writer.WriteElementString("LegendName", formula.LegendName);
            if (!ignoreServerId)
            {
                writer.WriteElementString("ServerId", formula.ServerId);
            }
            writer.WriteElementString("IsOnMainArea", ConversionUtils.ToString(formula.IsOnMainArea));
            writer.WriteElementString("ClassName", formula.ClassName);

            // This overload takes local name, namespace and value; the namespace is empty.
            writer.WriteElementString("Description", "", formula.Description);
            writer.WriteElementString("Code", "", formula.MetaCode);

            writer.WriteStartElement("Settings");
            // Formula elements follow PrintedEquations order. Reading ignores the name attribute
            // and matches by position to the statements in Code, so this order must agree with the
            // statement order.
            foreach (ZenraNixEquation equation in formula.AllZenraNixEquations.PrintedEquations)
            {
                writer.WriteStartElement("Formula");
                writer.WriteAttributeString("name", equation.Name);
                // ColorTranslator.ToHtml gives a color name or #RRGGBB, so the alpha channel is
                // not kept.
                writer.WriteAttributeString("FormulaUpColor", ColorTranslator.ToHtml(formula[equation].FormulaUpColor));
                writer.WriteAttributeString("FormulaDownColor", ColorTranslator.ToHtml(formula[equation].FormulaDownColor));
                writer.WriteAttributeString("LineWidth", ConversionUtils.ToString(formula[equation].LineWidth));
                writer.WriteAttributeString("DashStyle", formula[equation].DashStyle.ToString());
                writer.WriteAttributeString("RenderType", formula[equation].RenderType.ToString());
                writer.WriteAttributeString("DotType", formula[equation].Dot.ToString());
                writer.WriteStartElement("ConditionFormats");
                foreach (CustomIndicatorFormatInfo format in formula[equation].ConditionFormats)
                {
                    writer.WriteStartElement("FormatInfo");
                    writer.WriteAttributeString("ConditionType", format.ConditionType.ToString());
                    writer.WriteAttributeString("ConditionValue1", format.ConditionValue1);
                    writer.WriteAttributeString("ConditionValue2", format.ConditionValue2);
                    writer.WriteAttributeString("FormatApplyWay", format.FormatApplyWay.ToString());
                    writer.WriteAttributeString("FormatBackColor", ColorTranslator.ToHtml(format.FormatBackColor));
                    writer.WriteAttributeString("FormatForeColor", ColorTranslator.ToHtml(format.FormatForeColor));
                    writer.WriteAttributeString("FormatText", format.FormatText);
                    writer.WriteAttributeString("FormatResultPosition", format.FormatResultPosition.ToString());
                    writer.WriteAttributeString("FormatImageIndex", format.FormatImageIndex.ToString());
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.Flush();
        }

        public void FromXml(string xml, int maxAllowedConditionFormatsCountPerSeries)
        {
            // Stored before the empty check, so a null or empty string changes only the cap and
            // leaves the current items in place.
            _MaxAllowedConditionFormatsCountPerSeries = maxAllowedConditionFormatsCountPerSeries;
            if (String.IsNullOrEmpty(xml))
            {
                return;
            }
            // Clearing here means reading replaces the contents, and items are added as they are
            // read.
            Clear();
            using (StringReader stringReader = new StringReader(xml))
            {
                ZenraNixFormula formula = null;
                using (XmlReader reader = XmlReader.Create(stringReader))
                {
                    // Moves to the root element; the first Read below then steps past it, so the
                    // root start tag never reaches ReadTag.
                    reader.MoveToContent();
                    while (reader.Read())
                    {
                        string name = reader.Name;

                        if (name.Trim() == "xml" || name.Trim() == null)
                        {
                            continue;
                        }

                        // Text and whitespace nodes are not passed on here. Element text is read
                        // inside ReadTag through ReadString.
                        switch (reader.NodeType)
                        {
                            case XmlNodeType.Element:
                            case XmlNodeType.EndElement:
                                // The current formula is passed in and returned so it persists
                                // across elements. It is null between Indicator elements.
                                formula = ReadTag(reader, formula);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An Indicator start creates an empty formula and adds it at once, so if a later element
        /// throws, the partly read formula stays in the collection. An Indicator end clears the
        /// current formula. Elements outside an Indicator are ignored, as are all other end tags.
        /// The remaining checks are separate ifs, not else-ifs.
        /// </summary>
        private ZenraNixFormula ReadTag(XmlReader reader, ZenraNixFormula formula)
        {
            if (String.Equals(reader.Name, "Indicator"))
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        formula = new ZenraNixFormula(String.Empty, String.Empty, String.Empty);
                        Add(formula);
                        break;
                    case XmlNodeType.EndElement:
                        formula = null;
                        break;
                }
            }

            // Also covers the Indicator end just handled and any element before the first
            // Indicator.
            if (formula == null)
            {
                return null;
            }

            // End tags of child elements leave the current formula unchanged.
            if (reader.NodeType != XmlNodeType.Element)
            {
                return formula;
            }
            //ignore end tags
            if (String.Equals(reader.Name, "Description"))
            {
                // ReadString returns the element text and leaves the reader on its end tag. The
                // caller's next Read then moves past that end tag, so it never reaches ReadTag.
                string description = reader.ReadString();
                formula.Description = description;
            }
            if (String.Equals(reader.Name, "ReadOnly"))
            {
                String isReadOnlyStr = reader.ReadString();
                formula.ReadOnly = ConversionUtils.ToBoolean(isReadOnlyStr);
            }
            if (String.Equals(reader.Name, "IsSecured"))
            {
                String isSecureStr = reader.ReadString();
                formula.IsSecure = ConversionUtils.ToBoolean(isSecureStr);
            }
            if (String.Equals(reader.Name, "Name"))
            {
                string name = reader.ReadString();
                formula.Name = name;
            }
            if (String.Equals(reader.Name, "LegendName"))
            {
                string legendName = reader.ReadString();
                formula.LegendName = legendName;
            }
            if (String.Equals(reader.Name, "ServerId"))
            {
                string serverId = reader.ReadString();
                formula.ServerId = serverId;
            }
            if (String.Equals(reader.Name, "IsOnMainArea"))
            {
                bool isOnMainArea = ConversionUtils.ToBoolean(reader.ReadString());
                formula.IsOnMainArea = isOnMainArea;
            }

            if (String.Equals(reader.Name, "ClassName"))
            {
                string className = reader.ReadString();
                formula.ClassName = className;
            }
            if (String.Equals(reader.Name, "FromGUI"))
            {
                String fromGUIStr = reader.ReadString();
                formula.GUIAdded = ConversionUtils.ToBoolean(fromGUIStr);
            }

            // If ReadMetaCode throws, the raw code is kept in MetaCode and the IDs are emptied.
            // Every Formula and FormatInfo element for this indicator is then skipped.
            if (String.Equals(reader.Name, "Code"))
            {
                string code = reader.ReadString();
                try
                {
                    ParserResult pr = formula.ReadMetaCode(code);
                    // IDs come from the comment-free code so that comments do not shift statement
                    // positions.
                    _ZenraNixEquationsIDs = PreparePrintedZenraNixEquationsIDs(pr.CodeWithoutComments); 
                    // Restarting at 0 makes the first Formula element map to the first printed
                    // statement.
                    _ZenraNixFormualIndex = 0;
                }
                catch
                {
                    formula.MetaCode = code;
                    _ZenraNixEquationsIDs = new List<string>();
                    _ZenraNixFormualIndex = 0;
                    _ZenraNixEquation = null;
                }
            }
            // Example: with IDs [PrintedEquationOnLineNumber_2, PrintedEquationOnLineNumber_4],
            // the first Formula element maps to _2 and the second to _4. A third gets null, so its
            // FormatInfo children are dropped.
            if(String.Equals(reader.Name, "Formula"))
            {
                // Formula elements are matched to equations by their position, not by their name
                // attribute. An extra Formula element past the end of the list is skipped.
                string zenraNixEquationId = _ZenraNixFormualIndex < _ZenraNixEquationsIDs.Count ? _ZenraNixEquationsIDs[_ZenraNixFormualIndex] : null;
                _ZenraNixEquation = zenraNixEquationId == null ? null : formula.AllZenraNixEquations[zenraNixEquationId];
                
                //in case we want to spare this parsing and assume that we always have as many definitions in XML as in code -
                //remove this if
                if (_ZenraNixEquation != null)
                {
                    String formulaUpColorStr = reader.GetAttribute("FormulaUpColor");
                    String formulaDownColorStr = reader.GetAttribute("FormulaDownColor");
                    String lineWidthStr = reader.GetAttribute("LineWidth");
                    String dashStyleStr = reader.GetAttribute("DashStyle");
                    String renderTypeStr = reader.GetAttribute("RenderType");
                    String dotTypeStr = reader.GetAttribute("DotType");

                    // ColorTranslator.FromHtml and Enum.Parse throw on a malformed or missing
                    // attribute. The exception leaves FromXml, and the formulas read so far
                    // remain.
                    formula[_ZenraNixEquation].FormulaUpColor = ColorTranslator.FromHtml(formulaUpColorStr);
                    formula[_ZenraNixEquation].FormulaDownColor = ColorTranslator.FromHtml(formulaDownColorStr);
                    formula[_ZenraNixEquation].LineWidth = ConversionUtils.ToInt(lineWidthStr);
                    formula[_ZenraNixEquation].DashStyle = (DashStyle)Enum.Parse(typeof(DashStyle), dashStyleStr);
                    formula[_ZenraNixEquation].RenderType = (FormulaRenderType)Enum.Parse(typeof(FormulaRenderType), renderTypeStr);
                    // DotType is optional; when it is absent, Dot keeps the value it already had.
                    if (!string.IsNullOrEmpty(dotTypeStr))
                    {
                        formula[_ZenraNixEquation].Dot = (FormulaDot)Enum.Parse(typeof(FormulaDot), dotTypeStr);
                    }
                    // The index advances only on a match. If the lookup returns null, the next
                    // Formula element tries the same ID again.
                    _ZenraNixFormualIndex++;
                }
            }
            // The cap counts formats already on the equation. Example: with a cap of 3 and five
            // FormatInfo elements, the first three are kept and the other two are dropped
            // silently. With a cap of 0 or less, none are read.
            if (String.Equals(reader.Name, "FormatInfo") &&
                _ZenraNixEquation != null &&
                formula[_ZenraNixEquation].ConditionFormats.Count < _MaxAllowedConditionFormatsCountPerSeries)
            {
                String conditionTypeStr = reader.GetAttribute("ConditionType");
                String conditionValue1Str = reader.GetAttribute("ConditionValue1");
                String conditionValue2Str = reader.GetAttribute("ConditionValue2");
                String formatApplyWayStr = reader.GetAttribute("FormatApplyWay");
                String formatBackColorStr = reader.GetAttribute("FormatBackColor");
                String formatForeColorStr = reader.GetAttribute("FormatForeColor");
                String formatTextStr = reader.GetAttribute("FormatText");
                String formatResultPositionStr = reader.GetAttribute("FormatResultPosition");
                String formatImageIndexStr = reader.GetAttribute("FormatImageIndex");

                CustomIndicatorFormatInfo formatInfo = new CustomIndicatorFormatInfo();

                formatInfo.ConditionType = (ConditionTypeEnum)Enum.Parse(typeof(ConditionTypeEnum), conditionTypeStr);
                formatInfo.ConditionValue1 = conditionValue1Str;
                formatInfo.ConditionValue2 = conditionValue2Str;
                formatInfo.FormatApplyWay = (CustomIndicatorFormatApplyWay)Enum.Parse(typeof(CustomIndicatorFormatApplyWay), formatApplyWayStr);
                formatInfo.FormatBackColor = ColorTranslator.FromHtml(formatBackColorStr);
                formatInfo.FormatForeColor = ColorTranslator.FromHtml(formatForeColorStr);
                formatInfo.FormatText = formatTextStr;
                formatInfo.FormatImageIndex = ConversionUtils.ToInt(formatImageIndexStr);
                formatInfo.FormatResultPosition = (CustomIndicatorFormatResultPosition)Enum.Parse(typeof(CustomIndicatorFormatResultPosition), formatResultPositionStr);

                formula[_ZenraNixEquation].ConditionFormats.Add(formatInfo);
            }
            return formula;
        }

        /// <summary>
        /// Splits the code on ';' and numbers the pieces from 1, counting empty pieces. Pieces that
        /// are empty after trimming or contain ":=" are treated as assignments and get no ID.
        /// Example: "a:=1; plot(a); ; b:=2; c" gives pieces 1 to 5, and IDs only for 2 and 5.
        /// </summary>
        private List<String> PreparePrintedZenraNixEquationsIDs(String code)
        {
            List<String> result = new List<String>();
            String[] lines = code.Split(new char[] { ';' });
            for (int i = 0; i < lines.Length; i++)
            {
                String line = lines[i].Trim();
                if (String.IsNullOrEmpty(line) || line.Contains(":="))
                {
                    continue;
                }
                // Produces keys such as PrintedEquationOnLineNumber_5, which ReadTag looks up in
                // AllZenraNixEquations. The number is the piece position, not a text line.
                String id = String.Format("{0}_{1}", "PrintedEquationOnLineNumber", (i + 1));
                result.Add(id);
            }
            return result;
        }
    }
}
