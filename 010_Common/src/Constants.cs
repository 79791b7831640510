/*
 * Holds the program's shared constants: streamer field keys, market scope column and action keys,
 * indicator titles, market abbreviations with English and Arabic currency names, category IDs, and
 * login and DDE values. Each currency property reads GlobalFlags.IsArabic on every access and
 * returns either the Arabic or the English constant. GetCurrencyShortName and GetCurrencyLongName
 * map a market abbreviation onto those properties. Because the language flag is read at each
 * lookup rather than cached, a change to GlobalFlags.IsArabic shows up at the next call.
 */
namespace Common {
    public static partial class Constants {

        /// <summary>
        /// Joins the parts of a streamer topic (StringSearchUtil.GetTopicSplittedParts splits on it).
        /// </summary>
        public const char PartsDelimiterChar = '.';

        /// <summary>
        /// Keys of the fields of a time and sales message of the streamer; each field holds one
        /// value per trade.
        /// </summary>
        public static class Fields {
            /// <summary>
            /// Every key's value is the same upper-case text as its member name, so CHANGE_PERCENT
            /// holds "CHANGE_PERCENT".
            /// </summary>
            public const string ID = "ID";
            public const string DATE = "DATE";
            public const string TIME = "TIME";
            public const string LAST = "LAST";
            public const string VALUE = "VALUE";
            public const string VOLUME = "VOLUME";
            public const string CHANGE = "CHANGE";
            public const string CHANGE_PERCENT = "CHANGE_PERCENT";
            public const string BARGAIN_DIRECTION = "BARGAIN_DIRECTION";
            public const string BARGAIN_CONDITION_CODE = "BARGAIN_CONDITION_CODE";
            public const string SPLIT = "SPLIT";
            public const string SPECIAL_TRADE = "SPECIAL_TRADE";
        }

        /// <summary>
        /// These are default width and height values, 885 and 485. The second name is spelled HIGHT
        /// and must be referenced with that spelling.
        /// </summary>
        public const int DEFAULT_FRM_NEW_CONDITION_WIDTH = 885;
        public const int DEFAULT_FRM_NEW_CONDITION_HIGHT = 485;

