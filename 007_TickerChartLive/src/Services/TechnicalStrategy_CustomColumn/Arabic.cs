/*
 * Exposes entries of the program's resources as read-only string properties, one property per
 * entry. Each getter asks the shared resource manager of My.Resources.Resources for the entry
 * named exactly like the property and passes that class's Culture. The text therefore comes back
 * in whatever culture is set there at the moment of the call, or in the current UI culture when
 * Culture is null. The class keeps no state of its own. A name with no entry yields null rather
 * than an error, so each member name and its resource key must stay identical, character for
 * character.
 */
namespace TickerChartLive.Services.TechnicalStrategy_CustomColumn
{
    /// <summary>
    /// The Arabic names and descriptions of the technical functions, read from the program's
    /// resources under their member's name.
    /// </summary>
    internal static class Arabic
    {
        /// <summary>
        /// Its companion AboveIndicatorByPercent_1 reads a different entry, so the two texts are
        /// kept and translated apart.
        /// </summary>
        internal static string AboveIndicatorByPercent
        {
            // Resolved on each call with the culture held in Resources.Culture at that moment; a
            // null culture falls back to the current UI culture.
            get { return global::My.Resources.Resources.ResourceManager.GetString("AboveIndicatorByPercent", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Differs from AboveIndicatorByPercent only by the _1 suffix in its key; a missing entry
        /// gives null, not the other text.
        /// </summary>
        internal static string AboveIndicatorByPercent_1
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("AboveIndicatorByPercent_1", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Paired with AboveIndicatorByValue_1 in the same way as the by-percent pair above.
        /// </summary>
        internal static string AboveIndicatorByValue
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("AboveIndicatorByValue", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Its own entry; nothing here falls back to AboveIndicatorByValue when this key is absent.
        /// </summary>
        internal static string AboveIndicatorByValue_1
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("AboveIndicatorByValue_1", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// The key keeps the lowercase v of Absolutevalue; resource lookups match names
        /// case-sensitively by default, so changing the casing on one side only loses the text.
        /// </summary>
        internal static string Absolutevalue
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Absolutevalue", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Returns null, not an exception, when the resources hold no AnalysisTools entry.
        /// </summary>
        internal static string AnalysisTools
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("AnalysisTools", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// A short key such as Base is matched exactly; no prefix or namespace is added before the
        /// lookup.
        /// </summary>
        internal static string Base
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Base", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// The Below members mirror the Above members: BelowIndicatorByPercent and its _1 entry are
        /// read independently.
        /// </summary>
        internal static string BelowIndicatorByPercent
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("BelowIndicatorByPercent", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// The _1 key must exist in the resources alongside BelowIndicatorByPercent, or this
        /// property yields null.
        /// </summary>
        internal static string BelowIndicatorByPercent_1
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("BelowIndicatorByPercent_1", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Reads the by-value counterpart of BelowIndicatorByPercent.
        /// </summary>
        internal static string BelowIndicatorByValue
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("BelowIndicatorByValue", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Completes the four Below members; each has its own key.
        /// </summary>
        internal static string BelowIndicatorByValue_1
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("BelowIndicatorByValue_1", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// One of three candle members, with CandleBodyToHeightRatioAbove and
        /// CandleHeightAbovePercent, that each come with a _1 entry.
        /// </summary>
        internal static string CandleBodyAbovePercent
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("CandleBodyAbovePercent", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Its text is looked up separately from CandleBodyAbovePercent's.
        /// </summary>
        internal static string CandleBodyAbovePercent_1
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("CandleBodyAbovePercent_1", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Key spelled exactly as the property, including the capital letters inside it.
        /// </summary>
        internal static string CandleBodyToHeightRatioAbove
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("CandleBodyToHeightRatioAbove", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Second entry of the body-to-height pair; null if the resources lack it.
        /// </summary>
        internal static string CandleBodyToHeightRatioAbove_1
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("CandleBodyToHeightRatioAbove_1", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Third of the candle pairs, with the same lookup pattern as the two before it.
        /// </summary>
        internal static string CandleHeightAbovePercent
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("CandleHeightAbovePercent", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Reads CandleHeightAbovePercent_1 on every access, with nothing held in this class
        /// between reads.
        /// </summary>
        internal static string CandleHeightAbovePercent_1
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("CandleHeightAbovePercent_1", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Ceiling and Floor are separate entries, each read by its own key.
        /// </summary>
        internal static string Ceiling
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Ceiling", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Cross has three numbered companions, Cross_1 to Cross_3, plus CrossUp and CrossDn; each
        /// reads a distinct key.
        /// </summary>
        internal static string Cross
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Cross", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// The key is CrossDn exactly as written; the lookup needs the same characters in the
        /// resources.
        /// </summary>
        internal static string CrossDn
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("CrossDn", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Pairs with CrossIndicatorMADown_1; both keys must be present for both texts to show.
        /// </summary>
        internal static string CrossIndicatorMADown
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("CrossIndicatorMADown", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Looked up independently of CrossIndicatorMADown.
        /// </summary>
        internal static string CrossIndicatorMADown_1
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("CrossIndicatorMADown_1", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// The Up counterpart of CrossIndicatorMADown, with the same _1 pairing.
        /// </summary>
        internal static string CrossIndicatorMAUp
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("CrossIndicatorMAUp", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Null when the CrossIndicatorMAUp_1 entry is missing from the resources.
        /// </summary>
        internal static string CrossIndicatorMAUp_1
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("CrossIndicatorMAUp_1", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// CrossLevel has its own _1 entry, declared further down after the CrossLevelUp pair,
        /// since the members here are in ordinal order of their names.
        /// </summary>
        internal static string CrossLevel
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("CrossLevel", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// The Down and Up level pairs each read two keys, four lookups in all.
        /// </summary>
        internal static string CrossLevelDown
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("CrossLevelDown", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Read independently of CrossLevelDown.
        /// </summary>
        internal static string CrossLevelDown_1
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("CrossLevelDown_1", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Same pattern as CrossLevelDown, for its Up key.
        /// </summary>
        internal static string CrossLevelUp
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("CrossLevelUp", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Null if CrossLevelUp_1 has no entry.
        /// </summary>
        internal static string CrossLevelUp_1
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("CrossLevelUp_1", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Placed after CrossLevelUp_1 because the underscore sorts after capital letters in
        /// ordinal order.
        /// </summary>
        internal static string CrossLevel_1
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("CrossLevel_1", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// CrossUp and CrossDn have no _1 entries of their own.
        /// </summary>
        internal static string CrossUp
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("CrossUp", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Cross_1, Cross_2 and Cross_3 sit after CrossUp for the same ordinal reason; each is its
        /// own entry.
        /// </summary>
        internal static string Cross_1
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Cross_1", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Independent of Cross and Cross_1.
        /// </summary>
        internal static string Cross_2
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Cross_2", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Last of the numbered Cross entries.
        /// </summary>
        internal static string Cross_3
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Cross_3", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// DataValues and DataValues_1 are read by two separate keys.
        /// </summary>
        internal static string DataValues
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("DataValues", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Null when the resources lack the _1 entry.
        /// </summary>
        internal static string DataValues_1
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("DataValues_1", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Decrease has its own _1 entry, declared after the DuringPeriod pair.
        /// </summary>
        internal static string Decrease
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Decrease", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Pairs with DecreaseDuringPeriod_1; the Increase members below follow the same layout.
        /// </summary>
        internal static string DecreaseDuringPeriod
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("DecreaseDuringPeriod", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Looked up apart from DecreaseDuringPeriod.
        /// </summary>
        internal static string DecreaseDuringPeriod_1
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("DecreaseDuringPeriod_1", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Sorted after DecreaseDuringPeriod_1 because of the underscore.
        /// </summary>
        internal static string Decrease_1
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Decrease_1", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// The key is the whole identifier, every underscore included, so it must match the
        /// resource entry exactly; a single changed character makes the getter return null.
        /// </summary>
        internal static string Determines_the_sign_for_a_real_number_1__0_____1_____if_X_is_larger_then_Y_it_is_1__if_it_is_equal_it_is_0__else_it_is___1
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Determines_the_sign_for_a_real_number_1__0_____1_____if_X_is_larger_then_Y_it_is_1__if_it_is_equal_it_is_0__else_it_is___1", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Diverge and converge are read by separate keys with different capitalisation, each
        /// matched as written.
        /// </summary>
        internal static string Diverge
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Diverge", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Its _1 entry is a separate lookup.
        /// </summary>
        internal static string Diverge_1
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Diverge_1", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// The Entering, Exiting, Inside and Outside channel members each come with a _1 entry.
        /// </summary>
        internal static string EnteringChannel
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("EnteringChannel", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Null when EnteringChannel_1 is missing.
        /// </summary>
        internal static string EnteringChannel_1
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("EnteringChannel_1", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Same layout as EnteringChannel.
        /// </summary>
        internal static string ExitingChannel
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("ExitingChannel", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Read apart from ExitingChannel.
        /// </summary>
        internal static string ExitingChannel_1
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("ExitingChannel_1", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Has no _1 companion, unlike the channel members above it.
        /// </summary>
        internal static string Exponent
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Exponent", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// FirstData and SecondData are two single entries with no _1 forms.
        /// </summary>
        internal static string FirstData
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("FirstData", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Counterpart of Ceiling, read by its own key.
        /// </summary>
        internal static string Floor
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Floor", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// The four gap members, full and partial, up and down, each have a _1 entry.
        /// </summary>
        internal static string FullGapDownAbovePercent
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("FullGapDownAbovePercent", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Looked up separately from FullGapDownAbovePercent.
        /// </summary>
        internal static string FullGapDownAbovePercent_1
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("FullGapDownAbovePercent_1", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Same pattern for the up side.
        /// </summary>
        internal static string FullGapUpAbovePercent
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("FullGapUpAbovePercent", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Null when this _1 key is absent.
        /// </summary>
        internal static string FullGapUpAbovePercent_1
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("FullGapUpAbovePercent_1", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// GreenCandle and RedCandle have no _1 forms.
        /// </summary>
        internal static string GreenCandle
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("GreenCandle", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Increase, like Decrease, has a _1 entry declared after its DuringPeriod pair.
        /// </summary>
        internal static string Increase
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Increase", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Pairs with IncreaseDuringPeriod_1.
        /// </summary>
        internal static string IncreaseDuringPeriod
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("IncreaseDuringPeriod", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Read apart from IncreaseDuringPeriod.
        /// </summary>
        internal static string IncreaseDuringPeriod_1
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("IncreaseDuringPeriod_1", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Null when Increase_1 has no entry.
        /// </summary>
        internal static string Increase_1
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Increase_1", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// IndicatorSource1 below ends in 1 with no underscore, unlike the _1 members, and its key
        /// is spelled the same way.
        /// </summary>
        internal static string IndicatorSource
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("IndicatorSource", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// The key has no underscore before the 1; a resource named IndicatorSource_1 would not be
        /// found here.
        /// </summary>
        internal static string IndicatorSource1
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("IndicatorSource1", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// A single entry with no _1 form.
        /// </summary>
        internal static string IndicatorValue
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("IndicatorValue", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// The Inside and Outside channel pairs follow the Entering and Exiting layout.
        /// </summary>
        internal static string InsideChannel
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("InsideChannel", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Null when InsideChannel_1 is missing.
        /// </summary>
        internal static string InsideChannel_1
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("InsideChannel_1", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// LevelValue and NumberValue each have a _1 entry; IndicatorValue does not.
        /// </summary>
        internal static string LevelValue
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("LevelValue", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Looked up apart from LevelValue.
        /// </summary>
        internal static string LevelValue_1
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("LevelValue_1", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Logarithm, Power, Exponent and Squareroot are single entries, each read by its own key.
        /// </summary>
        internal static string Logarithm
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Logarithm", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Read with the same Culture as every other member, so all texts switch together when
        /// Resources.Culture changes.
        /// </summary>
        internal static string LookBack
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("LookBack", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// LowerBand, MiddleBand and UpperBand are three separate entries.
        /// </summary>
        internal static string LowerBand
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("LowerBand", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// MathFunctions and AnalysisTools are single entries without _1 forms.
        /// </summary>
        internal static string MathFunctions
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("MathFunctions", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Max and Min are read by keys of three letters, matched exactly.
        /// </summary>
        internal static string Max
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Max", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Middle of the three band entries.
        /// </summary>
        internal static string MiddleBand
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("MiddleBand", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Counterpart of Max.
        /// </summary>
        internal static string Min
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Min", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// A single entry; its key is the full property name.
        /// </summary>
        internal static string NumberOfDecimalPlaces
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("NumberOfDecimalPlaces", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Has a _1 entry, like LevelValue.
        /// </summary>
        internal static string NumberValue
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("NumberValue", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Null when NumberValue_1 is missing.
        /// </summary>
        internal static string NumberValue_1
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("NumberValue_1", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Mirror of InsideChannel, with its own _1 entry.
        /// </summary>
        internal static string OutsideChannel
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("OutsideChannel", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Read apart from OutsideChannel.
        /// </summary>
        internal static string OutsideChannel_1
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("OutsideChannel_1", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// The partial gap members follow the full gap layout, with one _1 entry each.
        /// </summary>
        internal static string PartialGapDownAbovePercent
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("PartialGapDownAbovePercent", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Null when this key is absent.
        /// </summary>
        internal static string PartialGapDownAbovePercent_1
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("PartialGapDownAbovePercent_1", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Up side of the partial gap pair.
        /// </summary>
        internal static string PartialGapUpAbovePercent
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("PartialGapUpAbovePercent", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Last of the four gap _1 entries.
        /// </summary>
        internal static string PartialGapUpAbovePercent_1
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("PartialGapUpAbovePercent_1", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// A single entry; no _1 form.
        /// </summary>
        internal static string Percentage
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Percentage", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Period and LookBack are separate entries, each read by its own key.
        /// </summary>
        internal static string Period
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Period", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Power and PowerFunction read two different keys.
        /// </summary>
        internal static string Power
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Power", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Sorted after Power because its name extends Power.
        /// </summary>
        internal static string PowerFunction
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("PowerFunction", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Counterpart of GreenCandle.
        /// </summary>
        internal static string RedCandle
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("RedCandle", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// The Returns_ members carry long keys copied in full, trailing underscore included; the
        /// lookup gives null if any character differs.
        /// </summary>
        internal static string Returns_e_raised_to_the_specified_power_
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Returns_e_raised_to_the_specified_power_", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// The key ends with an underscore, which must also end the resource name.
        /// </summary>
        internal static string Returns_the_absolute_value_of_the_real_number_
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Returns_the_absolute_value_of_the_real_number_", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// The digits in base_10 are part of the key as written.
        /// </summary>
        internal static string Returns_the_base_10_logarithm_of_a_specified_number_
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Returns_the_base_10_logarithm_of_a_specified_number_", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Declared before the largest entry: the two keys part at r against s.
        /// </summary>
        internal static string Returns_the_larger_of_two_Specified_numbers
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Returns_the_larger_of_two_Specified_numbers", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Long key with a trailing underscore, matched exactly.
        /// </summary>
        internal static string Returns_the_largest_integer_less_than_or_equal_to_the_specified_real_number_
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Returns_the_largest_integer_less_than_or_equal_to_the_specified_real_number_", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Separate from the base_10 entry above; each has its own key.
        /// </summary>
        internal static string Returns_the_logarithm_of_a_specified_base_
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Returns_the_logarithm_of_a_specified_base_", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Counterpart of the larger entry, read by its own key.
        /// </summary>
        internal static string Returns_the_smaller_of_two_Specified_numbers
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Returns_the_smaller_of_two_Specified_numbers", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Long key ending in an underscore, copied in full into the lookup.
        /// </summary>
        internal static string Returns_the_smallest_integer_greater_than_or_equal_to_the_specified_real_number_
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Returns_the_smallest_integer_greater_than_or_equal_to_the_specified_real_number_", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// A single entry, separate from Squareroot.
        /// </summary>
        internal static string Returns_the_square_root_of_a_specified_number_
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Returns_the_square_root_of_a_specified_number_", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Round and the Rounds_ entry below are two different keys.
        /// </summary>
        internal static string Round
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Round", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Follows Round in ordinal order because its name starts with Round.
        /// </summary>
        internal static string Rounds_a_real_number_to_a_specified_number_of_decimal_places_
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Rounds_a_real_number_to_a_specified_number_of_decimal_places_", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Second of the FirstData and SecondData entries.
        /// </summary>
        internal static string SecondData
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("SecondData", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Separate from the long Determines_ entry further up.
        /// </summary>
        internal static string Sign
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Sign", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Key written with a lowercase r, matched case-sensitively.
        /// </summary>
        internal static string Squareroot
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("Squareroot", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// The The_current_ pair uses long keys with trailing underscores, each matched exactly.
        /// </summary>
        internal static string The_current_candle_is_green_
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("The_current_candle_is_green_", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Counterpart of the green entry.
        /// </summary>
        internal static string The_current_candle_is_red_
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("The_current_candle_is_red_", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Last of the three band entries.
        /// </summary>
        internal static string UpperBand
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("UpperBand", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Declared last because lowercase letters sort after every capital letter in ordinal
        /// order; the key keeps the lowercase c.
        /// </summary>
        internal static string converge
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("converge", global::My.Resources.Resources.Culture); }
        }

        /// <summary>
        /// Null when converge_1 has no entry.
        /// </summary>
        internal static string converge_1
        {
            get { return global::My.Resources.Resources.ResourceManager.GetString("converge_1", global::My.Resources.Resources.Culture); }
        }
    }
}
