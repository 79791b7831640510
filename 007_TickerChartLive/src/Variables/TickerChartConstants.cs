/*
 * Holds three parallel sets of string constants for the market scope's signals: 38 signal keys
 * (C_SIGNALKEY_), 90 values that the signals can take (C_SIGNALVALUE_), and one formula constant
 * for each key (C_SIGNALEQUATION_). A nested Strings class holds the index symbol. No member here
 * links a key to its values; the link rests on the strings alone, so each string's exact spelling,
 * underscores and letter case form the contract. All members are const, so their values are built
 * into calling code when that code is compiled.
 */
namespace TickerChartLive.Variables
{
    /// <summary>
    /// The market scope's technical signals (AvailableSignals): the key of each signal, the
    /// values it can take and its formula. Keys and values are the names of their members
    /// without the C_SIGNALKEY_ / C_SIGNALVALUE_ prefix. The signals' formulas are not in the
    /// first commit: each stands empty, so a signal names no indicators to draw on a chart.
    /// </summary>
    public static class TickerChartConstants
    {
        /// <summary>
        /// The keys are sorted by name. Several key strings are prefixes of other keys, so a match
        /// by prefix or by substring can catch more than one signal. For example, "CROSS_KIJUN_SEN"
        /// is the start of "CROSS_KIJUN_SEN_DOWN", and "CROSS_ZERO_DISTANCE" is the start of
        /// "CROSS_ZERO_DISTANCE_TYPE_TWO".
        /// </summary>
        public const string C_SIGNALKEY_CONVERGENCE = "CONVERGENCE";
        /// <summary>
        /// "COVER_CROSS_100_150MA" contains "CROSS_100_150MA". A substring test for the cross keys
        /// would therefore also find this cover key and its two values,
        /// COVER_CROSS_100_150MA_BOTTOM and _TOP.
        /// </summary>
        public const string C_SIGNALKEY_COVER_CROSS_100_150MA = "COVER_CROSS_100_150MA";
        public const string C_SIGNALKEY_COVER_KIJUN_SEN = "COVER_KIJUN_SEN";
        public const string C_SIGNALKEY_COVER_MA_EMA_20_70 = "COVER_MA_EMA_20_70";
        public const string C_SIGNALKEY_COVER_MA_EMA_25_89 = "COVER_MA_EMA_25_89";
        public const string C_SIGNALKEY_COVER_MA_EMA_5_20 = "COVER_MA_EMA_5_20";
        public const string C_SIGNALKEY_COVER_OBOSCONV = "COVER_OBOSCONV";
        /// <summary>
        /// Down and up are two separate keys here, not two values of one key. Each key string
        /// begins all its values, which add _BOTTOM or _TOP: for example, "CROSS_100_150MA_DOWN"
        /// gives "CROSS_100_150MA_DOWN_TOP".
        /// </summary>
        public const string C_SIGNALKEY_CROSS_100_150MA_DOWN = "CROSS_100_150MA_DOWN";
        public const string C_SIGNALKEY_CROSS_100_150MA_UP = "CROSS_100_150MA_UP";
        public const string C_SIGNALKEY_CROSS_90_LEVEL = "CROSS_90_LEVEL";
        public const string C_SIGNALKEY_CROSS_DELAY_LEVEL = "CROSS_DELAY_LEVEL";
        /// <summary>
        /// No value string starts with "CROSS_HIGH_LOW". The value strings nearest by name are
        /// "CROSS_HIGH_UP" and "CROSS_LOW_Down", so a value cannot be traced back to this key by
        /// its prefix.
        /// </summary>
        public const string C_SIGNALKEY_CROSS_HIGH_LOW = "CROSS_HIGH_LOW";
        /// <summary>
        /// Every value beginning "CROSS_KIJUN_SEN_UP_" or "CROSS_KIJUN_SEN_DOWN_" also begins with
        /// this key's string. A prefix test on "CROSS_KIJUN_SEN" therefore matches all eight of
        /// them, including the four that begin with the next key, "CROSS_KIJUN_SEN_DOWN".
        /// </summary>
        public const string C_SIGNALKEY_CROSS_KIJUN_SEN = "CROSS_KIJUN_SEN";
        public const string C_SIGNALKEY_CROSS_KIJUN_SEN_DOWN = "CROSS_KIJUN_SEN_DOWN";
        /// <summary>
        /// The double underscore before DOWN and UP belongs to the string. The values that follow
        /// this key keep it as well: "CROSS_MA_EMA_20_70__DOWN" leads to
        /// "CROSS_MA_EMA_20_70__DOWN_TOP". Dropping one underscore gives a different string.
        /// </summary>
        public const string C_SIGNALKEY_CROSS_MA_EMA_20_70__DOWN = "CROSS_MA_EMA_20_70__DOWN";
        public const string C_SIGNALKEY_CROSS_MA_EMA_20_70__UP = "CROSS_MA_EMA_20_70__UP";
        public const string C_SIGNALKEY_CROSS_MA_EMA_25_89__DOWN = "CROSS_MA_EMA_25_89__DOWN";
        public const string C_SIGNALKEY_CROSS_MA_EMA_25_89__UP = "CROSS_MA_EMA_25_89__UP";
        public const string C_SIGNALKEY_CROSS_MA_EMA_5_20__DOWN = "CROSS_MA_EMA_5_20__DOWN";
        public const string C_SIGNALKEY_CROSS_MA_EMA_5_20__UP = "CROSS_MA_EMA_5_20__UP";
        /// <summary>
        /// As with CROSS_HIGH_LOW, no value starts with "CROSS_MINMAX". The value strings nearest
        /// by name are "CROSS_MAX_UP" and "CROSS_MIN_Down".
        /// </summary>
        public const string C_SIGNALKEY_CROSS_MINMAX = "CROSS_MINMAX";
        public const string C_SIGNALKEY_CROSS_SIGNAL_LEVEL = "CROSS_SIGNAL_LEVEL";
        /// <summary>
        /// The values under this name carry TYPE_ONE or TYPE_TWO. "CROSS_ZERO_DISTANCE" is the
        /// start of all four of them and of the key CROSS_ZERO_DISTANCE_TYPE_TWO. A prefix test on
        /// this key therefore also matches the TYPE_TWO key and its _UP and _Down values.
        /// </summary>
        public const string C_SIGNALKEY_CROSS_ZERO_DISTANCE = "CROSS_ZERO_DISTANCE";
        public const string C_SIGNALKEY_CROSS_ZERO_DISTANCE_TYPE_TWO = "CROSS_ZERO_DISTANCE_TYPE_TWO";
        public const string C_SIGNALKEY_CROSS_ZERO_LEVEL = "CROSS_ZERO_LEVEL";
        public const string C_SIGNALKEY_OVERBOUGHT_OVERSOLD_B_HHV = "OVERBOUGHT_OVERSOLD_B_HHV";
        public const string C_SIGNALKEY_OVERBOUGHT_OVERSOLD_B_LLV = "OVERBOUGHT_OVERSOLD_B_LLV";
        public const string C_SIGNALKEY_OVERBOUGHT_OVERSOLD_MAXMIN_LEVEL = "OVERBOUGHT_OVERSOLD_MAXMIN_LEVEL";
        /// <summary>
        /// Each TECHNICAL_SIGNAL_ key has exactly two value strings, made of the key plus "_UP" or
        /// "_Down": for example, "TECHNICAL_SIGNAL_PTC" gives "TECHNICAL_SIGNAL_PTC_UP" and
        /// "TECHNICAL_SIGNAL_PTC_Down".
        /// </summary>
        public const string C_SIGNALKEY_TECHNICAL_SIGNAL_DTS = "TECHNICAL_SIGNAL_DTS";
        public const string C_SIGNALKEY_TECHNICAL_SIGNAL_EXTRA1 = "TECHNICAL_SIGNAL_EXTRA1";
        public const string C_SIGNALKEY_TECHNICAL_SIGNAL_EXTRA2 = "TECHNICAL_SIGNAL_EXTRA2";
        public const string C_SIGNALKEY_TECHNICAL_SIGNAL_EXTRA3 = "TECHNICAL_SIGNAL_EXTRA3";
        public const string C_SIGNALKEY_TECHNICAL_SIGNAL_NOT = "TECHNICAL_SIGNAL_NOT";
        public const string C_SIGNALKEY_TECHNICAL_SIGNAL_PTC = "TECHNICAL_SIGNAL_PTC";
        public const string C_SIGNALKEY_TECHNICAL_SIGNAL_PTR = "TECHNICAL_SIGNAL_PTR";
        public const string C_SIGNALKEY_TECHNICAL_SIGNAL_RAW = "TECHNICAL_SIGNAL_RAW";
        public const string C_SIGNALKEY_TECHNICAL_SIGNAL_TOP = "TECHNICAL_SIGNAL_TOP";
        public const string C_SIGNALKEY_TECHNICAL_SIGNAL_URI = "TECHNICAL_SIGNAL_URI";