        // Market scope window: the keys of its grid columns and of its action columns, its
        // "all companies" filter, and the separator of its saved double-click map.
        public const string MSW_COLS_SYMBOL = "SYMBOL";
        /// <summary>
        /// Several column keys share their text with action keys (SYMBOL, LASTTRDPRICE, CHANGE,
        /// CHANGEPERCENT, LASTTRDDATETIME), and MSW_COLS_CHANGE also equals Fields.CHANGE. A bare
        /// string from one of these sets therefore cannot show which set it came from.
        /// </summary>
        public const string MSW_COLS_LASTTRDPRICE = "LASTTRDPRICE";
        public const string MSW_COLS_NETRADE = "NETRADE";
        public const string MSW_COLS_BUYORDERBYORDPRC = "BUYORDERBYORDPRC";
        public const string MSW_COLS_SELLORDERBYORDPRC = "SELLORDERBYORDPRC";
        public const string MSW_COLS_BUYTRADEBYPRC = "BUYTRADEBYPRC";
        public const string MSW_COLS_SELLTRADEBYPRC = "SELLTRADEBYPRC";
        public const string MSW_COLS_NETORDERBYPRC = "NETORDERBYPRC";
        public const string MSW_COLS_NETTRADEBYPRC = "NETTRADEBYPRC";
        public const string MSW_COLS_NETTRADEPERC = "NETTRADEPERC";
        public const string MSW_COLS_NETCHANGE = "NETCHANGE";
        public const string MSW_COLS_NETCHANGEPERC = "NETCHANGEPERC";
        public const string MSW_COLS_CHANGE = "CHANGE";
        public const string MSW_COLS_CHANGEPERCENT = "CHANGEPERCENT";
        public const string MSW_COLS_LASTTRDDATETIME = "LASTTRDDATETIME";
        public const string MSW_ACTIONS_SYMBOL = "SYMBOL";
        public const string MSW_ACTIONS_LASTTRDDATETIME = "LASTTRDDATETIME";
        public const string MSW_ACTIONS_LASTTRDPRICE = "LASTTRDPRICE";
        public const string MSW_ACTIONS_CHANGE = "CHANGE";
        public const string MSW_ACTIONS_CHANGEPERCENT = "CHANGEPERCENT";
        public const string MSW_ACTIONS_TRADE = "TRADE";
        public const string MSW_ACTIONS_TRADEPERC = "TRADEPERC";
        public const string MSW_ACTIONS_VOLUME = "VOLUME";
        public const string MSW_ACTIONS_ACTION = "ACTION";
        public const string MSW_ACTIONS_ACTIONDATETIME = "ACTIONDATETIME";
        public const string MSW_ACTIONS_ACTIONSRC = "ACTIONSRC";
        public const string MSW_ACTIONS_OPEN = "OPEN";
        public const string MSW_ACTIONS_OPENCHANGE = "OPENCHANGE";
        public const string MSW_ACTIONS_OPENCHANGEPERCENT = "OPENCHANGEPERCENT";
        public const string MSW_ACTIONS_CLOSE = "CLOSE";
        public const string MSW_ACTIONS_CLOSECHANGE = "CLOSECHANGE";
        public const string MSW_ACTIONS_CLOSECHANGEPERCENT = "CLOSECHANGEPERCENT";
        /// <summary>
        /// The symbol and the action each get two separate keys, one ending in _HTML and one in
        /// _NO_HTML.
        /// </summary>
        public const string MSW_ACTIONS_SYMBOL_HTML = "SYMBOL_HTML";
        public const string MSW_ACTIONS_SYMBOL_NO_HTML = "SYMBOL_NO_HTML";
        public const string MSW_ACTIONS_ACTION_HTML = "ACTION_HTML";
        public const string MSW_ACTIONS_ACTION_NO_HTML = "ACTION_NO_HTML";
        public const string MSW_ACTIONS_HIGH = "HIGH";
        public const string MSW_ACTIONS_LOW = "LOW";
        /// <summary>
        /// The all-companies filter is the text "-1", not a number, so it must be compared as a
        /// string.
        /// </summary>
        public const string MSW_FILTER_ALLCOMPANIES = "-1";
        public const string SEP2 = ";";

        // Technical signals that the market scope shows, by indicator name.
        public sealed class IndicatorTitle
        {
            /// <summary>
            /// Title has a private setter, so the text given here cannot change after construction.
            /// </summary>
            public IndicatorTitle(string title)
            {
                Title = title;
            }

            public string Title { get; private set; }
        }

        /// <summary>
        /// The first ten indicators are IndicatorTitle objects and the rest are plain strings, so
        /// code that handles both must deal with two types. IndicatorTitle does not override
        /// Equals, so two instances with the same title are unequal under ==; only the shared
        /// static instances below match each other.
        /// </summary>
        public static readonly IndicatorTitle IND_SMA = new IndicatorTitle("Simple Moving Average");
        public static readonly IndicatorTitle IND_EMA = new IndicatorTitle("Exponential Moving Average");
        public static readonly IndicatorTitle IND_MACD = new IndicatorTitle("MACD");
        public static readonly IndicatorTitle IND_BOLLINGER_BANDS = new IndicatorTitle("Bollinger Bands");
        public static readonly IndicatorTitle IND_ENVELOPE = new IndicatorTitle("Envelope");
        public static readonly IndicatorTitle IND_PSAR = new IndicatorTitle("Parabolic SAR");
        public static readonly IndicatorTitle IND_RSI = new IndicatorTitle("RSI");
        public static readonly IndicatorTitle IND_STOCHASTICS = new IndicatorTitle("Stochastics");
        public static readonly IndicatorTitle IND_STOCHASTIC_RSI = new IndicatorTitle("Stochastic RSI");
        public static readonly IndicatorTitle IND_ACC_DIST = new IndicatorTitle("Accumulation Distribution");
        /// <summary>
        /// From here on the titles are const strings that compare as text, and each value is
        /// compiled into every place that uses it.
        /// </summary>
        public const string IND_ALLIGATOR = "Alligator";
        public const string IND_ACCELERATOR_OSCILLATOR = "Accelerator Oscillator";
        public const string IND_AWESOME_OSCILLATOR = "Awesome Oscillator";
        public const string IND_BS_LONG_SHORT = "Buy Sell Long Short";
        public const string IND_BROKEHIGH_LOW = "Broke High Low";
        public const string IND_CCI = "CCI";
        public const string IND_CHAIKIN_OSCIL = "Chaikin Oscillator";
        public const string IND_DONCHAIN_CH = "Donchian Channel";
        public const string IND_GATOR_OSCIL = "Gator Oscillator";
        public const string IND_GUPPY_MULTIPLE = "Guppy Multiple";
        public const string IND_ICHIMOKU = "Ichimoku";
        public const string IND_MONEY_FLOW = "Money Flow";
        public const string IND_MOM = "Momentum";
        public const string IND_ON_BALANCE_VOLUME = "On Balance Volume";
        public const string IND_PRICE_OSCIL = "Price Oscillator";
        public const string IND_ROC = "ROC";
        public const string IND_TRIX = "TRIX";
        public const string IND_ULTIMATE_OSCIL = "Ultimate Oscillator";
        public const string IND_VOLUME = "Volume";
        public const string IND_WAF_AVG_PRICE = "Weighted Average Price";

