/*
 * Keeps the technical strategy templates in memory and mirrors them to an XML file in the
 * workspace folder. The Manager singleton builds the instance once. The constructor registers it
 * for name validation and seeds or refreshes the file from an embedded resource. Init then
 * resolves the path and loads the file through ReadTechnicalStrategyTemplatesFromFile and
 * ReadFromFile. Two ordered dictionaries are shared by the members: one maps template id to
 * template, the other maps category to the ids in it. AddNewTechnicalStrategyTemplate and
 * DeleteStrategyTemplate keep both in step and rewrite the whole file through WriteToFile, while
 * the rest look up templates, check name clashes and parse or resolve parameter lists.
 */
using Common;
using Common.ServerLogger;
using TickerChartLive.Services.NameValidator;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.TextTranslation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace TickerChartLive.Services.TechnicalStrategyTemplate
{
    public class TechnicalStrategyTemplateService : INameValidator
    {
        /// <summary>
        /// Template id to cls_TechnicalStrategyTemplateInfo in insertion order, so templates are
        /// listed and written in the order they were loaded or added. Replacing a value by key
        /// keeps its position.
        /// </summary>
        private OrderedDictionary templates;
        /// <summary>
        /// Category name to a List&lt;string&gt; of template ids. A category exists only while its
        /// list is non-empty, because DeleteFromCategories drops it when its last id leaves.
        /// </summary>
        private OrderedDictionary categories;
        /// <summary>
        /// Set to the same workspace path in both CopyFileIfNotExist and Init; every read and write
        /// of the templates file goes through it.
        /// </summary>
        public string PathTechnicalStrategyTemplatesFile { get; private set; }

        private static TechnicalStrategyTemplateService _manager;
        /// <summary>
        /// Creates the single instance lazily on first access. The constructor (registration and
        /// file seeding) finishes before Init loads the file, so the loaded data reflects any file
        /// just copied from the resources.
        /// </summary>
        public static TechnicalStrategyTemplateService Manager
        {
            get
            {
                if (_manager == null)
                {
                    _manager = new TechnicalStrategyTemplateService();
                    _manager.Init();
                }
                return _manager;
            }
        }

        /// <summary>
        /// Resolves the file path, creates its directory if missing, creates empty dictionaries and
        /// fills them from the file. A failure is logged; if it happens before the dictionaries are
        /// created they stay null.
        /// </summary>
        private void Init()
        {
            try
            {
                PathTechnicalStrategyTemplatesFile = WorkSpaceUtils.GetPathWorkSpaces() + Path.DirectorySeparatorChar + FilesPaths.PATH_TECHNICAL_STRATEGY_TEMPLATES;
                FileInfo file = new FileInfo(this.PathTechnicalStrategyTemplatesFile);
                if (file.Directory != null && !file.Directory.Exists)
                {
                    Directory.CreateDirectory(file.Directory.FullName);
                }
                this.templates = new OrderedDictionary();
                this.categories = new OrderedDictionary();
                this.ReadTechnicalStrategyTemplatesFromFile();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// One generator kept for the instance's lifetime and used only by GetNewID.
        /// </summary>
        private Random randomNumGen;
        /// <summary>
        /// Private so instances come only from Manager. Registration with NameValidatorService
        /// happens before any template data is loaded.
        /// </summary>
        private TechnicalStrategyTemplateService()
        {
            this.randomNumGen = new Random();
            //register
            NameValidatorService.Instance.RegisterServiceWithUniqueNameLocally(this);
            //copy file
            this.CopyFileIfNotExist();
        }

        /// <summary>
        /// Seeds the templates file from the embedded resource, decoded as UTF-8. A missing file is
        /// written outright. An existing file whose text length differs from the resource text is
        /// overwritten, unless NeedToShowStrategyTemplate returns true, in which case the existing
        /// file is kept. Only lengths are compared, so a file with different content but the same
        /// length is left as it is.
        /// </summary>
        private void CopyFileIfNotExist()
        {
            try
            {
                this.PathTechnicalStrategyTemplatesFile = WorkSpaceUtils.GetPathWorkSpaces() + Path.DirectorySeparatorChar + FilesPaths.PATH_TECHNICAL_STRATEGY_TEMPLATES;
                string templates =
                Encoding.UTF8.GetString(global::My.Resources.Resources.TechnicalStrategyTemplates);
                if (File.Exists(this.PathTechnicalStrategyTemplatesFile))
                {
                    if (File.ReadAllText(this.PathTechnicalStrategyTemplatesFile).Length != templates.Length)
                    {
                        //file exists but is old version
                        if (!NeedToShowStrategyTemplate())
                        {
                            File.WriteAllText(this.PathTechnicalStrategyTemplatesFile, templates);
                        }
                    }
                }
                else
                {
                    //copy from resources
                    File.WriteAllText(this.PathTechnicalStrategyTemplatesFile, templates);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// True when a file named clsTechnicalStrategyTemplateSimpleScan.cs sits in the
        /// application's startup folder; CopyFileIfNotExist uses it to decide whether an existing
        /// templates file may be replaced. Errors are logged and give false.
        /// </summary>
        public static bool NeedToShowStrategyTemplate()
        {
            try
            {
                return File.Exists(Application.StartupPath + Path.DirectorySeparatorChar + "clsTechnicalStrategyTemplateSimpleScan.cs");
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return false;
        }

        /// <summary>
        /// Loads the file only if it exists and holds more than whitespace. It adds to the current
        /// dictionaries without clearing them, so on a second call ids already stored keep their
        /// current data and only unseen ids are added.
        /// </summary>
        public void ReadTechnicalStrategyTemplatesFromFile()
        {
            try
            {
                FileInfo file = new FileInfo(this.PathTechnicalStrategyTemplatesFile);
                if (file.Exists)
                {
                    string fileContent = File.ReadAllText(file.FullName);
                    if (fileContent.Trim() != "")
                    {
                        this.ReadFromFile(fileContent);
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Parses a flat stream of elements rather than nested TemplateInfo blocks. Each id element
        /// starts a new template, and every following name, equation, parameters, description,
        /// sampleimage or category element is applied to it until the next id. Elements with other
        /// names, such as TemplateInfo and the root, are passed over.
        /// </summary>
        public void ReadFromFile(string xmlString)
        {
            try
            {
                // Drops any text before the root element. If the root tag is absent, IndexOf
                // returns -1, Substring throws, and the exception is logged with nothing loaded.
                xmlString = xmlString.Substring(xmlString.IndexOf("<TechnicalStrategyTemplates>"));
                cls_TechnicalStrategyTemplateInfo templateInfo = null;
                using (XmlTextReader xmlTextReader = new XmlTextReader(new StringReader(xmlString)))
                {
                    // No external resources are resolved while reading.
                    xmlTextReader.XmlResolver = null;
                    while (xmlTextReader.Read())
                    {
                        if (xmlTextReader.IsStartElement())
                        {
                            switch (xmlTextReader.Name)
                            {
                                // For an id already stored, a new object is parsed but never
                                // added, so the first occurrence of an id wins and the later one's
                                // fields are discarded. Its category element still calls
                                // AddToCategories, which lists the id under that category too if
                                // it differs.
                                case "id":
                                    string id = xmlTextReader.ReadString();
                                    templateInfo = new cls_TechnicalStrategyTemplateInfo();
                                    templateInfo.ID = id;
                                    if (!this.templates.Contains(id))
                                    {
                                        this.templates.Add(id, templateInfo);
                                    }
                                    break;
                                // If a field element comes before any id element, templateInfo is
                                // null and the assignment throws. Parsing stops there, and the
                                // templates read so far stay loaded.
                                case "name":
                                    string name = xmlTextReader.ReadString();
                                    templateInfo.Name = name;
                                    break;
                                case "equation":
                                    string equation = xmlTextReader.ReadString();
                                    templateInfo.Equation = equation;
                                    break;
                                case "parameters":
                                    string parameters = xmlTextReader.ReadString();
                                    templateInfo.Parameters = this.StringVariablesToList(parameters);
                                    break;
                                case "description":
                                    string description = xmlTextReader.ReadString();
                                    templateInfo.Description = description;
                                    break;
                                case "sampleimage":
                                    string sampleImageStr = xmlTextReader.ReadString();
                                    // The element text is Base64 image data, the same form
                                    // WriteToFile produces from the bitmap saved as PNG.
                                    byte[] data = ConversionUtils.ToByteArrayFromBase64CharArray(sampleImageStr.ToCharArray(), 0, sampleImageStr.Length);
                                    templateInfo.SampleImage = ConversionUtils.ByteToBitmap(data);
                                    break;
                                // Only this element puts a template into a category, so a template
                                // read without one appears in no category list.
                                case "category":
                                    string category = xmlTextReader.ReadString();
                                    templateInfo.Category = category;
                                    this.AddToCategories(templateInfo.Category, templateInfo.ID);
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Serialises every template in dictionary order as TemplateInfo elements under the root,
        /// in the element order ReadFromFile expects. The document is built in memory first and
        /// written only when the text is non-empty and passes ValidatorUtils.IsValidXml. An
        /// exception while building is logged before any write, leaving the previous file
        /// untouched.
        /// </summary>
        public void WriteToFile()
        {
            try
            {
                FileInfo file = new FileInfo(this.PathTechnicalStrategyTemplatesFile);
                if (file.DirectoryName != null && !Directory.Exists(file.DirectoryName))
                {
                    Directory.CreateDirectory(file.DirectoryName);
                }
                StringBuilder stringBuilder = new StringBuilder();
                using (XmlWriter xmlWriter = XmlWriter.Create(stringBuilder))
                {
                    xmlWriter.WriteStartDocument();
                    xmlWriter.WriteStartElement("TechnicalStrategyTemplates");
                    IEnumerator enumerator = this.templates.Values.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            cls_TechnicalStrategyTemplateInfo templateInfo = (cls_TechnicalStrategyTemplateInfo)enumerator.Current;
                            // A null Parameters list makes the Select in the parameters line
                            // throw; the exception is logged and the file is not written.
                            xmlWriter.WriteStartElement("TemplateInfo");
                            xmlWriter.WriteElementString("id", templateInfo.ID);
                            xmlWriter.WriteElementString("name", templateInfo.Name);
                            xmlWriter.WriteElementString("equation", templateInfo.Equation);
                            // Parameters are joined with '|' and their five fields with "<or>",
                            // the form StringVariablesToList reads back.
                            xmlWriter.WriteElementString("parameters", string.Join("|", templateInfo.Parameters.Select(p => string.Join("<or>", p.Name, p.Description, p.IsBoundedToIndicatorValidValues, p.SourceIndicator_ParameterName, p.DefaultValue))));
                            xmlWriter.WriteElementString("description", templateInfo.Description);
                            // A template without an image gets no sampleimage element, so reading
                            // it back leaves SampleImage unset.
                            if (templateInfo.SampleImage != null)
                            {
                                xmlWriter.WriteElementString("sampleimage", ConversionUtils.ToBase64String(ConversionUtils.BitmapToBytes(templateInfo.SampleImage, ImageFormat.Png)));
                            }
                            xmlWriter.WriteElementString("category", templateInfo.Category);
                            xmlWriter.WriteEndElement();
                        }
                    }
                    finally
                    {
                        IDisposable disposable = enumerator as IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }
                    xmlWriter.WriteEndElement();
                    xmlWriter.Flush();
                }
                string xml = stringBuilder.ToString();
                if (!string.IsNullOrEmpty(xml) && ValidatorUtils.IsValidXml(xml))
                {
                    FileUtils.WriteAllTextAndBlockTillFinished(file.FullName, xml);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Inserts or replaces a template by its ID, keeps the category index in step and saves the
        /// file. For a known id the stored object is replaced in place, keeping its position. If
        /// the category changed, the id is first taken out of the old category, and AddToCategories
        /// then adds it to the new one without duplicating. isNew is set true only for an id that
        /// was not stored before.
        /// </summary>
        public void AddNewTechnicalStrategyTemplate(cls_TechnicalStrategyTemplateInfo templateInfo, out bool isNew)
        {
            isNew = false;
            try
            {
                if (this.templates.Contains(templateInfo.ID))
                {
                    cls_TechnicalStrategyTemplateInfo recentTemplate = (cls_TechnicalStrategyTemplateInfo)this.templates[templateInfo.ID];
                    if (recentTemplate.Category != templateInfo.Category)
                    {
                        this.DeleteFromCategories(recentTemplate.Category, recentTemplate.ID);
                    }
                    this.templates[templateInfo.ID] = templateInfo;
                }
                else
                {
                    this.templates.Add(templateInfo.ID, templateInfo);
                    isNew = true;
                }
                this.AddToCategories(templateInfo.Category, templateInfo.ID);
                this.WriteToFile();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Unknown ids are ignored. The category is read from the stored template while it is still
        /// there. The id then leaves the category index, then the template dictionary, and finally
        /// the file is rewritten.
        /// </summary>
        public void DeleteStrategyTemplate(string id)
        {
            if (!this.templates.Contains(id))
            {
                return;
            }
            string category = ((cls_TechnicalStrategyTemplateInfo)this.templates[id]).Category;
            this.DeleteFromCategories(category, id);
            this.templates.Remove(id);
            this.WriteToFile();
        }

        /// <summary>
        /// Adds the id to the category's list, creating the list on first use. An id already in the
        /// list is not added again, so repeated loads or saves keep each id once per category.
        /// </summary>
        private void AddToCategories(string category, string id)
        {
            if (this.categories.Contains(category))
            {
                if (((List<string>)this.categories[category]).Contains(id))
                {
                    return;
                }
                ((List<string>)this.categories[category]).Add(id);
            }
            else
            {
                List<string> value = new List<string>
                {
                    id
                };
                this.categories.Add(category, value);
            }
        }

        /// <summary>
        /// Removes the id from the category's list and drops the category when its list becomes
        /// empty; for example, removing the only id of a category makes it vanish from
        /// GetAllCategories. Unknown categories or ids are ignored.
        /// </summary>
        private void DeleteFromCategories(string category, string id)
        {
            if (!this.categories.Contains(category))
            {
                return;
            }
            if (!((List<string>)this.categories[category]).Contains(id))
            {
                return;
            }
            ((List<string>)this.categories[category]).Remove(id);
            if (((List<string>)this.categories[category]).Count == 0)
            {
                this.categories.Remove(category);
            }
        }

        /// <summary>
        /// Returns a new list of category names in the order the categories were first added;
        /// changing it does not affect the index.
        /// </summary>
        public List<string> GetAllCategories()
        {
            string[] categoryNames = new string[this.categories.Keys.Count];
            this.categories.Keys.CopyTo(categoryNames, 0);
            return new List<string>(categoryNames);
        }

        /// <summary>
        /// Returns the index's own list of ids rather than a copy, so adding to or removing from it
        /// changes the category index. Returns null for an unknown category.
        /// </summary>
        public List<string> GetTemplatesByCategory(string category)
        {
            if (this.categories.Contains(category))
            {
                return (List<string>)this.categories[category];
            }
            return null;
        }

        /// <summary>
        /// Returns the stored object itself, or null for an unknown id.
        /// </summary>
        public cls_TechnicalStrategyTemplateInfo GetTechnicalStrategyTemplate(string id)
        {
            if (this.templates.Contains(id))
            {
                return (cls_TechnicalStrategyTemplateInfo)this.templates[id];
            }
            return null;
        }

        /// <summary>
        /// Copies the templates into a new list in dictionary order. The list is new, but the
        /// template objects are the stored ones. Returns null only if enumeration throws.
        /// </summary>
        public List<cls_TechnicalStrategyTemplateInfo> GetAllTechnicalStrategyTemplate()
        {
            try
            {
                List<cls_TechnicalStrategyTemplateInfo> list = new List<cls_TechnicalStrategyTemplateInfo>();
                IEnumerator enumerator = this.templates.Values.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        cls_TechnicalStrategyTemplateInfo item = (cls_TechnicalStrategyTemplateInfo)enumerator.Current;
                        list.Add(item);
                    }
                }
                finally
                {
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return null;
        }

        /// <summary>
        /// Reports whether another template already has this name, comparing trimmed, lower-cased
        /// text. The template with the given id is skipped, so a template can keep its own name.
        /// For example, "  RSI Cross" matches a stored "rsi cross" under a different id and gives
        /// true, but gives false under the same id. A null name throws, which is logged, and the
        /// method returns false.
        /// </summary>
        public bool IsNameIsUsed(string id, string templateName)
        {
            try
            {
                IEnumerator enumerator = this.templates.Values.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        cls_TechnicalStrategyTemplateInfo templateInfo = (cls_TechnicalStrategyTemplateInfo)enumerator.Current;
                        if (string.Equals(templateName.Trim().ToLower(), templateInfo.Name.Trim().ToLower()) && templateInfo.ID != id)
                        {
                            return true;
                        }
                    }
                }
                finally
                {
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return false;
        }

        /// <summary>
        /// Picks between two translated messages: one saying the template already exists when the
        /// caller asks for where the name is used, and a short name-in-use message otherwise.
        /// </summary>
        public string GetNameIsUsedErrorMessage(bool includeWhereItIsUsedIn)
        {
            if (includeWhereItIsUsedIn)
            {
                return TcTextTranslation.ArabizingFormText("This template already exists", 83);
            }
            else
            {
                return TcTextTranslation.ArabizingFormText("Name is in use!", 4);
            }
        }

        /// <summary>
        /// Returns a random integer from 0 to 99999 as text; the fallback text is returned only if
        /// generation throws.
        /// </summary>
        public string GetNewID()
        {
            try
            {
                return ConversionUtils.ToString(this.randomNumGen.Next(100000));
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return "lblNone";
        }

        /// <summary>
        /// Linear search for the first variable whose Name equals variableName exactly, case
        /// included. Returns -1 when none matches, or when variables is null, after logging the
        /// exception.
        /// </summary>
        public int GetVariableIndexByName(string variableName, List<cls_TechnicalStrategyTemplatesVariablesInfo> variables)
        {
            try
            {
                for (int i = 0; i < variables.Count; i++)
                {
                    if (variables[i].Name == variableName)
                    {
                        return i;
                    }
                }
            }
            catch (Exception sourceException)
            {
                ServerLogger.Instance.LogError(sourceException);
            }
            return -1;
        }

        /// <summary>
        /// Collects the variable names in list order. Returns null, after logging, if variables is
        /// null.
        /// </summary>
        public List<string> GetAllVariablesName(List<cls_TechnicalStrategyTemplatesVariablesInfo> variables)
        {
            try
            {
                List<string> list = new List<string>();
                foreach (cls_TechnicalStrategyTemplatesVariablesInfo variable in variables)
                {
                    list.Add(variable.Name);
                }
                return list;
            }
            catch (Exception sourceException)
            {
                ServerLogger.Instance.LogError(sourceException);
            }
            return null;
        }

        /// <summary>
        /// Parses the parameters text written by WriteToFile. Entries are split on '|', and each
        /// entry is split on "&lt;or&gt;" into name, description, bounded flag, source indicator
        /// parameter name and default value. For example,
        /// "Len&lt;or&gt;Length&lt;or&gt;true&lt;or&gt;a,b,Period&lt;or&gt;14" yields one variable,
        /// with the flag converted by ConversionUtils.ToBoolean. Entries without exactly five
        /// fields are skipped, so an empty string gives an empty list. Values containing '|' or
        /// "&lt;or&gt;" do not read back as written. On an exception, the variables parsed so far
        /// are returned.
        /// </summary>
        public List<cls_TechnicalStrategyTemplatesVariablesInfo> StringVariablesToList(string strVariables)
        {
            List<cls_TechnicalStrategyTemplatesVariablesInfo> list = new List<cls_TechnicalStrategyTemplatesVariablesInfo>();
            try
            {
                string[] entries = strVariables.Split('|');
                for (int i = 0; i < entries.Length; i++)
                {
                    string[] fields = entries[i].Split(new string[]
                        {"<or>"
                        }, StringSplitOptions.None);
                    if (fields.Length == 5)
                    {
                        list.Add(new cls_TechnicalStrategyTemplatesVariablesInfo(fields[0], fields[1], ConversionUtils.ToBoolean(fields[2]), fields[3], fields[4]));
                    }
                }
            }
            catch (Exception sourceException)
            {
                ServerLogger.Instance.LogError(sourceException);
            }
            return list;
        }

        /// <summary>
        /// Resolves the indicator parameter a variable is bound to. SourceIndicator_ParameterName
        /// must split on commas into exactly three parts, and the first part is not used. The
        /// second part is looked up as a series in AvailableTechnicalIndicators. The third is
        /// matched case-insensitively against the parameter names of that series' parent indicator,
        /// so "x,SeriesKey,period" finds a parameter named Period. Returns null for a wrong part
        /// count, an unknown series or no matching name.
        /// </summary>
        public IndicatorParameter GetIndicatorParameter(cls_TechnicalStrategyTemplatesVariablesInfo variablesInfo)
        {
            string[] nameParts = variablesInfo.SourceIndicator_ParameterName.Split(new char[]
                {','
                });
            if (nameParts.Length != 3)
            {
                return null;
            }
            IndicatorSeries seriesInfo = AvailableTechnicalIndicators.Instance.GetSeriesInfo(nameParts[1]);
            if (seriesInfo == null)
            {
                return null;
            }
            foreach (IndicatorParameter parameter in seriesInfo.ParentIndicator.Parameters)
            {
                if (parameter.Name.ToUpper() == nameParts[2].ToUpper())
                {
                    return parameter;
                }
            }
            return null;
        }

        /// <summary>
        /// Same lookup as GetIndicatorParameter, but hands back the matched parameter's Value in a
        /// one-element array. Returns false for a wrong part count, an unknown series or an
        /// exception. When the series exists but no parameter name matches, it still returns true
        /// with an empty array, so true alone does not mean a value was found.
        /// </summary>
        public bool GetIndicatorParameters(cls_TechnicalStrategyTemplatesVariablesInfo variablesInfo, out string[] parameters)
        {
            parameters = new string[0];
            try
            {
                string[] nameParts = variablesInfo.SourceIndicator_ParameterName.Split(new char[]
                    {','
                    });
                if (nameParts.Length != 3)
                {
                    return false;
                }
                IndicatorSeries indSeries = AvailableTechnicalIndicators.Instance.GetSeriesInfo(nameParts[1]);
                if (indSeries == null)
                {
                    return false;
                }
                foreach (IndicatorParameter parameter in indSeries.ParentIndicator.Parameters)
                {
                    if (parameter.Name.ToUpper() == nameParts[2].ToUpper())
                    {
                        parameters = new string[]
                        {
                            parameter.Value
                        };
                        break;
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                ServerLogger.Instance.LogError(e);
            }
            return false;
        }
    }
}
