/*
 * Keeps a single shared registry of back-testing fields and converts the field names inside
 * formula text between a client form and a server form. Init rebuilds the registry from
 * LoadAvailableFields. The two Convert methods find variable tokens with StringSearchUtil and test
 * each one with IsValidBackTestingField. They resolve a matching field with GetFieldInfo or
 * CreateFieldFromText and write the replacement into the text at the token's offset. The
 * client-to-server direction writes the field's Name, and the server-to-client direction writes
 * its English or Arabic full name with underscores in place of spaces.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Common;
using Common.ServerLogger;
using TickerChartLive.Services.BackTesting;
namespace TickerChartLive.Services.TechnicalStrategy_CustomColumn
{
    public class AvailableBackTestingFields
    {
        /// <summary>
        /// Keyed by each field's Name and kept in the order the fields were added, which is the
        /// order GetAllFields returns.
        /// </summary>
        private OrderedDictionary availableFields;
        private string fieldsXML;


        static AvailableBackTestingFields _instance;
        /// <summary>
        /// Created on first read with an empty registry, so lookups find nothing until Init has
        /// run.
        /// </summary>
        public static AvailableBackTestingFields Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AvailableBackTestingFields();
                }
                return _instance;
            }
        }

        #region constructor
        private AvailableBackTestingFields()
        {
            availableFields = new OrderedDictionary();
            fieldsXML = "";
        }

        #endregion constructor

        #region IInit Members

        public void Init()
        {
            try
            {
                // Replacing the dictionary before loading lets Init run again, because
                // OrderedDictionary.Add throws on a duplicate key. That exception, like any other,
                // is only logged here.
                availableFields = new OrderedDictionary();
                LoadAvailableFields();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Adds three fields, each built from a code and two Arabic strings. Calling this twice
        /// without Init in between throws on the first repeated Name.
        /// </summary>
        public void LoadAvailableFields()
        {
            cls_BackTestingFieldInfo vars = new cls_BackTestingFieldInfo("VARS", "محددات", "محددات");
            availableFields.Add(vars.Name, vars);

            cls_BackTestingFieldInfo buyTrade = new cls_BackTestingFieldInfo("Buy_Trade", "الدخول", "الدخول");
            availableFields.Add(buyTrade.Name, buyTrade);

            cls_BackTestingFieldInfo buyExit = new cls_BackTestingFieldInfo("Exit", "خروج", "خروج");
            availableFields.Add(buyExit.Name, buyExit);
        }

        #endregion IInit Members

        /// <summary>
        /// Compares only Name, upper-cased on both sides. It returns the first match in insertion
        /// order, or null when no field matches.
        /// </summary>
        public cls_BackTestingFieldInfo GetFieldInfo(string fieldName)
        {
            foreach (cls_BackTestingFieldInfo availableField in availableFields.Values)
            {
                if (availableField.Name.ToUpper() == fieldName.ToUpper())
                {
                    return availableField;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns a new list, so a caller that adds or removes items does not change the registry.
        /// </summary>
        public List<cls_BackTestingFieldInfo> GetAllFields()
        {
            List<cls_BackTestingFieldInfo> fieldsList = new List<cls_BackTestingFieldInfo>();
            foreach (cls_BackTestingFieldInfo availableField in availableFields.Values)
            {
                fieldsList.Add(availableField);
            }
            return fieldsList;
        }

        public bool IsValidBackTestingField(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName))
            {
                return false;
            }
            foreach (cls_BackTestingFieldInfo availableField in availableFields.Values)
            {
                // Each of Name, FullName and ArabicFullName is compared with its spaces turned
                // into underscores, ignoring case. A token such as "Full_Name" therefore matches a
                // field whose FullName is "Full Name".
                if (string.Equals(fieldName, availableField.Name.Replace(' ', '_'), StringComparison.InvariantCultureIgnoreCase) ||
                    string.Equals(fieldName, availableField.FullName.Replace(' ', '_'), StringComparison.InvariantCultureIgnoreCase) ||
                    string.Equals(fieldName, availableField.ArabicFullName.Replace(' ', '_'), StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike IsValidBackTestingField, this matches only the two full names and not Name. A
        /// token already written as a Name therefore gets null here and stays unchanged in the
        /// client-to-server conversion.
        /// </summary>
        public cls_BackTestingFieldInfo CreateFieldFromText(string fieldText)
        {
            if (string.IsNullOrEmpty(fieldText))
            {
                return null;
            }
            foreach (cls_BackTestingFieldInfo availableField in availableFields.Values)
            {
                if (string.Equals(fieldText, availableField.FullName.Replace(' ', '_'), StringComparison.InvariantCultureIgnoreCase) ||
                    string.Equals(fieldText, availableField.ArabicFullName.Replace(' ', '_'), StringComparison.InvariantCultureIgnoreCase))
                {
                    return availableField;
                }
            }
            return null;
        }

        public string ConvertClientToServerFormat(string indicatorFormula)
        {
            if (string.IsNullOrEmpty(indicatorFormula))
            {
                return string.Empty;
            }
            try
            {
                KeyValuePair<string, int>[] varsInString = Common.StringSearchUtil.SearchTextForVariables(indicatorFormula);
                // Matches are handled from last to first, so a replacement of a different length
                // only shifts text after earlier offsets. For example, turning a 9-character token
                // at index 20 into a 4-character name moves later text left by 5, but a token at
                // index 4 keeps its offset. This relies on the matches being ordered by position.
                for (int i = varsInString.Length - 1; i >= 0; i--)
                {
                    KeyValuePair<string, int> var = varsInString[i];
                    string VarText = var.Key;
                    if (IsValidBackTestingField(VarText))
                    {
                        cls_BackTestingFieldInfo customField = CreateFieldFromText(VarText);
                        if (customField != null)
                        {
                            // The token's offset and length are used to replace exactly that
                            // occurrence, leaving other copies of the same text alone.
                            indicatorFormula = indicatorFormula.Remove(var.Value, VarText.Length);
                            indicatorFormula = indicatorFormula.Insert(var.Value, customField.Name);
                        }
                    }
                }
                return indicatorFormula;
            }
            catch (Exception ex)
            {
                // After logging, the formula is returned with whatever replacements were done
                // before the exception.
                ServerLogger.Instance.LogError(ex);
            }
            return indicatorFormula;
        }

        public string ConvertServerToClientFormat(string indicatorFormula)
        {
            if (string.IsNullOrEmpty(indicatorFormula))
            {
                return string.Empty;
            }
            try
            {
                KeyValuePair<string, int>[] varsInString = Common.StringSearchUtil.SearchTextForVariables(indicatorFormula);
                for (int i = varsInString.Length - 1; i >= 0; i--)
                {
                    KeyValuePair<string, int> var = varsInString[i];
                    string VarText = var.Key;
                    if (IsValidBackTestingField(VarText))
                    {
                        // Looking up by Name first handles server-form tokens. The fallback also
                        // handles tokens already in either client form, so they are re-rendered in
                        // the current language.
                        cls_BackTestingFieldInfo customField = GetFieldInfo(VarText) ?? CreateFieldFromText(VarText);
                        if (customField != null)
                        {
                            indicatorFormula = indicatorFormula.Remove(var.Value, VarText.Length);
                            // Spaces become underscores so the written name is a single token that
                            // IsValidBackTestingField and CreateFieldFromText accept when it is
                            // converted back.
                            indicatorFormula = indicatorFormula.Insert(var.Value, GlobalFlags.IsArabic ? customField.ArabicFullName.Replace(' ', '_') : customField.FullName.Replace(' ', '_'));
                        }
                    }
                }
                return indicatorFormula;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return indicatorFormula;
        }
    }
}