        // Amman Stock Exchange
        public const string AMMAN_MARKET_ABRV = "ASE";
        /// <summary>
        /// Each market block holds an abbreviation plus short and long currency names in English
        /// and Arabic. The language-neutral properties further down choose between them.
        /// </summary>
        public const string AMMAN_MARKET_CURRENCY_ENGLISH_SHORT_NAME = "JOR";
        public const string AMMAN_MARKET_CURRENCY_ARABIC_SHORT_NAME = "دينار";
        public const string AMMAN_MARKET_CURRENCY_ENGLISH_LONG_NAME = "Jordan Dinnar";
        public const string AMMAN_MARKET_CURRENCY_ARABIC_LONG_NAME = "دينار أردني";

        // Saudi Stock Exchange
        public const string SAUDI_MARKET_ABRV = "TAD";
        /// <summary>
        /// The Saudi block is matched by the abbreviation text "TAD".
        /// </summary>
        public const string SAUDI_MARKET_CURRENCY_ENGLISH_SHORT_NAME = "SAR";
        public const string SAUDI_MARKET_CURRENCY_ARABIC_SHORT_NAME = "ريال";
        public const string SAUDI_MARKET_CURRENCY_ENGLISH_LONG_NAME = "Saudi Riyal";
        public const string SAUDI_MARKET_CURRENCY_ARABIC_LONG_NAME = "ريال سعودي";


        // Dubai Financial Market
        public const string DUBAI_MARKET_ABRV = "DFM";
        /// <summary>
        /// The Dubai values equal the Abu Dhabi values, so "DFM" and "ADX" give identical currency
        /// text in both languages.
        /// </summary>
        public const string DUBAI_MARKET_CURRENCY_ENGLISH_SHORT_NAME = "AED";
        public const string DUBAI_MARKET_CURRENCY_ARABIC_SHORT_NAME = "درهم";
        public const string DUBAI_MARKET_CURRENCY_ENGLISH_LONG_NAME = "Emirati Dirham";
        public const string DUBAI_MARKET_CURRENCY_ARABIC_LONG_NAME = "درهم إماراتي";

        // Abu Dhabi Securities Exchange
        public const string ABU_DHABI_MARKET_ABRV = "ADX";
        /// <summary>
        /// Unlike the other blocks, the Abu Dhabi names have no MARKET_ part, so they are
        /// referenced as ABU_DHABI_CURRENCY_... names.
        /// </summary>
        public const string ABU_DHABI_CURRENCY_ENGLISH_SHORT_NAME = "AED";
        public const string ABU_DHABI_CURRENCY_ARABIC_SHORT_NAME = "درهم";
        public const string ABU_DHABI_CURRENCY_ENGLISH_LONG_NAME = "Emirati Dirham";
        public const string ABU_DHABI_CURRENCY_ARABIC_LONG_NAME = "درهم إماراتي";


