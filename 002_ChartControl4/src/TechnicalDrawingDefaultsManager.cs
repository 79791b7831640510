/*
 * Keeps default property values for technical drawing objects in memory and stores them as an XML
 * file in the current workspace. Defaults are taken from a live object by reading a fixed
 * whitelist of property names through reflection and turning pens, brushes, fonts, intervals and
 * arrays into nested XmlDictionary and XmlArray values. They are put back by rebuilding typed
 * objects from those values with Activator and reflection. Entries are keyed by the object's class
 * name, plus "|" and the value of its Type property when the class has one. The shared instance
 * loads the file when it is built, and changes made through the Update and Delete methods reach
 * disk only when SaveDefaults is called.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Common;
using TickerChartLib;
using System.Xml;
using System.Reflection;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using Common.ServerLogger;
using ChartControl4.TechnicalDrawings;
using XmlDictionary = ChartControl4.TechnicalDrawings.XmlDictionary;
using RalreVel.TickerDrawing.TechnicalDrawing;
using FontMapper = RalreVel.TickerDrawing.TechnicalDrawing.FontMapper;

namespace ChartControl4
{
    /// <summary>
    /// Single shared store of drawing defaults; callers reach it only through Instance because the
    /// constructor is private.
    /// </summary>
    public sealed class TechnicalDrawingDefaultsManager
    {
        #region Fields

        /// <summary>
        /// Full path of the defaults XML file, resolved against the current workspace when the
        /// instance is built; LoadDefaults reads it and SaveDefaults overwrites it.
        /// </summary>
        private String _instanceFileFullname;
        /// <summary>
        /// Static writer settings with indentation turned on; they are created alongside the
        /// instance in both Instance and Init, so SaveDefaults always has them when it passes them
        /// to XmlWriter.Create.
        /// </summary>
        private static XmlWriterSettings WriterSettings;
        /// <summary>
        /// Top-level map from a key such as "ClassName" or "ClassName|TypeValue" to that class's
        /// dictionary of property name and stored value.
        /// </summary>
        private XmlDictionary _properties;
        /// <summary>
        /// Property names AnalyzeObject tries to read from an object; names the object's class does
        /// not expose are skipped there.
        /// </summary>
        private List<String> _allowedProperties;

        #endregion

        #region Singleton
        /// <summary>
        /// Lock held by LoadDefaults and SaveDefaults so that reading and writing the file do not
        /// overlap; Instance, Init and the Update methods do not take it.
        /// </summary>
        private static Object instanceLock = new Object();
        private static TechnicalDrawingDefaultsManager instance;

        public static TechnicalDrawingDefaultsManager Instance
        {
            get
            {
                // The instance is created on first access, and its constructor loads the file at
                // that point.
                if (instance == null)
                {
                    instance = new TechnicalDrawingDefaultsManager();
                    WriterSettings = new XmlWriterSettings();
                    WriterSettings.Indent = true;
                }

                return instance;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Call this method when you want to refresh the properties after changes in server
        /// </summary>
        public void Init()
        {
            // Replaces the shared instance with a new one that reloads the file. Unsaved in-memory
            // changes on the old instance are dropped, and references obtained earlier still point
            // to the old object.
            instance = new TechnicalDrawingDefaultsManager();
            WriterSettings = new XmlWriterSettings();
            WriterSettings.Indent = true;
        }

        /// <summary>
        /// Resolves the file path, fills the whitelist, then loads the stored defaults. A missing
        /// file leaves the store empty.
        /// </summary>
        private TechnicalDrawingDefaultsManager()
        {
            _instanceFileFullname = WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_DRAWING_DEFAULT_MANAGER);
            _properties = new XmlDictionary();
            _allowedProperties = new List<string>();

            _allowedProperties.Add(AllowedPropertyName.AlertNumberOfShows);
            _allowedProperties.Add(AllowedPropertyName.AlertTimeInterval);
            _allowedProperties.Add(AllowedPropertyName.AnglesAndAngleValuesEnabled);
            _allowedProperties.Add(AllowedPropertyName.BarsMode);
            _allowedProperties.Add(AllowedPropertyName.Blink);
            _allowedProperties.Add(AllowedPropertyName.Brush);
            _allowedProperties.Add(AllowedPropertyName.ComputePointValueAccordingToSeries);
            _allowedProperties.Add(AllowedPropertyName.CustomXTShift);
            _allowedProperties.Add(AllowedPropertyName.CustomXTValue);
            _allowedProperties.Add(AllowedPropertyName.DisplayIndicatorParamsInTitle);
            _allowedProperties.Add(AllowedPropertyName.ExtendLeft);
            _allowedProperties.Add(AllowedPropertyName.ExtendRight);
            _allowedProperties.Add(AllowedPropertyName.Font);
            _allowedProperties.Add(AllowedPropertyName.GannType);
            _allowedProperties.Add(AllowedPropertyName.Intervals);
            _allowedProperties.Add(AllowedPropertyName.IsRibbonEnabled);
            _allowedProperties.Add(AllowedPropertyName.LowestHigh);
            _allowedProperties.Add(AllowedPropertyName.MultiLevelPriceAlertValue);
            _allowedProperties.Add(AllowedPropertyName.Normalize);
            _allowedProperties.Add(AllowedPropertyName.ParameterSet);
            _allowedProperties.Add(AllowedPropertyName.Pen);
            _allowedProperties.Add(AllowedPropertyName.PenSet);
            _allowedProperties.Add(AllowedPropertyName.Period1);
            _allowedProperties.Add(AllowedPropertyName.Period2);
            _allowedProperties.Add(AllowedPropertyName.Period3);
            _allowedProperties.Add(AllowedPropertyName.PercentPoint1);
            _allowedProperties.Add(AllowedPropertyName.PercentPoint2);
            _allowedProperties.Add(AllowedPropertyName.PercentPoint3);
            _allowedProperties.Add(AllowedPropertyName.PercentPoint4);
            _allowedProperties.Add(AllowedPropertyName.PercentPoint5);
            _allowedProperties.Add(AllowedPropertyName.PercentPoint6);
            _allowedProperties.Add(AllowedPropertyName.PercentPoint7);
            _allowedProperties.Add(AllowedPropertyName.PercentPoint8);
            _allowedProperties.Add(AllowedPropertyName.PercentPoint9);
            _allowedProperties.Add(AllowedPropertyName.PercentPoint10);
            _allowedProperties.Add(AllowedPropertyName.PercentPointEnabled1);
            _allowedProperties.Add(AllowedPropertyName.PercentPointEnabled2);
            _allowedProperties.Add(AllowedPropertyName.PercentPointEnabled3);
            _allowedProperties.Add(AllowedPropertyName.PercentPointEnabled4);
            _allowedProperties.Add(AllowedPropertyName.PercentPointEnabled5);
            _allowedProperties.Add(AllowedPropertyName.PercentPointEnabled6);
            _allowedProperties.Add(AllowedPropertyName.PercentPointEnabled7);
            _allowedProperties.Add(AllowedPropertyName.PercentPointEnabled8);
            _allowedProperties.Add(AllowedPropertyName.PercentPointEnabled9);
            _allowedProperties.Add(AllowedPropertyName.PercentPointEnabled10);
            _allowedProperties.Add(AllowedPropertyName.PriceBase);
            _allowedProperties.Add(AllowedPropertyName.PriceSource);
            _allowedProperties.Add(AllowedPropertyName.RibbonWidth);
            _allowedProperties.Add(AllowedPropertyName.Step);
            _allowedProperties.Add(AllowedPropertyName.StopLossPrice);
            _allowedProperties.Add(AllowedPropertyName.TakeProfitLong);
            _allowedProperties.Add(AllowedPropertyName.TakeProfitShort);
            _allowedProperties.Add(AllowedPropertyName.TextHAlignment);
            _allowedProperties.Add(AllowedPropertyName.TextVAlignment);
            _allowedProperties.Add(AllowedPropertyName.TimeSpanDrawingAlignmentFormatType);
            _allowedProperties.Add(AllowedPropertyName.TracingReactionEnabled);
            _allowedProperties.Add(AllowedPropertyName.TriggerOptionType);
            _allowedProperties.Add(AllowedPropertyName.VBarsColoringValue);
            _allowedProperties.Add(AllowedPropertyName.VBarsColoringState);
            _allowedProperties.Add(AllowedPropertyName.VBarsInterval);
            _allowedProperties.Add(AllowedPropertyName.VBarsMode);
            _allowedProperties.Add(AllowedPropertyName.VBarsStateBrushUp);
            _allowedProperties.Add(AllowedPropertyName.VBarsStateBrushDown);
            _allowedProperties.Add(AllowedPropertyName.XAlign);
            _allowedProperties.Add(AllowedPropertyName.YAlign);
            // If loading throws here, the manager starts with no defaults instead of failing to
            // construct.
            try
            {
                // load defaults
                LoadDefaults();
                return;
            }
            catch (Exception)
            {
                _properties.Clear();
            }
        }

        /// <summary>
        /// Has an empty body and does nothing when called.
        /// </summary>
        public void PreInit()
        {
        }


        #region Contstructing

        /// <summary>
        /// Converts a live property value into its stored form. Pens, brushes, fonts, interval info
        /// and interval sets become XmlDictionary objects keyed by AllowedPropertyName constants.
        /// PenMapper, float and bool arrays become XmlArray objects. Any other value, including
        /// null because the type tests fail on it, is returned unchanged. Example: a float[] of
        /// {0.5, 1} is returned as an XmlArray holding 0.5 and 1.
        /// </summary>
        private Object CreateDefaults(Object obj)
        {
            XmlDictionary returnDictionary = new XmlDictionary();

            if (obj is PenMapper)
            {
                PenMapper pm = (PenMapper)obj;

                returnDictionary.Add(AllowedPropertyName.Width, pm.Width);
                returnDictionary.Add(AllowedPropertyName.Alpha, pm.Alpha);
                returnDictionary.Add(AllowedPropertyName.Color, pm.Color);
                returnDictionary.Add(AllowedPropertyName.DashStyle, pm.DashStyle);
                returnDictionary.Add(AllowedPropertyName.HidePen, pm.HidePen);

                // Cap keys are written only when an end cap exists, so a stored pen may have no
                // CapWidth, CapHeight or CapFilled entries.
                if (pm.EndCap != null)
                {
                    returnDictionary.Add(AllowedPropertyName.CapWidth, pm.EndCap.Width);
                    returnDictionary.Add(AllowedPropertyName.CapHeight, pm.EndCap.Height);
                    returnDictionary.Add(AllowedPropertyName.CapFilled, pm.EndCap.Filled);
                }
            }
            else if (obj is BrushMapper)
            {
                BrushMapper bm = (BrushMapper)obj;

                returnDictionary.Add(AllowedPropertyName.Color, bm.Color);
                returnDictionary.Add(AllowedPropertyName.Alpha, bm.Alpha);
                returnDictionary.Add(AllowedPropertyName.BrushStyle, bm.BrushStyle);
            }
            else if (obj is FontMapper)
            {
                FontMapper fm = (FontMapper)obj;

                returnDictionary.Add(AllowedPropertyName.XmlTextFont, fm.XmlTextFont);
                // The text brush goes through CreateDefaults again and is stored as its own nested
                // dictionary.
                returnDictionary.Add(AllowedPropertyName.TextBrush, CreateDefaults(fm.TextBrush));
                returnDictionary.Add(AllowedPropertyName.Alignment, fm.Alignment);
                returnDictionary.Add(AllowedPropertyName.LineAlignment, fm.LineAlignment);
            }
            else if (obj is ObjectIntervalInfo)
            {
                ObjectIntervalInfo oii = (ObjectIntervalInfo)obj;

                returnDictionary.Add(AllowedPropertyName.IntervalType, oii.Type);
                returnDictionary.Add(AllowedPropertyName.IntervalMin, oii.Min);
                returnDictionary.Add(AllowedPropertyName.IntervalMax, oii.Max);
                returnDictionary.Add(AllowedPropertyName.IntervalEnabled, oii.Enabled);
            }
            else if (obj is PenMapper[])
            {
                PenMapper[] pma = (PenMapper[])obj;
                XmlArray tempxa = new XmlArray();

                // Each pen becomes its own dictionary, so the array is stored as an XmlArray of
                // dictionaries, one per pen and in the same order.
                foreach (PenMapper tempPm in pma)
                {
                    tempxa.Add(CreateDefaults(tempPm));
                }

                return tempxa;
            }
            else if (obj is float[])
            {
                float[] fa = (float[])obj;
                XmlArray tempxa = new XmlArray();

                foreach (float tempF in fa)
                {
                    tempxa.Add(tempF);
                }

                return tempxa;
            }
            else if (obj is bool[])
            {
                bool[] ba = (bool[])obj;
                XmlArray tempxa = new XmlArray();

                foreach (bool tempB in ba)
                {
                    tempxa.Add(tempB);
                }

                return tempxa;
            }
            else if (obj is ObjectIntervals)
            {
                ObjectIntervals oi = (ObjectIntervals)obj;

                // Each interval group is converted again through CreateDefaults, so the shape
                // stored for each group depends on its runtime type.
                returnDictionary.Add(AllowedPropertyName.IntervalMinutes, CreateDefaults(oi.Minutes));
                returnDictionary.Add(AllowedPropertyName.IntervalHours, CreateDefaults(oi.Hours));
                returnDictionary.Add(AllowedPropertyName.IntervalDays, CreateDefaults(oi.Days));
                returnDictionary.Add(AllowedPropertyName.IntervalWeeks, CreateDefaults(oi.Weeks));
                returnDictionary.Add(AllowedPropertyName.IntervalMonths, CreateDefaults(oi.Months));
                returnDictionary.Add(AllowedPropertyName.AllowYear, CreateDefaults(oi.AllowYear));
            }
            else
            {
                return obj;
            }

            return returnDictionary;
        }

        /// <summary>
        /// Takes a snapshot of an object's defaults. For each whitelisted name that the object's
        /// class exposes as a public property, it reads the current value and stores the converted
        /// form under that name. The result therefore holds only the whitelisted properties that
        /// the class actually has. The ref parameter is only read.
        /// </summary>
        public XmlDictionary AnalyzeObject(ref Object obj)
        {
            XmlDictionary returnDictionary = new XmlDictionary();
            Type type = obj.GetType();
            PropertyInfo property = null;
            object value;

            // iterate through allowed property list
            foreach (String tempString in _allowedProperties)
            {
                // choose property by name
                property = type.GetProperty(tempString);

                // if proeprty is supported, then analyze it, if not - skip 
                if (property != null)
                {
                    // get property value
                    value = property.GetValue(obj, null);

                    // add analyzed property to dictionary
                    returnDictionary.Add(tempString, CreateDefaults(value));
                }
            }

            // return dictionary
            return returnDictionary; 
        }

        #endregion

        #region Creating Objects


        /// <summary>
        /// Rebuilds a value of the given type from its stored form and reverses CreateDefaults. A
        /// dictionary becomes a new instance with its properties set, an XmlArray becomes a typed
        /// array, and anything else is returned as stored.
        /// </summary>
        private Object CreateObject(Type type, Object def)
        {
            object returnObj = null;

            //**********************************************************************
            // simple structure:
            // 1 property - 1 valueobject
            // for example: AccentChartPenMin, <somePen>
            //**********************************************************************
            if (def is XmlDictionary)
            {
                // Activator.CreateInstance(Type) needs a public parameterless constructor on the
                // target type, or the call throws.
                returnObj = Activator.CreateInstance(type);

                XmlDictionary dDictionary = (XmlDictionary)def;

                // Every key must name a public property of type, or the reflection lookup returns
                // null and the following call throws. A dotted key such as "Outer.Inner" sets
                // Inner on the object held in Outer, and only the first two segments are used.
                foreach (String tempValueName in dDictionary.Keys)
                {
                    String valueName = tempValueName;

                    // if this string depend on upper level string (not simple string)
                    if (valueName.Contains("."))
                    {
                        // split two strings
                        String[] tempSplit = valueName.Split('.');

                        // get property info by 1st part of splitted key
                        PropertyInfo pInfo = type.GetProperty(tempSplit[0]);

                        // get property value
                        object pValue = pInfo.GetValue(returnObj, null);

                        // check if it's null
                        if (pValue == null)
                        {
                            // create object again - since it's property must correspond to dictionary type
                            pValue = CreateObject(pInfo.PropertyType, new XmlDictionary());
                            pInfo.SetValue(returnObj, pValue, null);
                        }

                        Type ttype = pValue.GetType();
                        PropertyInfo property = ttype.GetProperty(tempSplit[1]);

                        // The stored value is assigned as it is, without going through
                        // CreateObject, so it must already have the nested property's type.
                        property.SetValue(pValue, dDictionary[tempValueName], null);
                    }
                    // simple, straight from heart, string/type
                    else
                    {
                        PropertyInfo pInfo = type.GetProperty(valueName);

                        // A plain key is rebuilt recursively against the property's declared type,
                        // so nested dictionaries and arrays come back as real objects.
                        pInfo.SetValue(returnObj, CreateObject(pInfo.PropertyType, dDictionary[tempValueName]), null);
                    }
                }

                return returnObj;
            }


            //**********************************************************************
            // hard structure:
            // situation: 1 property - 2+ valueobject
            // for example: myPen, <penMin>, <penMax>
            //**********************************************************************
            else if (def is XmlArray)
            {
                XmlArray xa = (XmlArray)def;
                XmlArray newXa = new XmlArray();
                // For an array target, each element is rebuilt as the element type; for any other
                // target, each element is rebuilt as the type itself.
                Type elementType = type.IsArray ? type.GetElementType() : type;

                foreach (Object tempObj in xa)
                {
                    newXa.Add(CreateObject(elementType, tempObj));
                }

                if (type.IsArray)
                {
                    // Array.CreateInstance gives a typed array, for example PenMapper[], that can
                    // be assigned to an array property; every rebuilt element must be assignable
                    // to elementType, or SetValue throws.
                    Array newArray = Array.CreateInstance(elementType, (int)newXa.Count);

                    for (int i = 0; i < newArray.Length; i++)
                    {
                        newArray.SetValue(newXa[i], i);
                    }

                    return newArray;
                }
            }
            //**********************************************************************
            // simple structure:
            // situation: 1 value - 1 valueobject
            // for example: Width, 23
            //**********************************************************************
            else
            {
                // Scalars such as Width 23 come back as stored, so the stored value must already
                // match the property type for the later SetValue to succeed.
                return def;
            }

            // Reached only when an XmlArray meets a target type that is not an array; in that case
            // the caller gets null.
            return null;
        }
        #endregion

        #region other Methods

        /// <summary>
        /// Sets one property of obj from its stored value. An unknown property name is ignored. For
        /// an array property, def must be an XmlArray, or the cast throws, and each element is
        /// rebuilt as the element type before a typed array is assigned. Other properties are
        /// rebuilt through CreateObject.
        /// </summary>
        private void ApplyDefaults(Object obj, String prop, Object def)
        {
            PropertyInfo property = obj.GetType().GetProperty(prop);
            if (property == null)
                return;

            if (property.PropertyType.IsArray)
            {
                XmlArray xa = (XmlArray)def;
                List<Object> newObj = new List<object>();
                Type type = property.PropertyType.GetElementType();
                Array newArray;

                foreach (Object tempObj in xa)
                {
                    newObj.Add(CreateObject(type, tempObj));
                }

                newArray = Array.CreateInstance(type, newObj.Count);

                for (int i = 0; i < newObj.Count; i++)
                {
                    newArray.SetValue(newObj[i], i);
                }

                property.SetValue(obj, newArray, null);
                return;
            }

            property.SetValue(obj, CreateObject(property.PropertyType, def), null);
        }
        /// <summary>
        /// Applies every stored default for the object's key to the object. Example: an object of
        /// class Line whose Type property is 2 is looked up under "Line|2". When there is no entry,
        /// or the entry is not a Dictionary&lt;String, Object&gt;, the object is left unchanged.
        /// </summary>
        public void ApplyDefaults(ref BaseObject obj)
        {
            String name = obj.GetType().Name;

            if (obj.GetType().GetProperty(AllowedPropertyName.Type) != null)
                name += "|" + ObjectUtils.GetPropertyValue(obj, AllowedPropertyName.Type);

            if (_properties.ContainsKey(name))
            {
                Object val = _properties[name];

                if (val is Dictionary<String, Object>)
                {
                    Dictionary<String, Object> dict = (Dictionary<String, Object>)val;
                    // The loop works over a copy of the keys, so it does not enumerate the
                    // dictionary's live key collection while property setters run.
                    String[] keys = new String[dict.Keys.Count];
                    dict.Keys.CopyTo(keys, 0);

                    foreach (String tempString in keys)
                    {
                        ApplyDefaults(obj, tempString, dict[tempString]);
                    }
                }
            }
        }
        /// <summary>
        /// Replaces the stored defaults for the object's key with a fresh snapshot of its
        /// whitelisted properties, or adds the entry when none exists. The change stays in memory
        /// until SaveDefaults.
        /// </summary>
        public void UpdateDefaults(ref BaseObject obj)
        {
            String name = obj.GetType().Name;

            if (obj.GetType().GetProperty(AllowedPropertyName.Type) != null)
                name += "|" + ObjectUtils.GetPropertyValue(obj, AllowedPropertyName.Type);

            // AnalyzeObject takes ref Object, and a ref BaseObject argument cannot be passed to it
            // directly, so the reference is copied into an Object local first.
            Object tempObj = obj;

            if (_properties.ContainsKey(name))
                _properties[name] = AnalyzeObject(ref tempObj);
            else
                _properties.Add(name, AnalyzeObject(ref tempObj));
        }
        /// <summary>
        /// Changes one stored property for the object's key. Nothing happens when the key or the
        /// property name is not already stored, so this call never creates new entries.
        /// </summary>
        public void UpdateDefaults(Object obj, String propertyName, Object val)
        {
            String name = obj.GetType().Name;

            if (obj.GetType().GetProperty(AllowedPropertyName.Type) != null)
                name += "|" + ObjectUtils.GetPropertyValue(obj, AllowedPropertyName.Type);

            if (!_properties.ContainsKey(name))
                return;

            // The cast requires the stored entry to be an XmlDictionary, which is the form
            // AnalyzeObject and UpdateDefaultsT produce.
            XmlDictionary eOwnDictionary = (XmlDictionary)_properties[name];

            if (!eOwnDictionary.ContainsKey(propertyName))
                return;

            eOwnDictionary[propertyName] = CreateDefaults(val);
        }
        /// <summary>
        /// Keyed by the bare type name with no "|Type" suffix, so it does not reach entries stored
        /// for objects whose class has a Type property. With no entry yet, it creates one that
        /// holds only this property. With an existing entry that lacks the property, it changes
        /// nothing.
        /// </summary>
        public void UpdateDefaultsT(Type Type, String propertyName, Object val)
        {
            String name = Type.Name;

            if (!_properties.ContainsKey(name))
            {
                XmlDictionary newXmlDictionary = new XmlDictionary();
                newXmlDictionary.Add(propertyName, CreateDefaults(val));
                _properties.Add(name, newXmlDictionary);
                return;
            }

            XmlDictionary oOwnDictionary = (XmlDictionary)_properties[name];

            if (!oOwnDictionary.ContainsKey(propertyName))
                return;

            oOwnDictionary[propertyName] = CreateDefaults(val);
        }
        /// <summary>
        /// Removes the whole entry for the object's key from memory; the file keeps it until the
        /// next SaveDefaults.
        /// </summary>
        public void DeleteDefaults(Object obj)
        {
            String name = obj.GetType().Name;

            if (obj.GetType().GetProperty(AllowedPropertyName.Type) != null)
                name += "|" + ObjectUtils.GetPropertyValue(obj, AllowedPropertyName.Type);

            if (_properties.ContainsKey(name))
                _properties.Remove(name);
        }
        /// <summary>
        /// Looks up a default by type alone, without an instance. For a type with a Type property,
        /// no Type value is known, so the first key beginning with "ClassName|" in the dictionary's
        /// enumeration order is used. When several Type variants are stored, the one returned
        /// depends on that order. When no such key exists, the bare class name is tried.
        /// </summary>
        public Object GetDefaultValueFromType(Type type, String propertyName)
        {
            if (type.GetProperty(propertyName) == null)
                return null;

            String name = type.Name;

            if (type.GetProperty(AllowedPropertyName.Type) != null)
            {
                foreach (string tempKey in _properties.Keys)
                {
                    if (tempKey.StartsWith(name + "|"))
                    {
                        name = tempKey;
                        break;
                    }
                }
            }

            if (!_properties.ContainsKey(name))
                return null;

            XmlDictionary eOwnDictionary = (XmlDictionary)_properties[name];

            if (!eOwnDictionary.ContainsKey(propertyName))
                return null;

            // The stored form is rebuilt through CreateObject on each call, so dictionary-shaped
            // values produce a new instance every time.
            return CreateObject(type.GetProperty(propertyName).PropertyType, eOwnDictionary[propertyName]);
        }
        /// <summary>
        /// Same lookup as GetDefaultValueFromType, but it uses the exact key built from the
        /// instance, including its Type value. Null means the class lacks the property, the key is
        /// not stored, or the entry has no value for that name.
        /// </summary>
        public Object GetDefaultValue(Object obj, String propertyName)
        {
            if (obj.GetType().GetProperty(propertyName) == null)
                return null;

            String name = obj.GetType().Name;

            if (obj.GetType().GetProperty(AllowedPropertyName.Type) != null)
                name += "|" + ObjectUtils.GetPropertyValue(obj, AllowedPropertyName.Type);

            if (!_properties.ContainsKey(name))
                return null;

            XmlDictionary eOwnDictionary = (XmlDictionary)_properties[name];

            if (!eOwnDictionary.ContainsKey(propertyName))
                return null;

            return CreateObject(obj.GetType().GetProperty(propertyName).PropertyType, eOwnDictionary[propertyName]);
        }
        /// <summary>
        /// True only when an entry exists for the exact key, including the Type suffix where the
        /// class has a Type property.
        /// </summary>
        public Boolean HasDefaults(Object obj)
        {
            String name = obj.GetType().Name;

            if (obj.GetType().GetProperty(AllowedPropertyName.Type) != null)
                name += "|" + ObjectUtils.GetPropertyValue(obj, AllowedPropertyName.Type);

            return _properties.ContainsKey(name);
        }
        /// <summary>
        /// For a type with a Type property, returns true as soon as any key begins with
        /// "ClassName|"; otherwise it requires an exact match on the bare class name.
        /// </summary>
        public Boolean HasDefaultsT(System.Type type)
        {
            String name = type.Name;

            if (type.GetProperty(AllowedPropertyName.Type) != null)
            {
                foreach (string tempKey in _properties.Keys)
                {
                    if (tempKey.StartsWith(name + "|"))
                    {
                        name = tempKey;
                        return true;
                    }
                }
            }

            return _properties.ContainsKey(name);
        }

        #endregion

        #region Load & Save

        /// <summary>
        /// Reads the file and replaces the in-memory defaults. A missing file keeps the current
        /// contents. Otherwise the store is cleared first and refilled only when the text is valid
        /// XML, so an invalid file leaves it empty. Exceptions are logged and not rethrown.
        /// </summary>
        public void LoadDefaults()
        {
            lock (instanceLock)
            {
                try
                {
                    if (!File.Exists(_instanceFileFullname))
                        return;

                    FileStream fs = File.OpenRead(_instanceFileFullname);
                    String Xml = new StreamReader(fs).ReadToEnd();
                    _properties.Clear();

                    if (ValidatorUtils.IsValidXml(Xml))
                        _properties = XmlDictionary.FromXml(Xml);

                    fs.Close();
                }
                catch (Exception ex)
                {
                    ServerLogger.Instance.LogError(ex);
                }
            }
        }
        /// <summary>
        /// Serializes all defaults under a CTDrawingProperties root element into an in-memory
        /// string, then writes the file. Exceptions are logged and not rethrown.
        /// </summary>
        public void SaveDefaults()
        {
            lock (instanceLock)
            {
                try
                {
                    StringBuilder builder = new StringBuilder();
                    String Xml;

                    using (XmlWriter xmlWriter = XmlWriter.Create(builder, WriterSettings))
                    {
                        // output start of XML
                        xmlWriter.WriteStartDocument();

                        // write root element
                        xmlWriter.WriteStartElement("CTDrawingProperties");

                        // set xmlWritter (passed by reference (ref, out))
                        XmlWriter tempWritter = xmlWriter;

                        // convert all properties
                        _properties.ToXml(ref tempWritter);

                        // end root element
                        xmlWriter.WriteEndElement();

                        // end of document
                        xmlWriter.WriteEndDocument();
                        xmlWriter.Flush();
                        xmlWriter.Close();
                    }

                    // get xml data
                    Xml = builder.ToString();

                    // The file is overwritten only when the produced text is non-empty and valid
                    // XML, so a failed serialization leaves the existing file in place.
                    if (!String.IsNullOrEmpty(Xml) && ValidatorUtils.IsValidXml(Xml))
                        FileUtils.WriteAllTextAndBlockTillFinished(_instanceFileFullname, Xml);

                }
                catch (Exception ex)
                {
                    ServerLogger.Instance.LogError(ex);
                }
            }
        }

        #endregion

        #endregion

    }
}
