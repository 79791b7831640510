using System;
using System.Reflection;
using Common.Lang.Storage;

namespace Common.Lang
{
    /// <summary>
    /// Fills the static string fields of LangApi and LangUi from their language tables. A key
    /// that names no field is skipped; a field with no key keeps its value.
    /// </summary>
    public static class ParseLanguage
    {
        public static void InitLang(params LangCode[] codes)
        {
            foreach (LangCode code in codes)
            {
                Type table = code == LangCode.Api ? typeof(LangApi) : typeof(LangUi);
                foreach (var entry in LangFileStorage.Read(code))
                {
                    FieldInfo field = table.GetField(entry.Key, BindingFlags.Public | BindingFlags.Static);
                    if (field != null && field.FieldType == typeof(string))
                        field.SetValue(null, entry.Value);
                }
            }
        }
    }
}