        // Kuwait Stock Echange
        public const string KUWAIT_MARKET_ABRV = "KSE";
        /// <summary>
        /// Kuwait's English short name is the word "Fils" rather than a three-letter code like the
        /// other blocks use.
        /// </summary>
        public const string KUWAIT_MARKET_CURRENCY_ENGLISH_SHORT_NAME = "Fils";
        public const string KUWAIT_MARKET_CURRENCY_ARABIC_SHORT_NAME = "فلس";
        public const string KUWAIT_MARKET_CURRENCY_ENGLISH_LONG_NAME = "Kuwaiti Fils";
        public const string KUWAIT_MARKET_CURRENCY_ARABIC_LONG_NAME = "فلس كويتي";

        // Qatar Exchange
        public const string QATAR_MARKET_ABRV = "DSM";
        /// <summary>
        /// GetCurrencyShortName and GetCurrencyLongName match Qatar by the text "DSM".
        /// </summary>
        public const string QATAR_MARKET_CURRENCY_ENGLISH_SHORT_NAME = "QAR";
        public const string QATAR_MARKET_CURRENCY_ARABIC_SHORT_NAME = "ريال";
        public const string QATAR_MARKET_CURRENCY_ENGLISH_LONG_NAME = "Qatari Rial";
        public const string QATAR_MARKET_CURRENCY_ARABIC_LONG_NAME = "ريال قطري";


        // ## Egyption Stock Exchange
        public const string EGYPT_MARKET_ABRV = "EGY";
        /// <summary>
        /// Egypt is matched by "EGY"; its English short and long names are "EGP" and "Egyptian
        /// Pound".
        /// </summary>
        public const string EGYPT_MARKET_CURRENCY_ENGLISH_SHORT_NAME = "EGP";
        public const string EGYPT_MARKET_CURRENCY_ARABIC_SHORT_NAME = "جنيه";
        public const string EGYPT_MARKET_CURRENCY_ENGLISH_LONG_NAME = "Egyptian Pound";
        public const string EGYPT_MARKET_CURRENCY_ARABIC_LONG_NAME = "جنيه مصري";

        // New York Stock Exchange
        public const string USA_MARKET_ABRV = "USA";
        /// <summary>
        /// The USA block is keyed by "USA", which differs from the txtMarket value "US_NY" below,
        /// so the currency lookups return null for "US_NY".
        /// </summary>
        public const string USA_MARKET_CURRENCY_ENGLISH_SHORT_NAME = "USD";
        public const string USA_MARKET_CURRENCY_ARABIC_SHORT_NAME = "دولار";
        public const string USA_MARKET_CURRENCY_ENGLISH_LONG_NAME = "US Dollar";
        public const string USA_MARKET_CURRENCY_ARABIC_LONG_NAME = "دولار أمريكي";

        // Amman Stock Exchange (ASE)
        public static string AMMAN_MARKET_CURRENCY_SHORT_NAME {
            // Reads GlobalFlags.IsArabic on every access. With Arabic on it returns the Arabic
            // short name; otherwise it returns "JOR".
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
            // Uses the same language switch for the long name: English mode yields "Jordan
            // Dinnar", and Arabic mode yields the Arabic long constant.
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
            // GetCurrencyShortName("TAD") arrives here, and with English active it returns "SAR".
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
            // Gives the long Saudi name in the current language; English gives "Saudi Riyal".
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
            // Returns the AED constants, whose text equals Abu Dhabi's, so Dubai and Abu Dhabi
            // show the same currency.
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
            // Gives the long Dubai name; English gives "Emirati Dirham", the same as Abu Dhabi.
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
            // Chooses between Abu Dhabi's own constants. They hold the same text as Dubai's but
            // are separate, so editing one block leaves the other unchanged.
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
            // Gives the long Abu Dhabi name; the branch is chosen again on each read.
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
                // English mode returns "Fils" and Arabic mode the Arabic short constant.
                if (GlobalFlags.IsArabic) {
                    return KUWAIT_MARKET_CURRENCY_ARABIC_SHORT_NAME;
                }
                else {
                    return KUWAIT_MARKET_CURRENCY_ENGLISH_SHORT_NAME;
                }
            }
        }

