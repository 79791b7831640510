using System.Collections.Generic;

namespace TickerChartLive.Services.Localization
{
    /// <summary>
    /// The trading screens' texts looked up by key (such as "TXT_ADVANCED_ORDER_SETTINGS"): the
    /// text stored under the key when the language is loaded, otherwise the given default (or the
    /// key itself).
    /// </summary>
    public class Localization
    {
        private static Localization _instance;

        /// <summary>Texts by key, filled when the language is loaded.</summary>
        public readonly Dictionary<string, string> Texts = new Dictionary<string, string>();

        public static Localization Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new Localization();
                return _instance;
            }
        }

        public string Translate(string key)
        {
            return GetStringOrDefault(key, key);
        }

        /// <summary>The text stored under the key, or the key itself.</summary>
        public static string GetLocalizedWord(string key)
        {
            return Instance.Translate(key);
        }

        public static string GetStringOrDefault(string key, string defaultText)
        {
            string text;
            if (key != null && Instance.Texts.TryGetValue(key, out text))
                return text;
            return defaultText;
        }
    }
}
