using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// The keys of the texts a company's customization of the program names.
    /// </summary>
    public class CompanyCustomizationKeys
    {
        public string MenuTechnicalIndicatorsTitle { get { return "MenuTechnicalIndicatorsTitle"; } }
        public string MenuFinancialIndicatorsTitle { get { return "MenuFinancialIndicatorsTitle"; } }
        public string MenuComparisonIndicatorsTitle { get { return "MenuComparisonIndicatorsTitle"; } }
    }

    public class CompanyCustomizationKeyManager
    {
        private static CompanyCustomizationKeyManager _instance;

        /// <summary>
        /// Lazily created without locking, like the other services.
        /// </summary>
        public static CompanyCustomizationKeyManager Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new CompanyCustomizationKeyManager();
                return _instance;
            }
        }

        private readonly CompanyCustomizationKeys _keys = new CompanyCustomizationKeys();

        public CompanyCustomizationKeys Keys
        {
            get { return _keys; }
        }
    }

    /// <summary>
    /// Gives the text a company's customization sets for a key: the indicator menus' titles.
    /// </summary>
    public class CompanyCustomizationManager
    {
        private static CompanyCustomizationManager _instance;

        public static CompanyCustomizationManager Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new CompanyCustomizationManager();
                return _instance;
            }
        }

        private readonly Dictionary<string, string> _values = new Dictionary<string, string>
        {
            { CompanyCustomizationKeyManager.Instance.Keys.MenuTechnicalIndicatorsTitle, "Technical Indicators" },
            { CompanyCustomizationKeyManager.Instance.Keys.MenuFinancialIndicatorsTitle, "Financial Indicators" },
            { CompanyCustomizationKeyManager.Instance.Keys.MenuComparisonIndicatorsTitle, "Comparison Indicators" }
        };

        /// <summary>
        /// The text for the key; a key the customization does not name is given back as it is.
        /// </summary>
        public string GetCustomizationValue(string key)
        {
            string value;
            return _values.TryGetValue(key, out value) ? value : key;
        }
    }
}