        public static string KUWAIT_MARKET_CURRENCY_LONG_NAME {
            // English mode returns "Kuwaiti Fils"; this is what GetCurrencyLongName("KSE") yields.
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
                // English mode returns "QAR".
                if (GlobalFlags.IsArabic) {
                    return QATAR_MARKET_CURRENCY_ARABIC_SHORT_NAME;
                }
                else {
                    return QATAR_MARKET_CURRENCY_ENGLISH_SHORT_NAME;
                }
            }
        }

        public static string QATAR_MARKET_CURRENCY_LONG_NAME {
            // English mode returns "Qatari Rial".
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
                // English mode returns "EGP"; GetCurrencyShortName("EGY") reaches this property.
                if (GlobalFlags.IsArabic) {
                    return EGYPT_MARKET_CURRENCY_ARABIC_SHORT_NAME;
                }
                else {
                    return EGYPT_MARKET_CURRENCY_ENGLISH_SHORT_NAME;
                }
            }
        }

        public static string EGYPT_MARKET_CURRENCY_LONG_NAME {
            // English mode returns "Egyptian Pound".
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
                // English mode returns "USD", and only for the abbreviation "USA".
                if (GlobalFlags.IsArabic) {
                    return USA_MARKET_CURRENCY_ARABIC_SHORT_NAME;
                }
                else {
                    return USA_MARKET_CURRENCY_ENGLISH_SHORT_NAME;
                }
            }
        }

        public static string USA_MARKET_CURRENCY_LONG_NAME {
            // English mode returns "US Dollar".
            get {
                if (GlobalFlags.IsArabic) {
                    return USA_MARKET_CURRENCY_ARABIC_LONG_NAME;
                }
                else {
                    return USA_MARKET_CURRENCY_ENGLISH_LONG_NAME;
                }
            }
        }

        public static string GetCurrencyShortName(string marketAbrv) {
            // Null, empty text and "FRX" (the same text as FOREX_MARKET_ABRV) return null before
            // any market is compared.
            if (marketAbrv == null || string.IsNullOrEmpty(marketAbrv) || marketAbrv == "FRX") {
                return null;
            }

            // Comparisons are exact and case-sensitive, so "ase" or " ASE" fall through to null.
            // "ADX" reaches the Abu Dhabi property and returns the same AED text as "DFM".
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

            // Any abbreviation not listed above, such as "US_NY", also gives null, so callers get
            // null both for unknown markets and for those with no currency.
            return null;
        }


        public static string GetCurrencyLongName(string marketAbrv) {
            // Mirrors GetCurrencyShortName branch for branch but returns the long properties, so a
            // market added to one chain must be added to the other as well.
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

            // Unknown abbreviations give null here too. With English active, "TAD" yields "Saudi
            // Riyal" above.
            return null;
        }


        /// <summary>
        /// Category IDs are kept as strings rather than numbers, so a match must be on the exact
        /// text; "303" and " 303" differ.
        /// </summary>
        public const string SAUDI_MARKET_NOMU_CATEGORY_ID = "303";
        public const string SAUDI_MARKET_DERIVATIVES_CATEGORY_ID = "346";
        public const string SAUDI_MARKET_SUKUK_CATEGORY_ID = "391";
        public const string SAUDI_MARKET_REIT_CATEGORY_ID = "299";
        public const string SAUDI_MARKET_RIGHTS_CATEGORY_ID = "241";

        /// <summary>
        /// This is the same text that both currency lookups test as a literal, so they return null
        /// for this market.
        /// </summary>
        public const string FOREX_MARKET_ABRV = "FRX";

        // The market whose companies have no financial reports (as the detailed quote's financials
        // control also skips it).
        public const string txtMarket = "US_NY";

        /// <summary>
        /// The general index category ID is also a string, "5".
        /// </summary>
        public const string GENERAL_INDEX_CATEGORY_ID = "5";

        // The visitor account's stored credentials: a saved login equal to these (or empty) is a
        // visitor login. The DDE service name under which the main window answers quote requests.
        public const string VisitorLogin = "visitor";
        public const string VisitorPassword = "visitor";
        public const string NDde_TickerChart_OnDemand_Service = "TickerChart";
    }
}
