namespace Common {
    /// <summary>
    /// Holds per-exchange codes and currency names in Arabic and English, plus properties that pick
    /// one language from GlobalFlags.IsArabic.
    /// </summary>
    public static class Constants {

        public const int DEFAULT_FRM_NEW_CONDITION_WIDTH = 885;
        public const int DEFAULT_FRM_NEW_CONDITION_HIGHT = 485;

        // Amman Stock Exchange
        public const string AMMAN_MARKET_ABRV = "ASE";
        public const string AMMAN_MARKET_CURRENCY_ENGLISH_SHORT_NAME = "JOR";
        public const string AMMAN_MARKET_CURRENCY_ARABIC_SHORT_NAME = "دينار";
        public const string AMMAN_MARKET_CURRENCY_ENGLISH_LONG_NAME = "Jordan Dinnar";
        public const string AMMAN_MARKET_CURRENCY_ARABIC_LONG_NAME = "دينار أردني";

        // Saudi Stock Exchange
        public const string SAUDI_MARKET_ABRV = "TAD";
        public const string SAUDI_MARKET_CURRENCY_ENGLISH_SHORT_NAME = "SAR";
        public const string SAUDI_MARKET_CURRENCY_ARABIC_SHORT_NAME = "ريال";
        public const string SAUDI_MARKET_CURRENCY_ENGLISH_LONG_NAME = "Saudi Riyal";
        public const string SAUDI_MARKET_CURRENCY_ARABIC_LONG_NAME = "ريال سعودي";


        // Dubai Financial Market
        public const string DUBAI_MARKET_ABRV = "DFM";
        public const string DUBAI_MARKET_CURRENCY_ENGLISH_SHORT_NAME = "AED";
        public const string DUBAI_MARKET_CURRENCY_ARABIC_SHORT_NAME = "درهم";
        public const string DUBAI_MARKET_CURRENCY_ENGLISH_LONG_NAME = "Emirati Dirham";
        public const string DUBAI_MARKET_CURRENCY_ARABIC_LONG_NAME = "درهم إماراتي";

        // Abu Dhabi Securities Exchange
        public const string ABU_DHABI_MARKET_ABRV = "ADX";
        public const string ABU_DHABI_CURRENCY_ENGLISH_SHORT_NAME = "AED";
        public const string ABU_DHABI_CURRENCY_ARABIC_SHORT_NAME = "درهم";
        public const string ABU_DHABI_CURRENCY_ENGLISH_LONG_NAME = "Emirati Dirham";
        public const string ABU_DHABI_CURRENCY_ARABIC_LONG_NAME = "درهم إماراتي";


        // Kuwait Stock Echange
        public const string KUWAIT_MARKET_ABRV = "KSE";
        public const string KUWAIT_MARKET_CURRENCY_ENGLISH_SHORT_NAME = "Fils";
        public const string KUWAIT_MARKET_CURRENCY_ARABIC_SHORT_NAME = "فلس";
        public const string KUWAIT_MARKET_CURRENCY_ENGLISH_LONG_NAME = "Kuwaiti Fils";
        public const string KUWAIT_MARKET_CURRENCY_ARABIC_LONG_NAME = "فلس كويتي";

        // Qatar Exchange
        public const string QATAR_MARKET_ABRV = "DSM";
        public const string QATAR_MARKET_CURRENCY_ENGLISH_SHORT_NAME = "QAR";
        public const string QATAR_MARKET_CURRENCY_ARABIC_SHORT_NAME = "ريال";
        public const string QATAR_MARKET_CURRENCY_ENGLISH_LONG_NAME = "Qatari Rial";
        public const string QATAR_MARKET_CURRENCY_ARABIC_LONG_NAME = "ريال قطري";


        // ## Egyption Stock Exchange
        public const string EGYPT_MARKET_ABRV = "EGY";
        public const string EGYPT_MARKET_CURRENCY_ENGLISH_SHORT_NAME = "EGP";
        public const string EGYPT_MARKET_CURRENCY_ARABIC_SHORT_NAME = "جنيه";
        public const string EGYPT_MARKET_CURRENCY_ENGLISH_LONG_NAME = "Egyptian Pound";
        public const string EGYPT_MARKET_CURRENCY_ARABIC_LONG_NAME = "جنيه مصري";

        // New York Stock Exchange
        public const string USA_MARKET_ABRV = "USA";
        public const string USA_MARKET_CURRENCY_ENGLISH_SHORT_NAME = "USD";
        public const string USA_MARKET_CURRENCY_ARABIC_SHORT_NAME = "دولار";
        public const string USA_MARKET_CURRENCY_ENGLISH_LONG_NAME = "US Dollar";
        public const string USA_MARKET_CURRENCY_ARABIC_LONG_NAME = "دولار أمريكي";

        // Amman Stock Exchange (ASE)
        public static string AMMAN_MARKET_CURRENCY_SHORT_NAME {
            get {
                if (GlobalFlags.IsArabic) {
                    return AMMAN_MARKET_CURRENCY_ARABIC_SHORT_NAME;
                }
                else {
                    return AMMAN_MARKET_CURRENCY_ENGLISH_SHORT_NAME;
                }
            }
        }

