/*
 * Keeps the named conditional formats, sets of value rules that pick a cell's colors, text or
 * image, for the whole app, keyed by ID in one shared dictionary. Init must run first: it resolves
 * the workspace file paths, reads the secured file and then the non-secured file (JSON preferred,
 * older XML as fallback), and seeds a default format when neither exists. Every add or delete
 * rewrites only the non-secured formats to the JSON default file. ProcessingCondition matches a
 * cell value against a format's rules in order, with PrepareValue turning both sides into numbers.
 * Import and export go through a dialog and ImportExportHandler.
 */
using Common;
using Common.ServerLogger;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using TickerChartLive.Services.ImportExport;
using TickerChartLive.Services.NameValidator;
using TickerChartLive.Services.TickerChartFiles;
using TickerChartLive.Views.Dialogs.ConditionalFormatting;
using TickerChartLive.Views.Screens.MarketWatch;
using ObtaRia;

namespace TickerChartLive.Services.ConditionalFormatting
{
    public class ConditionalFormattingService : INameValidator
    {
        /// <summary>
        /// Single shared instance, built on first read of Instance.
        /// </summary>
        private static ConditionalFormattingService instance;
        /// <summary>
        /// Source for GetNewID.
        /// </summary>
        private System.Random _random;
        /// <summary>
        /// Becomes true once a secured file has been read, even when its content fails validation;
        /// Init resets it.
        /// </summary>
        private bool _isSecured = false;
        /// <summary>
        /// Built once in the constructor and added to the dictionary only when no stored file
        /// exists.
        /// </summary>
        private ConditionalFormattingInfo _defaultFormat;
        /// <summary>
        /// Formats keyed by their ID. It stays null until Init runs, so dictionary-based members
        /// called earlier throw.
        /// </summary>
        private Dictionary<string, ConditionalFormattingInfo> _conditionalFormats;
        /// <summary>
        /// The two JSON paths are the current format; the two old paths point to older XML files,
        /// read only when the JSON file of the same kind is absent.
        /// </summary>
        private string _readJsonDefaultFilePath;
        private string _readJsonSecuredFilePath;
        private string _readOldDefaultFilePath;
        private string _readOldSecuredFilePath;
        /// <summary>
        /// Lazily creates the instance, so the constructor's registration and default-format setup
        /// happen on first access.
        /// </summary>
        public static ConditionalFormattingService Instance
        {
            get
            {
                if (instance == null)
                    instance = new ConditionalFormattingService();
                return instance;
            }
        }

        /// <summary>
        /// Registers with the name validator before Init has built the dictionary, so a name check
        /// made that early would meet a null dictionary in IsNameIsUsed.
        /// </summary>
        private ConditionalFormattingService()
        {
            _random = new Random();
            NameValidatorService.Instance.RegisterServiceWithUniqueNameLocally(this);
            InitDefaultConditionalFormats();
        }

        /// <summary>
        /// Pipit_Pro and Demo_Pro give 0, Trial gives int.MaxValue, and any other login type falls
        /// through to 0.
        /// </summary>
        public int MaxAllowedConditionFormats
        {
            get
            {
                switch (GlobalFlags.LoginType)
                {
                    case AppLoginType.Pipit_Pro:
                    case AppLoginType.Demo_Pro:
                        return 0;
                    case AppLoginType.Trial:
                        return int.MaxValue;
                }
                return 0;
            }
        }

        /// <summary>
        /// Open-dialog filter: the XML and JSON single-format extensions, plus an all-files entry
        /// for older files.
        /// </summary>
        public string ConditionalFormatImportFileExtentionFilter
        {
            get
            {
                return string.Format("Conditional Format|*{0};*{1} or old version files |*.*", Common.FilesPaths.LIVE_SINGLE_CONDITIONAL_FORMATTING_EXTENSION, Common.FilesPaths.LIVE_JSON_SINGLE_CONDITIONAL_FORMATTING_EXTENSION);
            }
        }

        /// <summary>
        /// Save-dialog filter, offering only the JSON single-format extension.
        /// </summary>
        public string ConditionalFormatExportFileExtentionFilter
        {
            get
            {
                return string.Format("TickerChart Live Conditional Format|*{0}", Common.FilesPaths.LIVE_JSON_SINGLE_CONDITIONAL_FORMATTING_EXTENSION);
            }
        }