        /// <summary>
        /// The values are sorted by name. Up is always spelled "UP", but down appears both as
        /// "_Down" (CROSS_90_LEVEL_Down, TECHNICAL_SIGNAL_DTS_Down) and as "_DOWN"
        /// (COVER_OBOSCONV_DOWN, CROSS_100_150MA_DOWN_TOP). A case-sensitive comparison tells the
        /// two spellings apart, and changing either spelling changes the value itself.
        /// </summary>
        public const string C_SIGNALVALUE_CONVERGENCE_Down_Fade = "CONVERGENCE_Down_Fade";
        /// <summary>
        /// The two values of this group differ in the case of their suffix as well:
        /// "CONVERGENCE_Down_Fade" against "CONVERGENCE_UP_FADE".
        /// </summary>
        public const string C_SIGNALVALUE_CONVERGENCE_UP_FADE = "CONVERGENCE_UP_FADE";
        public const string C_SIGNALVALUE_COVER_CROSS_100_150MA_BOTTOM = "COVER_CROSS_100_150MA_BOTTOM";
        public const string C_SIGNALVALUE_COVER_CROSS_100_150MA_TOP = "COVER_CROSS_100_150MA_TOP";
        /// <summary>
        /// COVER_KIJUN_SEN has four value strings: DOWN or UP, each followed by BOTTOM or TOP. All
        /// four begin with the key's string.
        /// </summary>
        public const string C_SIGNALVALUE_COVER_KIJUN_SEN_DOWN_BOTTOM = "COVER_KIJUN_SEN_DOWN_BOTTOM";
        public const string C_SIGNALVALUE_COVER_KIJUN_SEN_DOWN_TOP = "COVER_KIJUN_SEN_DOWN_TOP";
        public const string C_SIGNALVALUE_COVER_KIJUN_SEN_UP_BOTTOM = "COVER_KIJUN_SEN_UP_BOTTOM";
        public const string C_SIGNALVALUE_COVER_KIJUN_SEN_UP_TOP = "COVER_KIJUN_SEN_UP_TOP";
        /// <summary>
        /// BOTTOM follows a single underscore, but this group's TOP value, the next line, follows
        /// two ("COVER_MA_EMA_20_70__TOP"). The same holds for the 25_89 and 5_20 groups, so
        /// building the TOP string from the BOTTOM one by swapping the last word gives a string
        /// that is not here.
        /// </summary>
        public const string C_SIGNALVALUE_COVER_MA_EMA_20_70_BOTTOM = "COVER_MA_EMA_20_70_BOTTOM";
        public const string C_SIGNALVALUE_COVER_MA_EMA_20_70__TOP = "COVER_MA_EMA_20_70__TOP";
        public const string C_SIGNALVALUE_COVER_MA_EMA_25_89_BOTTOM = "COVER_MA_EMA_25_89_BOTTOM";
        public const string C_SIGNALVALUE_COVER_MA_EMA_25_89__TOP = "COVER_MA_EMA_25_89__TOP";
        public const string C_SIGNALVALUE_COVER_MA_EMA_5_20_BOTTOM = "COVER_MA_EMA_5_20_BOTTOM";
        public const string C_SIGNALVALUE_COVER_MA_EMA_5_20__TOP = "COVER_MA_EMA_5_20__TOP";
        /// <summary>
        /// In the COVER_OBOSCONV, OVERBOUGHT_OVERSOLD_B_HHV and OVERBOUGHT_OVERSOLD_B_LLV groups,
        /// ExtraBool1 appears only after the up value and ExtraBool2 only after the down value.
        /// Each group thus has four strings: the plain down and up values and one ExtraBool form of
        /// each.
        /// </summary>
        public const string C_SIGNALVALUE_COVER_OBOSCONV_DOWN = "COVER_OBOSCONV_DOWN";
        public const string C_SIGNALVALUE_COVER_OBOSCONV_DOWN_ExtraBool2 = "COVER_OBOSCONV_DOWN_ExtraBool2";
        public const string C_SIGNALVALUE_COVER_OBOSCONV_UP = "COVER_OBOSCONV_UP";
        public const string C_SIGNALVALUE_COVER_OBOSCONV_UP_ExtraBool1 = "COVER_OBOSCONV_UP_ExtraBool1";
        public const string C_SIGNALVALUE_CROSS_100_150MA_DOWN_BOTTOM = "CROSS_100_150MA_DOWN_BOTTOM";
        public const string C_SIGNALVALUE_CROSS_100_150MA_DOWN_TOP = "CROSS_100_150MA_DOWN_TOP";
        public const string C_SIGNALVALUE_CROSS_100_150MA_UP_BOTTOM = "CROSS_100_150MA_UP_BOTTOM";
        public const string C_SIGNALVALUE_CROSS_100_150MA_UP_TOP = "CROSS_100_150MA_UP_TOP";
        public const string C_SIGNALVALUE_CROSS_90_LEVEL_Down = "CROSS_90_LEVEL_Down";
        public const string C_SIGNALVALUE_CROSS_90_LEVEL_UP = "CROSS_90_LEVEL_UP";
        public const string C_SIGNALVALUE_CROSS_DELAY_LEVEL_Down = "CROSS_DELAY_LEVEL_Down";
        public const string C_SIGNALVALUE_CROSS_DELAY_LEVEL_UP = "CROSS_DELAY_LEVEL_UP";
        public const string C_SIGNALVALUE_CROSS_HIGH_UP = "CROSS_HIGH_UP";
        public const string C_SIGNALVALUE_CROSS_KIJUN_SEN_DOWN_BOTTOM = "CROSS_KIJUN_SEN_DOWN_BOTTOM";
        public const string C_SIGNALVALUE_CROSS_KIJUN_SEN_DOWN_BREAK_ABOVE = "CROSS_KIJUN_SEN_DOWN_BREAK_ABOVE";
        public const string C_SIGNALVALUE_CROSS_KIJUN_SEN_DOWN_BREAK_BELOW = "CROSS_KIJUN_SEN_DOWN_BREAK_BELOW";
        public const string C_SIGNALVALUE_CROSS_KIJUN_SEN_DOWN_TOP = "CROSS_KIJUN_SEN_DOWN_TOP";
        public const string C_SIGNALVALUE_CROSS_KIJUN_SEN_UP_BOTTOM = "CROSS_KIJUN_SEN_UP_BOTTOM";
        public const string C_SIGNALVALUE_CROSS_KIJUN_SEN_UP_BREAK_ABOVE = "CROSS_KIJUN_SEN_UP_BREAK_ABOVE";
        public const string C_SIGNALVALUE_CROSS_KIJUN_SEN_UP_BREAK_BELOW = "CROSS_KIJUN_SEN_UP_BREAK_BELOW";
        public const string C_SIGNALVALUE_CROSS_KIJUN_SEN_UP_TOP = "CROSS_KIJUN_SEN_UP_TOP";
        public const string C_SIGNALVALUE_CROSS_LOW_Down = "CROSS_LOW_Down";
        public const string C_SIGNALVALUE_CROSS_MAX_UP = "CROSS_MAX_UP";
        public const string C_SIGNALVALUE_CROSS_MA_EMA_20_70__DOWN_BOTTOM = "CROSS_MA_EMA_20_70__DOWN_BOTTOM";
        public const string C_SIGNALVALUE_CROSS_MA_EMA_20_70__DOWN_TOP = "CROSS_MA_EMA_20_70__DOWN_TOP";
        public const string C_SIGNALVALUE_CROSS_MA_EMA_20_70__UP_BOTTOM = "CROSS_MA_EMA_20_70__UP_BOTTOM";
        public const string C_SIGNALVALUE_CROSS_MA_EMA_20_70__UP_TOP = "CROSS_MA_EMA_20_70__UP_TOP";
        public const string C_SIGNALVALUE_CROSS_MA_EMA_25_89__DOWN_BOTTOM = "CROSS_MA_EMA_25_89__DOWN_BOTTOM";
        public const string C_SIGNALVALUE_CROSS_MA_EMA_25_89__DOWN_TOP = "CROSS_MA_EMA_25_89__DOWN_TOP";
        public const string C_SIGNALVALUE_CROSS_MA_EMA_25_89__UP_BOTTOM = "CROSS_MA_EMA_25_89__UP_BOTTOM";
        public const string C_SIGNALVALUE_CROSS_MA_EMA_25_89__UP_TOP = "CROSS_MA_EMA_25_89__UP_TOP";
        public const string C_SIGNALVALUE_CROSS_MA_EMA_5_20__DOWN_BOTTOM = "CROSS_MA_EMA_5_20__DOWN_BOTTOM";
        public const string C_SIGNALVALUE_CROSS_MA_EMA_5_20__DOWN_TOP = "CROSS_MA_EMA_5_20__DOWN_TOP";
        public const string C_SIGNALVALUE_CROSS_MA_EMA_5_20__UP_BOTTOM = "CROSS_MA_EMA_5_20__UP_BOTTOM";
        public const string C_SIGNALVALUE_CROSS_MA_EMA_5_20__UP_TOP = "CROSS_MA_EMA_5_20__UP_TOP";
        public const string C_SIGNALVALUE_CROSS_MIN_Down = "CROSS_MIN_Down";
        public const string C_SIGNALVALUE_CROSS_SIGNAL_LEVEL_Down = "CROSS_SIGNAL_LEVEL_Down";
        public const string C_SIGNALVALUE_CROSS_SIGNAL_LEVEL_UP = "CROSS_SIGNAL_LEVEL_UP";
        /// <summary>
        /// TYPE_ONE appears only in these value strings; there is no key with TYPE_ONE.
        /// </summary>
        public const string C_SIGNALVALUE_CROSS_ZERO_DISTANCE_TYPE_ONE_Down = "CROSS_ZERO_DISTANCE_TYPE_ONE_Down";
        public const string C_SIGNALVALUE_CROSS_ZERO_DISTANCE_TYPE_ONE_UP = "CROSS_ZERO_DISTANCE_TYPE_ONE_UP";
        public const string C_SIGNALVALUE_CROSS_ZERO_DISTANCE_TYPE_TWO_Down = "CROSS_ZERO_DISTANCE_TYPE_TWO_Down";
        public const string C_SIGNALVALUE_CROSS_ZERO_DISTANCE_TYPE_TWO_UP = "CROSS_ZERO_DISTANCE_TYPE_TWO_UP";
        public const string C_SIGNALVALUE_CROSS_ZERO_LEVEL_Down = "CROSS_ZERO_LEVEL_Down";
        public const string C_SIGNALVALUE_CROSS_ZERO_LEVEL_UP = "CROSS_ZERO_LEVEL_UP";
        public const string C_SIGNALVALUE_OVERBOUGHT_OVERSOLD_B_HHV_Down = "OVERBOUGHT_OVERSOLD_B_HHV_Down";
        public const string C_SIGNALVALUE_OVERBOUGHT_OVERSOLD_B_HHV_Down_ExtraBool2 = "OVERBOUGHT_OVERSOLD_B_HHV_Down_ExtraBool2";
        public const string C_SIGNALVALUE_OVERBOUGHT_OVERSOLD_B_HHV_UP = "OVERBOUGHT_OVERSOLD_B_HHV_UP";
        public const string C_SIGNALVALUE_OVERBOUGHT_OVERSOLD_B_HHV_UP_ExtraBool1 = "OVERBOUGHT_OVERSOLD_B_HHV_UP_ExtraBool1";
        public const string C_SIGNALVALUE_OVERBOUGHT_OVERSOLD_B_LLV_Down = "OVERBOUGHT_OVERSOLD_B_LLV_Down";
        public const string C_SIGNALVALUE_OVERBOUGHT_OVERSOLD_B_LLV_Down_ExtraBool2 = "OVERBOUGHT_OVERSOLD_B_LLV_Down_ExtraBool2";
        public const string C_SIGNALVALUE_OVERBOUGHT_OVERSOLD_B_LLV_UP = "OVERBOUGHT_OVERSOLD_B_LLV_UP";
        public const string C_SIGNALVALUE_OVERBOUGHT_OVERSOLD_B_LLV_UP_ExtraBool1 = "OVERBOUGHT_OVERSOLD_B_LLV_UP_ExtraBool1";
        /// <summary>
        /// All four MAXMIN_LEVEL value strings carry "_UP_", including Over_Sold and ExtraBool2.
        /// Unlike the other groups, none of them is built from a down word.
        /// </summary>
        public const string C_SIGNALVALUE_OVERBOUGHT_OVERSOLD_MAXMIN_LEVEL_UP_ExtraBool1 = "OVERBOUGHT_OVERSOLD_MAXMIN_LEVEL_UP_ExtraBool1";
        public const string C_SIGNALVALUE_OVERBOUGHT_OVERSOLD_MAXMIN_LEVEL_UP_ExtraBool2 = "OVERBOUGHT_OVERSOLD_MAXMIN_LEVEL_UP_ExtraBool2";
        public const string C_SIGNALVALUE_OVERBOUGHT_OVERSOLD_MAXMIN_LEVEL_UP_Over_Bought = "OVERBOUGHT_OVERSOLD_MAXMIN_LEVEL_UP_Over_Bought";
        public const string C_SIGNALVALUE_OVERBOUGHT_OVERSOLD_MAXMIN_LEVEL_UP_Over_Sold = "OVERBOUGHT_OVERSOLD_MAXMIN_LEVEL_UP_Over_Sold";
        public const string C_SIGNALVALUE_TECHNICAL_SIGNAL_DTS_Down = "TECHNICAL_SIGNAL_DTS_Down";
        public const string C_SIGNALVALUE_TECHNICAL_SIGNAL_DTS_UP = "TECHNICAL_SIGNAL_DTS_UP";
        public const string C_SIGNALVALUE_TECHNICAL_SIGNAL_EXTRA1_Down = "TECHNICAL_SIGNAL_EXTRA1_Down";
        public const string C_SIGNALVALUE_TECHNICAL_SIGNAL_EXTRA1_UP = "TECHNICAL_SIGNAL_EXTRA1_UP";
        public const string C_SIGNALVALUE_TECHNICAL_SIGNAL_EXTRA2_Down = "TECHNICAL_SIGNAL_EXTRA2_Down";
        public const string C_SIGNALVALUE_TECHNICAL_SIGNAL_EXTRA2_UP = "TECHNICAL_SIGNAL_EXTRA2_UP";
        public const string C_SIGNALVALUE_TECHNICAL_SIGNAL_EXTRA3_Down = "TECHNICAL_SIGNAL_EXTRA3_Down";
        public const string C_SIGNALVALUE_TECHNICAL_SIGNAL_EXTRA3_UP = "TECHNICAL_SIGNAL_EXTRA3_UP";
        public const string C_SIGNALVALUE_TECHNICAL_SIGNAL_NOT_Down = "TECHNICAL_SIGNAL_NOT_Down";
        public const string C_SIGNALVALUE_TECHNICAL_SIGNAL_NOT_UP = "TECHNICAL_SIGNAL_NOT_UP";
        public const string C_SIGNALVALUE_TECHNICAL_SIGNAL_PTC_Down = "TECHNICAL_SIGNAL_PTC_Down";
        public const string C_SIGNALVALUE_TECHNICAL_SIGNAL_PTC_UP = "TECHNICAL_SIGNAL_PTC_UP";
        public const string C_SIGNALVALUE_TECHNICAL_SIGNAL_PTR_Down = "TECHNICAL_SIGNAL_PTR_Down";
        public const string C_SIGNALVALUE_TECHNICAL_SIGNAL_PTR_UP = "TECHNICAL_SIGNAL_PTR_UP";
        public const string C_SIGNALVALUE_TECHNICAL_SIGNAL_RAW_Down = "TECHNICAL_SIGNAL_RAW_Down";
        public const string C_SIGNALVALUE_TECHNICAL_SIGNAL_RAW_UP = "TECHNICAL_SIGNAL_RAW_UP";
        public const string C_SIGNALVALUE_TECHNICAL_SIGNAL_TOP_Down = "TECHNICAL_SIGNAL_TOP_Down";
        public const string C_SIGNALVALUE_TECHNICAL_SIGNAL_TOP_UP = "TECHNICAL_SIGNAL_TOP_UP";
        public const string C_SIGNALVALUE_TECHNICAL_SIGNAL_URI_Down = "TECHNICAL_SIGNAL_URI_Down";
        public const string C_SIGNALVALUE_TECHNICAL_SIGNAL_URI_UP = "TECHNICAL_SIGNAL_URI_UP";