        public static string AMMAN_MARKET_CURRENCY_LONG_NAME {
            get {
                if (GlobalFlags.IsArabic) {
                    return AMMAN_MARKET_CURRENCY_ARABIC_LONG_NAME;
                }
                else {
                    return AMMAN_MARKET_CURRENCY_ENGLISH_LONG_NAME;
                }
            }
        }
        public static string SAUDI_MARKET_CURRENCY_SHORT_NAME {
            get {
                if (GlobalFlags.IsArabic) {
                    return SAUDI_MARKET_CURRENCY_ARABIC_SHORT_NAME;
                }
                else {
                    return SAUDI_MARKET_CURRENCY_ENGLISH_SHORT_NAME;
                }
            }
        }

        public static string SAUDI_MARKET_CURRENCY_LONG_NAME {
            get {
                if (GlobalFlags.IsArabic) {
                    return SAUDI_MARKET_CURRENCY_ARABIC_LONG_NAME;
                }
                else {
                    return SAUDI_MARKET_CURRENCY_ENGLISH_LONG_NAME;
                }
            }
        }

        // Dubai Financial Market (DFM)
        public static string DUBAI_MARKET_CURRENCY_SHORT_NAME {
            get {
                if (GlobalFlags.IsArabic) {
                    return DUBAI_MARKET_CURRENCY_ARABIC_SHORT_NAME;
                }
                else {
                    return DUBAI_MARKET_CURRENCY_ENGLISH_SHORT_NAME;
                }
            }
        }

        public static string DUBAI_MARKET_CURRENCY_LONG_NAME {
            get {
                if (GlobalFlags.IsArabic) {
                    return DUBAI_MARKET_CURRENCY_ARABIC_LONG_NAME;
                }
                else {
                    return DUBAI_MARKET_CURRENCY_ENGLISH_LONG_NAME;
                }
            }
        }





        // Abu Dhabi Securities Exchange (ADX)
        public static string ABU_DHABI_CURRENCY_SHORT_NAME {
            get {
                if (GlobalFlags.IsArabic) {
                    return ABU_DHABI_CURRENCY_ARABIC_SHORT_NAME;
                }
                else {
                    return ABU_DHABI_CURRENCY_ENGLISH_SHORT_NAME;
                }
            }
        }

        public static string ABU_DHABI_CURRENCY_LONG_NAME {
            get {
                if (GlobalFlags.IsArabic) {
                    return ABU_DHABI_CURRENCY_ARABIC_LONG_NAME;
                }
                else {
                    return ABU_DHABI_CURRENCY_ENGLISH_LONG_NAME;
                }
            }
        }



        // Kuwait Stock Echange (KSE)
        public static string KUWAIT_MARKET_CURRENCY_SHORT_NAME {
            get {
                if (GlobalFlags.IsArabic) {
                    return KUWAIT_MARKET_CURRENCY_ARABIC_SHORT_NAME;
                }
                else {
                    return KUWAIT_MARKET_CURRENCY_ENGLISH_SHORT_NAME;
                }
            }
        }

        public static string KUWAIT_MARKET_CURRENCY_LONG_NAME {
            get {
                if (GlobalFlags.IsArabic) {
                    return KUWAIT_MARKET_CURRENCY_ARABIC_LONG_NAME;
                }
                else {
                    return KUWAIT_MARKET_CURRENCY_ENGLISH_LONG_NAME;
                }
            }
        }



        // Qatar Exchange
        public static string QATAR_MARKET_CURRENCY_SHORT_NAME {
            get {
                if (GlobalFlags.IsArabic) {
                    return QATAR_MARKET_CURRENCY_ARABIC_SHORT_NAME;
                }
                else {
                    return QATAR_MARKET_CURRENCY_ENGLISH_SHORT_NAME;
                }
            }
        }

        public static string QATAR_MARKET_CURRENCY_LONG_NAME {
            get {
                if (GlobalFlags.IsArabic) {
                    return QATAR_MARKET_CURRENCY_ARABIC_LONG_NAME;
                }
                else {
                    return QATAR_MARKET_CURRENCY_ENGLISH_LONG_NAME;
                }
            }
        }


        // ## Egyption Stock Exchange
        public static string EGYPT_MARKET_CURRENCY_SHORT_NAME {
            get {
                if (GlobalFlags.IsArabic) {
                    return EGYPT_MARKET_CURRENCY_ARABIC_SHORT_NAME;
                }
                else {
                    return EGYPT_MARKET_CURRENCY_ENGLISH_SHORT_NAME;
                }
            }
        }

        public static string EGYPT_MARKET_CURRENCY_LONG_NAME {
            get {
                if (GlobalFlags.IsArabic) {
                    return EGYPT_MARKET_CURRENCY_ARABIC_LONG_NAME;
                }
                else {
                    return EGYPT_MARKET_CURRENCY_ENGLISH_LONG_NAME;
                }
            }
        }