        public bool IsSecured
        {
            get { return _isSecured; }
            set { _isSecured = value; }
        }

        /// <summary>
        /// Builds the "Default" format with ID "1", two Equal rules that show image 39 and image
        /// 46, with theme colors taken when the service is constructed.
        /// </summary>
        private void InitDefaultConditionalFormats()
        {
            _defaultFormat = new ConditionalFormattingInfo();
            _defaultFormat.ID = "1";
            _defaultFormat.Name = "Default";

            FormatInfo positiveFormattingInfo = new FormatInfo();
            positiveFormattingInfo.ConditionType = ConditionTypeEnum.Equal;
            // "N/A", the stored mark of an empty value, is read as 0 by PrepareValue (and shown as
            // "0" by the editor), so this rule matches a cell whose value is 0.
            positiveFormattingInfo.ConditionValue1 = "N/A";
            positiveFormattingInfo.ConditionValue2 = "";
            positiveFormattingInfo.ApplyWay = FormattingTypeEnum.Image;
            positiveFormattingInfo.BackColorValue = ObtaRia.Main.CurrentTheme.Positive_BackColor;
            positiveFormattingInfo.ForeColorValue = ObtaRia.Main.CurrentTheme.ColorPicker_default_BackColor;
            positiveFormattingInfo.TextValue = "";
            positiveFormattingInfo.ImageIndex = 39;
            _defaultFormat.ConditionalFormats.Add(positiveFormattingInfo);

            FormatInfo negativeFormattingInfo = new FormatInfo();
            negativeFormattingInfo.ConditionType = ConditionTypeEnum.Equal;
            negativeFormattingInfo.ConditionValue1 = "N/A";
            negativeFormattingInfo.ConditionValue2 = "";
            negativeFormattingInfo.ApplyWay = FormattingTypeEnum.Image;
            negativeFormattingInfo.BackColorValue = ObtaRia.Main.CurrentTheme.Negative_BackColor;
            negativeFormattingInfo.ForeColorValue = ObtaRia.Main.CurrentTheme.ColorPicker_default_BackColor;
            negativeFormattingInfo.TextValue = "";
            negativeFormattingInfo.ImageIndex = 46;
            _defaultFormat.ConditionalFormats.Add(negativeFormattingInfo);
        }