        /// <summary>
        /// There is one equation constant for each key: 38 in all, in the same order as the keys
        /// and with the same suffix. C_SIGNALEQUATION_X therefore sits beside C_SIGNALKEY_X for
        /// every key X, and a new signal needs both members.
        /// </summary>
        public const string C_SIGNALEQUATION_CONVERGENCE = "";
        public const string C_SIGNALEQUATION_COVER_CROSS_100_150MA = "";
        public const string C_SIGNALEQUATION_COVER_KIJUN_SEN = "";
        public const string C_SIGNALEQUATION_COVER_MA_EMA_20_70 = "";
        public const string C_SIGNALEQUATION_COVER_MA_EMA_25_89 = "";
        public const string C_SIGNALEQUATION_COVER_MA_EMA_5_20 = "";
        public const string C_SIGNALEQUATION_COVER_OBOSCONV = "";
        public const string C_SIGNALEQUATION_CROSS_100_150MA_DOWN = "";
        public const string C_SIGNALEQUATION_CROSS_100_150MA_UP = "";
        public const string C_SIGNALEQUATION_CROSS_90_LEVEL = "";
        public const string C_SIGNALEQUATION_CROSS_DELAY_LEVEL = "";
        public const string C_SIGNALEQUATION_CROSS_HIGH_LOW = "";
        public const string C_SIGNALEQUATION_CROSS_KIJUN_SEN = "";
        public const string C_SIGNALEQUATION_CROSS_KIJUN_SEN_DOWN = "";
        public const string C_SIGNALEQUATION_CROSS_MA_EMA_20_70__DOWN = "";
        public const string C_SIGNALEQUATION_CROSS_MA_EMA_20_70__UP = "";
        public const string C_SIGNALEQUATION_CROSS_MA_EMA_25_89__DOWN = "";
        public const string C_SIGNALEQUATION_CROSS_MA_EMA_25_89__UP = "";
        public const string C_SIGNALEQUATION_CROSS_MA_EMA_5_20__DOWN = "";
        public const string C_SIGNALEQUATION_CROSS_MA_EMA_5_20__UP = "";
        public const string C_SIGNALEQUATION_CROSS_MINMAX = "";
        public const string C_SIGNALEQUATION_CROSS_SIGNAL_LEVEL = "";
        public const string C_SIGNALEQUATION_CROSS_ZERO_DISTANCE = "";
        public const string C_SIGNALEQUATION_CROSS_ZERO_DISTANCE_TYPE_TWO = "";
        public const string C_SIGNALEQUATION_CROSS_ZERO_LEVEL = "";
        public const string C_SIGNALEQUATION_OVERBOUGHT_OVERSOLD_B_HHV = "";
        public const string C_SIGNALEQUATION_OVERBOUGHT_OVERSOLD_B_LLV = "";
        public const string C_SIGNALEQUATION_OVERBOUGHT_OVERSOLD_MAXMIN_LEVEL = "";
        public const string C_SIGNALEQUATION_TECHNICAL_SIGNAL_DTS = "";
        public const string C_SIGNALEQUATION_TECHNICAL_SIGNAL_EXTRA1 = "";
        public const string C_SIGNALEQUATION_TECHNICAL_SIGNAL_EXTRA2 = "";
        public const string C_SIGNALEQUATION_TECHNICAL_SIGNAL_EXTRA3 = "";
        public const string C_SIGNALEQUATION_TECHNICAL_SIGNAL_NOT = "";
        public const string C_SIGNALEQUATION_TECHNICAL_SIGNAL_PTC = "";
        public const string C_SIGNALEQUATION_TECHNICAL_SIGNAL_PTR = "";
        public const string C_SIGNALEQUATION_TECHNICAL_SIGNAL_RAW = "";
        public const string C_SIGNALEQUATION_TECHNICAL_SIGNAL_TOP = "";
        public const string C_SIGNALEQUATION_TECHNICAL_SIGNAL_URI = "";

        /// <summary>
        /// EMapIndexSymbol is built at compile time from two constants: "TASI" + "." +
        /// RcConstants.TadawulMarket ("TAD") gives "TASI.TAD". Because it is const, each assembly
        /// that uses it holds the value from its own build, so after RcConstants.TadawulMarket
        /// changes those assemblies must be rebuilt to see the new symbol.
        /// </summary>
        public static class Strings
        {
            /// <summary>
            /// The Saudi market's general index, in the symbol-dot-market form of full symbols;
            /// the symbol a Tadawul broker's windows open on until another is chosen.
            /// </summary>
            public const string EMapIndexSymbol = "TASI." + RcConstants.TadawulMarket;
        }
    }
}