        // New York Stock Exchange
        public static string USA_MARKET_CURRENCY_SHORT_NAME {
            get {
                if (GlobalFlags.IsArabic) {
                    return USA_MARKET_CURRENCY_ARABIC_SHORT_NAME;
                }
                else {
                    return USA_MARKET_CURRENCY_ENGLISH_SHORT_NAME;
                }
            }
        }

        public static string USA_MARKET_CURRENCY_LONG_NAME {
            get {
                if (GlobalFlags.IsArabic) {
                    return USA_MARKET_CURRENCY_ARABIC_LONG_NAME;
                }
                else {
                    return USA_MARKET_CURRENCY_ENGLISH_LONG_NAME;
                }
            }
        }

        /// <summary>
        /// Maps an exchange code to its short currency name in the current UI language. The match
        /// is exact and case-sensitive, so "ase" finds nothing.
        /// </summary>
        public static string GetCurrencyShortName(string marketAbrv) {
            // Null, empty and the forex code FRX all return null, because forex rows have no
            // single currency. The null check is also what keeps the comparisons below from
            // running on null.
            if (marketAbrv == null || string.IsNullOrEmpty(marketAbrv) || marketAbrv == "FRX") {
                return null;
            }

            if (marketAbrv == AMMAN_MARKET_ABRV) {
                return AMMAN_MARKET_CURRENCY_SHORT_NAME;
            }
            else if (marketAbrv == SAUDI_MARKET_ABRV) {
                return SAUDI_MARKET_CURRENCY_SHORT_NAME;
            }
            else if (marketAbrv == DUBAI_MARKET_ABRV) {
                return DUBAI_MARKET_CURRENCY_SHORT_NAME;
            }
            else if (marketAbrv == ABU_DHABI_MARKET_ABRV) {
                return ABU_DHABI_CURRENCY_SHORT_NAME;
            }
            else if (marketAbrv == KUWAIT_MARKET_ABRV) {
                return KUWAIT_MARKET_CURRENCY_SHORT_NAME;
            }
            else if (marketAbrv == QATAR_MARKET_ABRV) {
                return QATAR_MARKET_CURRENCY_SHORT_NAME;
            }
            else if (marketAbrv == EGYPT_MARKET_ABRV) {
                return EGYPT_MARKET_CURRENCY_SHORT_NAME;
            }
            else if (marketAbrv == USA_MARKET_ABRV) {
                return USA_MARKET_CURRENCY_SHORT_NAME;
            }

            // An unknown code returns null rather than throwing, so callers must handle null.
            return null;
        }


        /// <summary>
        /// Same mapping and null rules as GetCurrencyShortName, but returns the long name.
        /// </summary>
        public static string GetCurrencyLongName(string marketAbrv) {
            if (marketAbrv == null || string.IsNullOrEmpty(marketAbrv) || marketAbrv == "FRX") {
                return null;
            }

            if (marketAbrv == AMMAN_MARKET_ABRV) {
                return AMMAN_MARKET_CURRENCY_LONG_NAME;
            }
            else if (marketAbrv == SAUDI_MARKET_ABRV) {
                return SAUDI_MARKET_CURRENCY_LONG_NAME;
            }
            else if (marketAbrv == DUBAI_MARKET_ABRV) {
                return DUBAI_MARKET_CURRENCY_LONG_NAME;
            }
            else if (marketAbrv == ABU_DHABI_MARKET_ABRV) {
                return ABU_DHABI_CURRENCY_LONG_NAME;
            }
            else if (marketAbrv == KUWAIT_MARKET_ABRV) {
                return KUWAIT_MARKET_CURRENCY_LONG_NAME;
            }
            else if (marketAbrv == QATAR_MARKET_ABRV) {
                return QATAR_MARKET_CURRENCY_LONG_NAME;
            }
            else if (marketAbrv == EGYPT_MARKET_ABRV) {
                return EGYPT_MARKET_CURRENCY_LONG_NAME;
            }
            else if (marketAbrv == USA_MARKET_ABRV) {
                return USA_MARKET_CURRENCY_LONG_NAME;
            }

            return null;
        }


        public const string SAUDI_MARKET_NOMU_CATEGORY_ID = "303";
        public const string SAUDI_MARKET_DERIVATIVES_CATEGORY_ID = "346";
        public const string SAUDI_MARKET_SUKUK_CATEGORY_ID = "391";
        public const string SAUDI_MARKET_REIT_CATEGORY_ID = "299";
        public const string SAUDI_MARKET_RIGHTS_CATEGORY_ID = "241";

        /// <summary>
        /// GetCurrencyShortName and GetCurrencyLongName compare against the literal "FRX" rather
        /// than this constant, so keep the two in step.
        /// </summary>
        public const string FOREX_MARKET_ABRV = "FRX";

        public const string GENERAL_INDEX_CATEGORY_ID = "5";
    }
}