        /// <summary>
        /// Resets the secured flag and the dictionary, so a second call reloads from disk and drops
        /// unsaved in-memory changes. Errors are logged, not thrown.
        /// </summary>
        public void Init()
        {
            try
            {
                IsSecured = false;
                _conditionalFormats = new Dictionary<string, ConditionalFormattingInfo>();
                _readJsonDefaultFilePath = WorkSpaceUtils.GetPathAccordingToWorkSpace(Common.FilesPaths.PATH_JSON_CONDITIONAL_FORMATTING_DEFAULT);
                _readJsonSecuredFilePath = Common.WorkSpaceUtils.GetPathAccordingToWorkSpace(Common.FilesPaths.PATH_JSON_CONDITIONAL_FORMATTING_SECURED);
                _readOldDefaultFilePath = WorkSpaceUtils.GetPathAccordingToWorkSpace(Common.FilesPaths.PATH_CONDITIONAL_FORMATTING_DEFAULT);
                _readOldSecuredFilePath = Common.WorkSpaceUtils.GetPathAccordingToWorkSpace(Common.FilesPaths.PATH_CONDITIONAL_FORMATTING_SECURED);
                // this line is for migration where the path is not in user data folder
                var fi = new System.IO.FileInfo(_readOldDefaultFilePath);
                // Creates the old default file's folder if missing, so later writes into that
                // location have a folder.
                if (!fi.Directory.Exists) System.IO.Directory.CreateDirectory(fi.Directory.FullName);


                ReadConditionFormats();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Returns a random ID from 0 to 99999 as a string.
        /// </summary>
        public string GetNewID()
        {
            return Common.ConversionUtils.ToString(_random.Next(100000));
        }

        /// <summary>
        /// Appends _1, _2, … to the original name, not to the previous try, until the validator
        /// stops reporting a clash; for example, with "Alerts" and "Alerts_1" taken it returns
        /// "Alerts_2". The ID lets a format keep its own name.
        /// </summary>
        public string InsureUniqueName(string originalName, string conditionalFormattingID = "-1")
        {
            var resName = originalName;
            string messageForGrowl;
            var index = 0;
            while (NameValidatorService.Instance.IsNameUsed(this, conditionalFormattingID, resName, out messageForGrowl))
                resName = string.Format("{0}_{1}", originalName, ++index);
            return resName;
        }

        /// <summary>
        /// Fails when more distinct formats are in use than MaxAllowedConditionFormats; with a
        /// limit of 0 any non-empty set fails and an empty set passes.
        /// </summary>
        public bool IsConditionalFormatsAuthorized(System.Collections.Generic.HashSet<string> usedFormats)
        {
            if (usedFormats.Count > MaxAllowedConditionFormats)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// If the ID exists and both formats give the same string from ConversionUtils.ToString, it
        /// returns without writing and isNew stays false; otherwise it replaces or adds the entry
        /// and rewrites the non-secured file.
        /// </summary>
        public void AddConditionalFormat(string ID, ConditionalFormattingInfo formatInfo, out bool isNew)
        {
            isNew = false;
            if (_conditionalFormats.ContainsKey(ID))
            {
                if (string.Equals(Common.ConversionUtils.ToString(formatInfo), Common.ConversionUtils.ToString(_conditionalFormats[ID])))
                    return;
                else
                {
                    _conditionalFormats[ID] = formatInfo;
                }
            }
            else
            {
                isNew = true;
                _conditionalFormats.Add(ID, formatInfo);
            }

            WriteConditionFormats();
        }

        /// <summary>
        /// Unknown IDs are ignored and cause no write.
        /// </summary>
        public void DeleteConditionalFormat(string ID)
        {
            if (_conditionalFormats.ContainsKey(ID))
            {
                _conditionalFormats.Remove(ID);
                WriteConditionFormats();
            }
        }

        /// <summary>
        /// Returns null for an unknown ID.
        /// </summary>
        public ConditionalFormattingInfo GetConditionalFormatFromID(string id)
        {
            if (_conditionalFormats.ContainsKey(id))
            {
                return _conditionalFormats[id];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// With the flag false, formats read from the secured file are left out.
        /// </summary>
        public List<ConditionalFormattingInfo> GetAllConditionalFormats(bool includeSecureConditionalFormats)
        {
            var results = new List<ConditionalFormattingInfo>();
            foreach (var conditionalFormat in _conditionalFormats.Values)
            {
                if ((includeSecureConditionalFormats == true) || (conditionalFormat.IsSecured == false))
                    results.Add(conditionalFormat);
            }
            return results;
        }

        /// <summary>
        /// Copies the keys so callers can change the dictionary while walking the result.
        /// </summary>
        public List<string> GetAllConditionalFormatKeys()
        {
            List<string> results = new List<string>();
            foreach (string key in _conditionalFormats.Keys)
            {
                results.Add(key);
            }
            return results;
        }

        /// <summary>
        /// Compares trimmed, lower-cased names and skips the entry with the same ID, so renaming a
        /// format to its own name does not count as a clash. A null formatName throws.
        /// </summary>
        public bool IsNameIsUsed(string id, string formatName)
        {
            foreach (ConditionalFormattingInfo format in _conditionalFormats.Values)
            {
                if (string.Equals(formatName.Trim().ToLower(), format.Name.Trim().ToLower()) && (!string.Equals(id, format.ID)))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Picks one of two fixed messages by the flag and passes it through the translation
        /// helper.
        /// </summary>
        public string GetNameIsUsedErrorMessage(bool includeWhereItIsUsedIn)
        {
            if (includeWhereItIsUsedIn == true)
                return TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("הִמְרָה תנאי שימוש מתפרץ אינו ניתן להתמרה.", 81);
            else
                return TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("שם תנאי פורמט זה כבר קיים, אנא בחר שם אחר", 4);
        }

        /// <summary>
        /// הבודק האם תנאי העיצוב קיים במראות שוק
        /// </summary>
        public bool IsConditionFormatUsedInMarketWatch(string id)
        {
            // Delegates the check to the market watch screen.
            return MarketWatchScreen.IsConditionalFormatUsedInMarketWatch(id);
        }

        public bool IsConditionalFormatExist(string id)
        {
            return _conditionalFormats.ContainsKey(id);
        }

        /// <summary>
        /// These column keys never get conditional formatting: the method returns null for them
        /// before looking up the format.
        /// </summary>
        public FormatInfo ProcessingCondition(string conditionalFormattingID, string colKey, string value)
        {
            if (string.Equals(colKey, "BS_Change_Ratio") || string.Equals(colKey, "Change_Ratio") || string.Equals(colKey, "TS_Change_Ratio") || string.Equals(colKey, "BS_Change_Value") || string.Equals(colKey, "Last_Value") || string.Equals(colKey, "Security_Type"))
                return null;
            ConditionalFormattingInfo conditionalFormating = GetConditionalFormatFromID(conditionalFormattingID);
            if (conditionalFormating == null)
                return null;
            else
                return ProcessingCondition(value, conditionalFormating);
        }

        /// <summary>
        /// Same lookup without a column filter; an unknown ID gives null.
        /// </summary>
        public FormatInfo ProcessingCondition(string conditionalFormattingID, string value)
        {
            ConditionalFormattingInfo conditionalFormating = GetConditionalFormatFromID(conditionalFormattingID);
            if (conditionalFormating == null)
                return null;
            else
                return ProcessingCondition(value, conditionalFormating);
        }

        /// <summary>
        /// Rules are tried in list order and the first match wins, so order in ConditionalFormats
        /// decides which rule applies. For example, value "1500" against [GreaterThan "k", LessThan
        /// "0"] becomes 1500 &gt; 1000 and returns the first rule. Empty values and
        /// "Wait_For_Updates" get no formatting.
        /// </summary>
        public static FormatInfo ProcessingCondition(string value, ConditionalFormattingInfo conditionalFormat)
        {
            if (string.IsNullOrEmpty(value) || string.Equals(value, "Wait_For_Updates"))
                return null;
            double val = PrepareValue(value);
            for (int i = 0; i < conditionalFormat.ConditionalFormats.Count; i++)
            {
                FormatInfo conditionFormat = conditionalFormat.ConditionalFormats[i];
                double value1 = PrepareValue(conditionFormat.ConditionValue1);
                double value2;
                switch (conditionFormat.ConditionType)
                {
                    case ConditionTypeEnum.GreaterThan:
                        if (val > value1)
                            return conditionFormat;
                        break;
                    case ConditionTypeEnum.GreaterEqual:
                        if (val >= value1)
                            return conditionFormat;
                        break;
                    case ConditionTypeEnum.LessThan:
                        if (val < value1)
                            return conditionFormat;
                        break;
                    case ConditionTypeEnum.LessEqual:
                        if (val <= value1)
                            return conditionFormat;
                        break;
                    case ConditionTypeEnum.Equal:
                        if (val == value1)
                            return conditionFormat;
                        break;
                    case ConditionTypeEnum.NotEqual:
                        if (val != value1)
                            return conditionFormat;
                        break;
                    case ConditionTypeEnum.FromTo:
                        // FromTo is inclusive at both ends: with 10 and 20, a value of 20 matches,
                        // and if the second bound is below the first, nothing matches.
                        value2 = PrepareValue(conditionFormat.ConditionValue2);

                        if (val >= value1 && val <= value2)
                            return conditionFormat;
                        break;
                }
            }

            return null;
        }

        public static double PrepareValue(string value)
        {
            string realValue = "0";
            if (!string.IsNullOrEmpty(value))
                realValue = value.ToLower();
            switch (realValue)
            {
                case "mb":
                    realValue = "1000000";
                    break;
                case "b":
                    realValue = "1000000000";
                    break;
                case "k":
                    realValue = "1000";
                    break;
                case "t":
                    realValue = "1000000000000";
                    break;
            }
            return Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(realValue);
        }

        /// <summary>
        /// Both waiting markers are cleared first, so they return false. Otherwise only numeric
        /// text or the word "mb" passes; the other words PrepareValue accepts (b, k, t) are
        /// rejected here.
        /// </summary>
        public static bool IsValidString(string value)
        {
            if (string.Equals(value, "Wait_For_Updates", System.StringComparison.InvariantCultureIgnoreCase))
                value = "";
            if (string.Equals(value, "Wait_for_Update", System.StringComparison.InvariantCultureIgnoreCase))
                value = "";
            if (string.IsNullOrEmpty(value)
                || !Common.ConversionUtils.IsNumeric(value)
                && !string.Equals(value.ToLower(), "mb")
                && !string.Equals(value.ToLower(), "wait_for_update"))
                return false;
            return true;
        }

        #region Inner functions
        /// <summary>
        /// Prefers the JSON secured file and falls back to the old one; null when neither exists.
        /// </summary>
        private string GetExistingSecuredPath
        {
            get
            {
                if (System.IO.File.Exists(_readJsonSecuredFilePath))
                    return _readJsonSecuredFilePath;
                if (File.Exists(_readOldSecuredFilePath))
                    return _readOldSecuredFilePath;
                return null;
            }
        }
        /// <summary>
        /// Same preference for the non-secured file: JSON first, then the old file, else null.
        /// </summary>
        private string GetExistingDefaultPath
        {
            get
            {
                if (System.IO.File.Exists(_readJsonDefaultFilePath))
                    return _readJsonDefaultFilePath;
                if (File.Exists(_readOldDefaultFilePath))
                    return _readOldDefaultFilePath;
                return null;
            }
        }
        /// <summary>
        /// With no file of either kind, it seeds the default format and writes it. Otherwise it
        /// reads both and adds them to the dictionary.
        /// </summary>
        private void ReadConditionFormats()
        {
            try
            {
                var securedFilePath = GetExistingSecuredPath;
                var nonSecuredFilePath = GetExistingDefaultPath;

                if (string.IsNullOrEmpty(securedFilePath) && string.IsNullOrEmpty(nonSecuredFilePath))
                {
                    LoadDefaultConditionFormats();
                    return;
                }
                // Secured formats are added to the list before non-secured ones, so on a shared ID
                // the secured one is kept.
                List<ConditionalFormattingInfo> allConditionFormats = new List<ConditionalFormattingInfo>();
                FileInfo securedFileInfo = null;
                if (!string.IsNullOrEmpty(securedFilePath))
                {
                    securedFileInfo = new FileInfo(securedFilePath);
                    if (securedFileInfo.Exists == true)
                    {
                        allConditionFormats.AddRange(GetSecuredConditionFormatsFromFile(securedFileInfo));
                    }
                }

                FileInfo nonSecuredFileInfo = null;
                if (!string.IsNullOrEmpty(nonSecuredFilePath))
                {
                    nonSecuredFileInfo = new FileInfo(nonSecuredFilePath);
                    if (nonSecuredFileInfo.Exists == true)
                    {
                        allConditionFormats.AddRange(GetNonSecuredConditionFormatsFromFile(nonSecuredFileInfo));
                    }
                }


                foreach (ConditionalFormattingInfo cFormat in allConditionFormats)
                {
                    // Duplicate IDs keep the first entry and later ones are dropped silently.
                    if (!_conditionalFormats.ContainsKey(cFormat.ID))
                        _conditionalFormats.Add(cFormat.ID, cFormat);
                }
                // When the non-secured data came from the older-extension file, it is written back
                // as JSON. From then on GetExistingDefaultPath finds the JSON file first, so the
                // old file is no longer read.
                if ((nonSecuredFileInfo != null) && (nonSecuredFileInfo.Exists) && (nonSecuredFileInfo.Extension.Equals(Common.FilesPaths.LIVE_CONDITIONALFORMATTING_EXTENSION)))
                {
                    WriteConditionFormats();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void LoadDefaultConditionFormats()
        {
            _conditionalFormats.Add(_defaultFormat.ID, _defaultFormat);
            WriteConditionFormats();
        }

        /// <summary>
        /// Content that IsValidEncryptedFile rejects gives an empty list; accepted content comes
        /// back through the out parameter and replaces the raw text.
        /// </summary>
        private List<ConditionalFormattingInfo> GetSecuredConditionFormatsFromFile(FileInfo securedFileInfo)
        {
            IsSecured = true;
            try
            {
                string fileContent = File.ReadAllText(securedFileInfo.FullName);

                if (!TickerChartFilesService.IsValidEncryptedFile(fileContent, out fileContent))
                {
                    return new List<ConditionalFormattingInfo>();
                }

                if (securedFileInfo.Extension.Equals(Common.FilesPaths.LIVE_JSON_SECURED_CONDITIONALFORMATTING_EXTENSION))
                {
                    // Drops everything before the first "[" so only the JSON array is parsed. With
                    // no "[" present, Substring(-1) throws and the method logs the error and
                    // returns an empty list.
                    fileContent = fileContent.Substring(fileContent.IndexOf("["));
                    return GetConditionFormatsFromJsonContent(fileContent, true);
                }
                else
                {
                    // Same trimming for XML up to the first "<", with the same failure path when
                    // none is found.
                    fileContent = fileContent.Substring(fileContent.IndexOf("<"));
                    return GetConditionFormatsFromXmlContent(fileContent, true);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return new List<ConditionalFormattingInfo>();
        }

        /// <summary>
        /// The JSON extension selects the JSON parser; any other extension is read as XML. Read
        /// errors are logged and give an empty list.
        /// </summary>
        private List<ConditionalFormattingInfo> GetNonSecuredConditionFormatsFromFile(FileInfo nonSecuredFileInfo)
        {
            try
            {
                string fileContent = File.ReadAllText(nonSecuredFileInfo.FullName);

                if (nonSecuredFileInfo.Extension.Equals(Common.FilesPaths.LIVE_JSON_CONDITIONALFORMATTING_EXTENSION))
                {
                    return GetConditionFormatsFromJsonContent(fileContent, false);
                }
                else
                {
                    return GetConditionFormatsFromXmlContent(fileContent, false);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return new List<ConditionalFormattingInfo>();
        }

        /// <summary>
        /// Expects a JSON array of formats and stamps each with the given secured flag, since that
        /// flag is set here from the source file rather than taken from the content. Any parse
        /// error gives an empty list.
        /// </summary>
        private List<ConditionalFormattingInfo> GetConditionFormatsFromJsonContent(string fileContent, bool isSecured)
        {
            try
            {
                if (string.IsNullOrEmpty(fileContent))
                    return new List<ConditionalFormattingInfo>();

                var result = JToken.Parse(fileContent).ToObject<List<ConditionalFormattingInfo>>();
                foreach (var item in result)
                    item.IsSecured = isSecured;
                return result;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return new List<ConditionalFormattingInfo>();
        }

        /// <summary>
        /// Also used for single-format imports. Any error, such as a malformed record, discards
        /// every format parsed so far and returns an empty list.
        /// </summary>
        public List<ConditionalFormattingInfo> GetConditionFormatsFromXmlContent(string fileContent, bool isSecured)
        {
            try
            {
                if (string.IsNullOrEmpty(fileContent))
                    return new List<ConditionalFormattingInfo>();

                ConditionalFormattingInfo currentConditionFormat = null;
                List<ConditionalFormattingInfo> allConditionalFormats = new List<ConditionalFormattingInfo>();
                using (XmlTextReader reader = new XmlTextReader(new System.IO.StringReader(fileContent)))
                {
                    // DTDs are ignored and no resolver is set, so the reader does not fetch
                    // outside entities.
                    reader.DtdProcessing = DtdProcessing.Ignore;
                    reader.XmlResolver = null;
                    while (reader.Read())
                    {
                        if (reader.IsStartElement())
                        {
                            switch (reader.Name)
                            {
                                case "ConditionalFormattingStart":
                                    // Each start element opens a new format, built from the
                                    // element's text. Name and rule elements then apply to it, so
                                    // one that appears before any start element hits a null and
                                    // fails the whole read.
                                    currentConditionFormat = new ConditionalFormattingInfo(reader.ReadString());
                                    currentConditionFormat.IsSecured = isSecured;
                                    allConditionalFormats.Add(currentConditionFormat);
                                    break;
                                case "ConditionalFormattingNameStart":
                                    string readedName = reader.ReadString();
                                    currentConditionFormat.Name = readedName;
                                    break;
                                case "ConditionalFormatStart":
                                    // Rules are separated by '|' and their fields by ','. Each
                                    // rule needs at least eight fields: int, text, text, int, two
                                    // ARGB color ints, text, int. With fewer, the index throws,
                                    // and a comma inside a text field shifts the fields that
                                    // follow.
                                    string[] textConditionalStartSplit = reader.ReadString().Split(new char[] { '|' });
                                    for (int i = 0; i < textConditionalStartSplit.Length; i++)
                                    {
                                        string[] formatInfoSplit = textConditionalStartSplit[i].Split(new char[] { ',' });
                                        currentConditionFormat.ConditionalFormats.Add(new FormatInfo(Common.ConversionUtils.ToInt(formatInfoSplit[0]), formatInfoSplit[1], formatInfoSplit[2], Common.ConversionUtils.ToInt(formatInfoSplit[3]), Color.FromArgb(Common.ConversionUtils.ToInt(formatInfoSplit[4])), Color.FromArgb(Common.ConversionUtils.ToInt(formatInfoSplit[5])), formatInfoSplit[6], Common.ConversionUtils.ToInt(formatInfoSplit[7])));
                                    }
                                    break;
                            }
                        }
                    }
                }
                return allConditionalFormats;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return new List<ConditionalFormattingInfo>();
        }

        /// <summary>
        /// Only non-secured formats are written, and always to the JSON default path; the secured
        /// file is never written here. Failures are logged and not thrown, so memory and disk can
        /// differ afterward.
        /// </summary>
        private void WriteConditionFormats()
        {
            try
            {
                List<ConditionalFormattingInfo> nonSecuredConditionFormats = new List<ConditionalFormattingInfo>();
                FileInfo defaultFileInfo = new FileInfo(_readJsonDefaultFilePath);
                // Creates the folder first, since the write goes into it.
                if (!System.IO.Directory.Exists(defaultFileInfo.DirectoryName))
                    System.IO.Directory.CreateDirectory(defaultFileInfo.DirectoryName);

                foreach (ConditionalFormattingInfo cFormat in _conditionalFormats.Values)
                {
                    if (!cFormat.IsSecured)
                    {
                        nonSecuredConditionFormats.Add(cFormat);
                    }
                }

                var newJson = JToken.FromObject(nonSecuredConditionFormats);
                Common.FileUtils.WriteAllTextAndBlockTillFinished(_readJsonDefaultFilePath, newJson.ToString());
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion Inner functions

        #region export\ import
        /// <summary>
        /// Returns null when the file is missing, the dialog is not confirmed with OK, or an error
        /// is logged. Only the JSON single-format extension is handed to the dialog as JSON; every
        /// other extension counts as XML.
        /// </summary>
        public ConditionalFormattingInfo ImportConditionalFormat(IWin32Window parent, string filePath)
        {
            try
            {
                FileInfo selectedFileInfo = new FileInfo(filePath);
                if (!selectedFileInfo.Exists)
                    return null;
                string fileContent = File.ReadAllText(filePath);

                ImportConditionalFormattingDialog dlg = new ImportConditionalFormattingDialog();
                dlg.FileContent = fileContent;
                dlg.FileExtension = selectedFileInfo.Extension.Equals(Common.FilesPaths.LIVE_JSON_SINGLE_CONDITIONAL_FORMATTING_EXTENSION) ? FileExtension.Json : FileExtension.Xml;
                if (dlg.ShowDialog(parent) == DialogResult.OK)
                    return dlg.ImportedFormat;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return null;
        }

        /// <summary>
        /// For XML, only the first format in the content is returned, marked non-secured; JSON is
        /// handed to ImportExportHandler. No result or an error gives null.
        /// </summary>
        public ConditionalFormattingInfo ParseExportedConditionalFormatFileContent(string fileContent, FileExtension curFileExtension)
        {
            try
            {
                switch (curFileExtension)
                {
                    case FileExtension.Xml:
                        List<ConditionalFormattingInfo> result = GetConditionFormatsFromXmlContent(fileContent, false);
                        if (result.Count > 0)
                            return result[0];
                        break;

                    case FileExtension.Json:
                        return ImportExportHandler.ImportConditionalFormat(fileContent);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return null;
        }

        /// <summary>
        /// Passes the format and target path straight to ImportExportHandler.
        /// </summary>
        public void ExportConditionalFormat(ConditionalFormattingInfo curConditionFormat, string destinationFilePath)
        {
            ImportExportHandler.ExportConditionalFormat(curConditionFormat, destinationFilePath);
        }
        #endregion
    }
}
