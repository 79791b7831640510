/*
 * Builds a fixed, in-memory catalogue of market-scope signals and answers lookups against it. One
 * lazily created instance fills a single dictionary during construction. Each entry maps a signal
 * key constant to a SignalInfo that holds a category, a caption, a formula string and a nested
 * dictionary of possible values, and each value carries an IsPositive flag and display text.
 * Captions and display texts are whatever TcTextTranslation.ArabizingFormText returns for a
 * literal and a number. No method of the class adds or removes entries after construction, so
 * every public method only reads the map. Lookups check the key, and then the value, before
 * indexing, log any exception through ServerLogger, and fall back to false, null, Color.Empty,
 * SignalCategory.NotSet or an empty list.
 */
using Common;
using Common.ServerLogger;
using System;
using System.Collections.Generic;
using System.Linq;
using static TickerChartLive.Services.TechnicalStrategy_CustomColumn.FormulaUtilities;

namespace TickerChartLive.Services.MarketScope
{
    /// <summary>
    /// Holds the signal catalogue behind a private constructor, so callers reach it only through
    /// Instance. The public methods take a signal key, and where needed a value string, and read
    /// the two-level map: first the signal key, then the value string inside that signal's Values.
    /// </summary>
    public class AvailableSignals
    {
        /// <summary>
        /// Backing field for Instance. It is assigned only inside the Instance getter and is never
        /// cleared, so once it is set every later read of Instance returns that same object and the
        /// same map.
        /// </summary>
        private static AvailableSignals _singleton;
        /// <summary>
        /// Lazy accessor. The first read runs the constructor, which registers every signal and
        /// calls ArabizingFormText for every caption and display text. The whole cost of building
        /// the catalogue therefore falls on whichever caller reads Instance first.
        /// </summary>
        public static AvailableSignals Instance
        {
            get
            {
                // Construction happens only while the field is null. After the first assignment
                // this branch is skipped and the existing catalogue is reused.
                if (_singleton == null)
                {
                    _singleton = new AvailableSignals();
                }
                return _singleton;
            }
        }
        /// <summary>
        /// Outer map from signal key to its SignalInfo. Each entry is added under the same constant
        /// that is then assigned to its SignalKey, so a key used for lookup and the SignalKey of
        /// the entry it finds always match. The default string comparer is ordinal and
        /// case-sensitive, so a key that differs only in letter case is not found.
        /// </summary>
        private Dictionary<string, SignalInfo> _availableSignals;
        /// <summary>
        /// Private so that the catalogue can be built only through Instance.
        /// </summary>
        private AvailableSignals()
        {
            // The map is created before the fill runs. If the fill throws, every lookup method
            // still finds a real dictionary, empty or partly filled, rather than a null field.
            _availableSignals = new Dictionary<string, SignalInfo>();
            try
            {
                // FillAvailableSignals catches and logs its own exceptions. A failure while
                // registering therefore stops the fill early without escaping the constructor.
                FillAvailableSignals();
            }
            catch (Exception ex)
            {
                // Logs and swallows the exception so that construction still completes and
                // Instance still hands back an object.
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Registers every signal in one fixed sequence, with each block following the same order.
        /// It creates the SignalInfo, adds it to _availableSignals under its key constant, and sets
        /// category, key, caption and equation. It then creates the Values map and adds each
        /// SignalValueInfo under its own Value string after setting Value, IsPositive and
        /// DisplayText. Any exception stops the sequence at that point: entries added earlier stay
        /// in the map and the blocks after it are never registered.
        /// </summary>
        private void FillAvailableSignals()
        {
            try
            {

                // Cross_MA_EMA cover signal for the 25/89 pair, with two values: Top is marked
                // positive and Bottom negative. Example:
                // IsSignalPositive(C_SIGNALKEY_COVER_MA_EMA_25_89,
                // C_SIGNALVALUE_COVER_MA_EMA_25_89__TOP) finds this entry, then the Top value, and
                // returns true; passing the BOTTOM constant instead returns false.
                SignalInfo signalInfo_Cover_Cross_MA_EMA_25_89 = new SignalInfo();
                // Dictionary.Add throws ArgumentException when a key is already present. If two
                // key constants held the same string, the second Add would end the fill through
                // the catch at the bottom and skip every later block. The same holds for two equal
                // value strings within one Values map.
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_COVER_MA_EMA_25_89, signalInfo_Cover_Cross_MA_EMA_25_89);
                signalInfo_Cover_Cross_MA_EMA_25_89.SignalCategory = SignalCategory.Cross_MA_EMA;
                signalInfo_Cover_Cross_MA_EMA_25_89.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_COVER_MA_EMA_25_89;
                // The stored caption is the result of ArabizingFormText for this literal and
                // number, not the literal itself. GetSignalCaption hands back exactly this result.
                signalInfo_Cover_Cross_MA_EMA_25_89.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺔﻌﺑﺎﺘﻤﻟﺍ ﻲﺿﺎﻣﻟﺍ ﻂﺳﻭﺘﻣﻭ ﺹﺎﺼﻘﺘﺣﻻﺍ ﻰﻠﻋ ﻮﻘﻔﺗ ﻲﺿﺎﻣﻟﺍ ﻂﺳﻭﺘﻣﻻﺍ" ?? "", 19);
                // The equation constant is the formula text returned by GetSignalEquation.
                // GetIndicatorsForChart feeds it to the formula helpers to list the indicators a
                // chart needs for this signal.
                signalInfo_Cover_Cross_MA_EMA_25_89.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_COVER_MA_EMA_25_89;
                // Each signal gets its own Values map, so value lookups are scoped to one signal.
                // The same value string may therefore appear under different signals without
                // clashing.
                signalInfo_Cover_Cross_MA_EMA_25_89.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalCoverMA_EMA_25_89Value_Top = new SignalValueInfo();
                signalCoverMA_EMA_25_89Value_Top.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_COVER_MA_EMA_25_89__TOP;
                // IsPositive is the single flag behind both IsSignalPositive and GetSignalColor.
                // True selects the theme's MarketAlarms_Actions_FCB_Color and false selects
                // MarketAlarms_Actions_FCN_Color.
                signalCoverMA_EMA_25_89Value_Top.IsPositive = true;
                signalCoverMA_EMA_25_89Value_Top.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("" ?? "", 20);
                // The value is stored under its own Value string. The string a caller passes to
                // IsSignalPositive, GetSignalColor or GetSignalDisplayText must match this
                // constant exactly, with ordinal case-sensitive comparison.
                signalInfo_Cover_Cross_MA_EMA_25_89.Values.Add(signalCoverMA_EMA_25_89Value_Top.Value, signalCoverMA_EMA_25_89Value_Top);
                SignalValueInfo signalCoverMA_EMA_25_89Value_Bottom = new SignalValueInfo();
                signalCoverMA_EMA_25_89Value_Bottom.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_COVER_MA_EMA_25_89_BOTTOM;
                // Bottom is the negative side of this pair, so GetSignalColor returns the FCN
                // colour for it and IsSignalPositive returns false.
                signalCoverMA_EMA_25_89Value_Bottom.IsPositive = false;
                signalCoverMA_EMA_25_89Value_Bottom.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("" ?? "", 21);
                signalInfo_Cover_Cross_MA_EMA_25_89.Values.Add(signalCoverMA_EMA_25_89Value_Bottom.Value, signalCoverMA_EMA_25_89Value_Bottom);

                // Cross_MA_EMA upward-cross signal for the 25/89 pair. It is a separate entry from
                // the cover signal above, with its own key, caption and equation. Up_Top is
                // positive and Up_Bottom negative, so GetSignalColor gives the FCB colour for the
                // first and the FCN colour for the second.
                SignalInfo signalInfo_Cross_MA_EMA_25_89Up = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_MA_EMA_25_89__UP, signalInfo_Cross_MA_EMA_25_89Up);
                signalInfo_Cross_MA_EMA_25_89Up.SignalCategory = SignalCategory.Cross_MA_EMA;
                signalInfo_Cross_MA_EMA_25_89Up.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_MA_EMA_25_89__UP;
                signalInfo_Cross_MA_EMA_25_89Up.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺔﻌﺑﺎﺘﻤﻟﺍ ﻲﺿﺎﻣﻟﺍ ﻂﺳﻭﺘﻤﻟﺍ ﺭﺎﺒﺘﺧﺍ ﻰﻠﻋ ﻢﺋﺍﻮﻘﻟﺍ" ?? "", 22);
                signalInfo_Cross_MA_EMA_25_89Up.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_CROSS_MA_EMA_25_89__UP;
                signalInfo_Cross_MA_EMA_25_89Up.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalCross_MA_EMA_25_89ValueUpTop = new SignalValueInfo();
                signalCross_MA_EMA_25_89ValueUpTop.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_MA_EMA_25_89__UP_TOP;
                signalCross_MA_EMA_25_89ValueUpTop.IsPositive = true;
                signalCross_MA_EMA_25_89ValueUpTop.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻮﻠﻋ" ?? "", 23);
                signalInfo_Cross_MA_EMA_25_89Up.Values.Add(signalCross_MA_EMA_25_89ValueUpTop.Value, signalCross_MA_EMA_25_89ValueUpTop);
                SignalValueInfo signalCross_MA_EMA_25_89ValueUpBottom = new SignalValueInfo();
                signalCross_MA_EMA_25_89ValueUpBottom.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_MA_EMA_25_89__UP_BOTTOM;
                signalCross_MA_EMA_25_89ValueUpBottom.IsPositive = false;
                signalCross_MA_EMA_25_89ValueUpBottom.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("" ?? "", 24);
                signalInfo_Cross_MA_EMA_25_89Up.Values.Add(signalCross_MA_EMA_25_89ValueUpBottom.Value, signalCross_MA_EMA_25_89ValueUpBottom);

                // Downward-cross counterpart for the 25/89 pair. Its values follow the same
                // Top-positive, Bottom-negative pattern as the upward entry, even though this is
                // the Down signal: Down_Top yields true from IsSignalPositive and Down_Bottom
                // yields false.
                SignalInfo signalInfo_Cross_MA_EMA_25_89Down = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_MA_EMA_25_89__DOWN, signalInfo_Cross_MA_EMA_25_89Down);
                signalInfo_Cross_MA_EMA_25_89Down.SignalCategory = SignalCategory.Cross_MA_EMA;
                signalInfo_Cross_MA_EMA_25_89Down.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_MA_EMA_25_89__DOWN;
                signalInfo_Cross_MA_EMA_25_89Down.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺔﻌﺑﺎﺘﻤﻟﺍ ﻲﺿﺎﻣﻟﺍ ﻂﺳﻭﺘﻤﻟﺍ ﺭﺎﺒﺘﺧﺍ ﺖﺤﺗ ﻢﺋﺍﻮﻘﻟﺍ" ?? "", 25);
                signalInfo_Cross_MA_EMA_25_89Down.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_CROSS_MA_EMA_25_89__DOWN;
                signalInfo_Cross_MA_EMA_25_89Down.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalCross_MA_EMA_25_89ValueDownTop = new SignalValueInfo();
                signalCross_MA_EMA_25_89ValueDownTop.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_MA_EMA_25_89__DOWN_TOP;
                signalCross_MA_EMA_25_89ValueDownTop.IsPositive = true;
                signalCross_MA_EMA_25_89ValueDownTop.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻮﻠﻋ" ?? "", 26);
                signalInfo_Cross_MA_EMA_25_89Down.Values.Add(signalCross_MA_EMA_25_89ValueDownTop.Value, signalCross_MA_EMA_25_89ValueDownTop);
                SignalValueInfo signalCross_MA_EMA_25_89ValueDownBottom = new SignalValueInfo();
                signalCross_MA_EMA_25_89ValueDownBottom.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_MA_EMA_25_89__DOWN_BOTTOM;
                signalCross_MA_EMA_25_89ValueDownBottom.IsPositive = false;
                signalCross_MA_EMA_25_89ValueDownBottom.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("" ?? "", 27);
                signalInfo_Cross_MA_EMA_25_89Down.Values.Add(signalCross_MA_EMA_25_89ValueDownBottom.Value, signalCross_MA_EMA_25_89ValueDownBottom);

                // Cover signal for the 20/70 pair. It is built exactly like the 25/89 cover block
                // but uses the 20_70 key, equation and value constants and different numeric
                // arguments to ArabizingFormText. Top is positive and Bottom negative.
                SignalInfo signalInfo_Cover_Cross_MA_EMA_20_70 = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_COVER_MA_EMA_20_70, signalInfo_Cover_Cross_MA_EMA_20_70);
                signalInfo_Cover_Cross_MA_EMA_20_70.SignalCategory = SignalCategory.Cross_MA_EMA;
                signalInfo_Cover_Cross_MA_EMA_20_70.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_COVER_MA_EMA_20_70;
                signalInfo_Cover_Cross_MA_EMA_20_70.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺔﻌﺑﺎﺘﻤﻟﺍ ﻲﺿﺎﻣﻟﺍ ﻂﺳﻭﺘﻣﻭ ﺹﺎﺼﻘﺘﺣﻻﺍ ﻰﻠﻋ ﻮﻘﻔﺗ ﻲﺿﺎﻣﻟﺍ ﻂﺳﻭﺘﻣﻻﺍ" ?? "", 28);
                signalInfo_Cover_Cross_MA_EMA_20_70.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_COVER_MA_EMA_20_70;
                signalInfo_Cover_Cross_MA_EMA_20_70.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalCoverMA_EMA_20_70Value_Top = new SignalValueInfo();
                signalCoverMA_EMA_20_70Value_Top.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_COVER_MA_EMA_20_70__TOP;
                signalCoverMA_EMA_20_70Value_Top.IsPositive = true;
                signalCoverMA_EMA_20_70Value_Top.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺐﺠﻋ" ?? "", 29);
                signalInfo_Cover_Cross_MA_EMA_20_70.Values.Add(signalCoverMA_EMA_20_70Value_Top.Value, signalCoverMA_EMA_20_70Value_Top);
                SignalValueInfo signalCoverMA_EMA_20_70Value_Bottom = new SignalValueInfo();
                signalCoverMA_EMA_20_70Value_Bottom.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_COVER_MA_EMA_20_70_BOTTOM;
                signalCoverMA_EMA_20_70Value_Bottom.IsPositive = false;
                signalCoverMA_EMA_20_70Value_Bottom.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("" ?? "", 30);
                signalInfo_Cover_Cross_MA_EMA_20_70.Values.Add(signalCoverMA_EMA_20_70Value_Bottom.Value, signalCoverMA_EMA_20_70Value_Bottom);

                // Upward-cross entry for the 20/70 pair. Up_Top is positive and Up_Bottom
                // negative, matching the 25/89 upward entry.
                SignalInfo signalInfo_Cross_MA_EMA_20_70Up = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_MA_EMA_20_70__UP, signalInfo_Cross_MA_EMA_20_70Up);
                signalInfo_Cross_MA_EMA_20_70Up.SignalCategory = SignalCategory.Cross_MA_EMA;
                signalInfo_Cross_MA_EMA_20_70Up.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_MA_EMA_20_70__UP;
                signalInfo_Cross_MA_EMA_20_70Up.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺔﻌﺑﺎﺘﻤﻟﺍ ﻲﺿﺎﻣﻟﺍ ﻂﺳﻭﺘﻤﻟﺍ ﺭﺎﺒﺘﺧﺍ ﻰﻠﻋ ﻢﺋﺍﻮﻘﻟﺍ" ?? "", 31);
                signalInfo_Cross_MA_EMA_20_70Up.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_CROSS_MA_EMA_20_70__UP;
                signalInfo_Cross_MA_EMA_20_70Up.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalCross_MA_EMA_20_70ValueUpTop = new SignalValueInfo();
                signalCross_MA_EMA_20_70ValueUpTop.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_MA_EMA_20_70__UP_TOP;
                signalCross_MA_EMA_20_70ValueUpTop.IsPositive = true;
                signalCross_MA_EMA_20_70ValueUpTop.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻮﻠﻋ" ?? "", 32);
                signalInfo_Cross_MA_EMA_20_70Up.Values.Add(signalCross_MA_EMA_20_70ValueUpTop.Value, signalCross_MA_EMA_20_70ValueUpTop);
                SignalValueInfo signalCross_MA_EMA_20_70ValueUpBottom = new SignalValueInfo();
                signalCross_MA_EMA_20_70ValueUpBottom.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_MA_EMA_20_70__UP_BOTTOM;
                signalCross_MA_EMA_20_70ValueUpBottom.IsPositive = false;
                signalCross_MA_EMA_20_70ValueUpBottom.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("" ?? "", 33);
                signalInfo_Cross_MA_EMA_20_70Up.Values.Add(signalCross_MA_EMA_20_70ValueUpBottom.Value, signalCross_MA_EMA_20_70ValueUpBottom);

                // Downward-cross entry for the 20/70 pair. As with 25/89, Down_Top is flagged
                // positive and Down_Bottom negative, so the colour depends on the Top/Bottom side
                // rather than on the direction in the key.
                SignalInfo signalInfo_Cross_MA_EMA_20_70Down = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_MA_EMA_20_70__DOWN, signalInfo_Cross_MA_EMA_20_70Down);
                signalInfo_Cross_MA_EMA_20_70Down.SignalCategory = SignalCategory.Cross_MA_EMA;
                signalInfo_Cross_MA_EMA_20_70Down.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_MA_EMA_20_70__DOWN;
                signalInfo_Cross_MA_EMA_20_70Down.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺔﻌﺑﺎﺘﻤﻟﺍ ﻲﺿﺎﻣﻟﺍ ﻂﺳﻭﺘﻤﻟﺍ ﺭﺎﺒﺘﺧﺍ ﺖﺤﺗ ﻢﺋﺍﻮﻘﻟﺍ" ?? "", 34);
                signalInfo_Cross_MA_EMA_20_70Down.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_CROSS_MA_EMA_20_70__DOWN;
                signalInfo_Cross_MA_EMA_20_70Down.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalCross_MA_EMA_20_70ValueDownTop = new SignalValueInfo();
                signalCross_MA_EMA_20_70ValueDownTop.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_MA_EMA_20_70__DOWN_TOP;
                signalCross_MA_EMA_20_70ValueDownTop.IsPositive = true;
                signalCross_MA_EMA_20_70ValueDownTop.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻮﻠﻋ" ?? "", 35);
                signalInfo_Cross_MA_EMA_20_70Down.Values.Add(signalCross_MA_EMA_20_70ValueDownTop.Value, signalCross_MA_EMA_20_70ValueDownTop);
                SignalValueInfo signalCross_MA_EMA_20_70ValueDownBottom = new SignalValueInfo();
                signalCross_MA_EMA_20_70ValueDownBottom.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_MA_EMA_20_70__DOWN_BOTTOM;
                signalCross_MA_EMA_20_70ValueDownBottom.IsPositive = false;
                signalCross_MA_EMA_20_70ValueDownBottom.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("" ?? "", 36);
                signalInfo_Cross_MA_EMA_20_70Down.Values.Add(signalCross_MA_EMA_20_70ValueDownBottom.Value, signalCross_MA_EMA_20_70ValueDownBottom);

                // Cover signal for the 5/20 pair, the third pair registered with the same cover,
                // up and down trio of entries. Top is positive and Bottom negative.
                SignalInfo signalInfo_Cover_Cross_MA_EMA_5_20 = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_COVER_MA_EMA_5_20, signalInfo_Cover_Cross_MA_EMA_5_20);
                signalInfo_Cover_Cross_MA_EMA_5_20.SignalCategory = SignalCategory.Cross_MA_EMA;
                signalInfo_Cover_Cross_MA_EMA_5_20.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_COVER_MA_EMA_5_20;
                signalInfo_Cover_Cross_MA_EMA_5_20.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺔﻌﺑﺎﺘﻤﻟﺍ ﻲﺿﺎﻣﻟﺍ ﻂﺳﻭﺘﻣﻭ ﺹﺎﺼﻘﺘﺣﻻﺍ ﻰﻠﻋ ﻮﻘﻔﺗ ﻲﺿﺎﻣﻟﺍ ﻂﺳﻭﺘﻣﻻﺍ" ?? "", 37);
                signalInfo_Cover_Cross_MA_EMA_5_20.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_COVER_MA_EMA_5_20;
                signalInfo_Cover_Cross_MA_EMA_5_20.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalCoverMA_EMA_5_20Value_Top = new SignalValueInfo();
                signalCoverMA_EMA_5_20Value_Top.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_COVER_MA_EMA_5_20__TOP;
                signalCoverMA_EMA_5_20Value_Top.IsPositive = true;
                signalCoverMA_EMA_5_20Value_Top.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺐﺠﻋ ﺔﺒﯿﺼﻗ" ?? "", 38);
                signalInfo_Cover_Cross_MA_EMA_5_20.Values.Add(signalCoverMA_EMA_5_20Value_Top.Value, signalCoverMA_EMA_5_20Value_Top);
                SignalValueInfo signalCoverMA_EMA_5_20Value_Bottom = new SignalValueInfo();
                signalCoverMA_EMA_5_20Value_Bottom.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_COVER_MA_EMA_5_20_BOTTOM;
                signalCoverMA_EMA_5_20Value_Bottom.IsPositive = false;
                signalCoverMA_EMA_5_20Value_Bottom.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("" ?? "", 39);
                signalInfo_Cover_Cross_MA_EMA_5_20.Values.Add(signalCoverMA_EMA_5_20Value_Bottom.Value, signalCoverMA_EMA_5_20Value_Bottom);

                // Upward-cross entry for the 5/20 pair, with the same two-value Top/Bottom layout
                // and polarity as the other upward entries.
                SignalInfo signalInfo_Cross_MA_EMA_5_20Up = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_MA_EMA_5_20__UP, signalInfo_Cross_MA_EMA_5_20Up);
                signalInfo_Cross_MA_EMA_5_20Up.SignalCategory = SignalCategory.Cross_MA_EMA;
                signalInfo_Cross_MA_EMA_5_20Up.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_MA_EMA_5_20__UP;
                signalInfo_Cross_MA_EMA_5_20Up.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺔﻌﺑﺎﺘﻤﻟﺍ ﻲﺿﺎﻣﻟﺍ ﻂﺳﻭﺘﻤﻟﺍ ﺭﺎﺒﺘﺧﺍ ﻰﻠﻋ ﻢﺋﺍﻮﻘﻟﺍ" ?? "", 40);
                signalInfo_Cross_MA_EMA_5_20Up.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_CROSS_MA_EMA_5_20__UP;
                signalInfo_Cross_MA_EMA_5_20Up.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalCross_MA_EMA_5_20ValueUpTop = new SignalValueInfo();
                signalCross_MA_EMA_5_20ValueUpTop.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_MA_EMA_5_20__UP_TOP;
                signalCross_MA_EMA_5_20ValueUpTop.IsPositive = true;
                signalCross_MA_EMA_5_20ValueUpTop.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻮﻠﻋ" ?? "", 41);
                signalInfo_Cross_MA_EMA_5_20Up.Values.Add(signalCross_MA_EMA_5_20ValueUpTop.Value, signalCross_MA_EMA_5_20ValueUpTop);
                SignalValueInfo signalCross_MA_EMA_5_20ValueUpBottom = new SignalValueInfo();
                signalCross_MA_EMA_5_20ValueUpBottom.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_MA_EMA_5_20__UP_BOTTOM;
                signalCross_MA_EMA_5_20ValueUpBottom.IsPositive = false;
                signalCross_MA_EMA_5_20ValueUpBottom.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("" ?? "", 42);
                signalInfo_Cross_MA_EMA_5_20Up.Values.Add(signalCross_MA_EMA_5_20ValueUpBottom.Value, signalCross_MA_EMA_5_20ValueUpBottom);

                // Downward-cross entry for the 5/20 pair. It closes the nine pair-based MA/EMA
                // entries: three pairs, each with a cover, an up and a down signal.
                SignalInfo signalInfo_Cross_MA_EMA_5_20Down = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_MA_EMA_5_20__DOWN, signalInfo_Cross_MA_EMA_5_20Down);
                signalInfo_Cross_MA_EMA_5_20Down.SignalCategory = SignalCategory.Cross_MA_EMA;
                signalInfo_Cross_MA_EMA_5_20Down.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_MA_EMA_5_20__DOWN;
                signalInfo_Cross_MA_EMA_5_20Down.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺔﻌﺑﺎﺘﻤﻟﺍ ﻲﺿﺎﻣﻟﺍ ﻂﺳﻭﺘﻤﻟﺍ ﺭﺎﺒﺘﺧﺍ ﺖﺤﺗ ﻢﺋﺍﻮﻘﻟﺍ" ?? "", 43);
                signalInfo_Cross_MA_EMA_5_20Down.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_CROSS_MA_EMA_5_20__DOWN;
                signalInfo_Cross_MA_EMA_5_20Down.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalCross_MA_EMA_5_20ValueDownTop = new SignalValueInfo();
                signalCross_MA_EMA_5_20ValueDownTop.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_MA_EMA_5_20__DOWN_TOP;
                signalCross_MA_EMA_5_20ValueDownTop.IsPositive = true;
                signalCross_MA_EMA_5_20ValueDownTop.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻮﻠﻋ" ?? "", 44);
                signalInfo_Cross_MA_EMA_5_20Down.Values.Add(signalCross_MA_EMA_5_20ValueDownTop.Value, signalCross_MA_EMA_5_20ValueDownTop);
                SignalValueInfo signalCross_MA_EMA_5_20ValueDownBottom = new SignalValueInfo();
                signalCross_MA_EMA_5_20ValueDownBottom.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_MA_EMA_5_20__DOWN_BOTTOM;
                signalCross_MA_EMA_5_20ValueDownBottom.IsPositive = false;
                signalCross_MA_EMA_5_20ValueDownBottom.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("" ?? "", 45);
                signalInfo_Cross_MA_EMA_5_20Down.Values.Add(signalCross_MA_EMA_5_20ValueDownBottom.Value, signalCross_MA_EMA_5_20ValueDownBottom);

                // Upward cross for the 100/150 pair, still in the Cross_MA_EMA category. Top is
                // positive and Bottom negative, and the two values get different display literals,
                // so GetSignalDisplayText returns different text for them.
                SignalInfo signalCross_100_150MA_Up = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_100_150MA_UP, signalCross_100_150MA_Up);
                signalCross_100_150MA_Up.SignalCategory = SignalCategory.Cross_MA_EMA;
                signalCross_100_150MA_Up.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_100_150MA_UP;
                signalCross_100_150MA_Up.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺥﺍﺮﺘﺨﻟﺍ ﻰﻠﻋ ﻢﺋﺍﻮﻘﻟﺍ" ?? "", 46);
                signalCross_100_150MA_Up.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_CROSS_100_150MA_UP;
                signalCross_100_150MA_Up.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalCross_100_150MAValue_Up_Top = new SignalValueInfo();
                signalCross_100_150MAValue_Up_Top.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_100_150MA_UP_TOP;
                signalCross_100_150MAValue_Up_Top.IsPositive = true;
                signalCross_100_150MAValue_Up_Top.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻢﻴﻘﻟﺍ ﺔﻄﺳﻮﺘﻣﻭ" ?? "", 47);
                signalCross_100_150MA_Up.Values.Add(signalCross_100_150MAValue_Up_Top.Value, signalCross_100_150MAValue_Up_Top);
                SignalValueInfo signalCross_100_150MAValue_Up_Bottom = new SignalValueInfo();
                signalCross_100_150MAValue_Up_Bottom.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_100_150MA_UP_BOTTOM;
                signalCross_100_150MAValue_Up_Bottom.IsPositive = false;
                signalCross_100_150MAValue_Up_Bottom.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻢﻴﻘﻟﺍ" ?? "", 48);
                signalCross_100_150MA_Up.Values.Add(signalCross_100_150MAValue_Up_Bottom.Value, signalCross_100_150MAValue_Up_Bottom);

                // Downward cross for the 100/150 pair. Its Top and Bottom values are passed the
                // same literals as the upward entry's Top and Bottom, with different numeric
                // arguments, and keep the Top-positive, Bottom-negative polarity.
                SignalInfo signalCross_100_150MA_Down = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_100_150MA_DOWN, signalCross_100_150MA_Down);
                signalCross_100_150MA_Down.SignalCategory = SignalCategory.Cross_MA_EMA;
                signalCross_100_150MA_Down.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_100_150MA_DOWN;
                signalCross_100_150MA_Down.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺥﺍﺮﺘﺨﻟﺍ ﺖﺤﺗ ﻢﺋﺍﻮﻘﻟﺍ" ?? "", 49);
                signalCross_100_150MA_Down.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_CROSS_100_150MA_DOWN;
                signalCross_100_150MA_Down.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalCross_100_150MAValue_Down_Top = new SignalValueInfo();
                signalCross_100_150MAValue_Down_Top.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_100_150MA_DOWN_TOP;
                signalCross_100_150MAValue_Down_Top.IsPositive = true;
                signalCross_100_150MAValue_Down_Top.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻢﻴﻘﻟﺍ ﺔﻄﺳﻮﺘﻣﻭ" ?? "", 50);
                signalCross_100_150MA_Down.Values.Add(signalCross_100_150MAValue_Down_Top.Value, signalCross_100_150MAValue_Down_Top);
                SignalValueInfo signalCross_100_150MAValue_Down_Bottom = new SignalValueInfo();
                signalCross_100_150MAValue_Down_Bottom.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_100_150MA_DOWN_BOTTOM;
                signalCross_100_150MAValue_Down_Bottom.IsPositive = false;
                signalCross_100_150MAValue_Down_Bottom.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻢﻴﻘﻟﺍ" ?? "", 51);
                signalCross_100_150MA_Down.Values.Add(signalCross_100_150MAValue_Down_Bottom.Value, signalCross_100_150MAValue_Down_Bottom);

                // Cover signal for the 100/150 pair, the last Cross_MA_EMA entry. When the fill
                // completes, that category holds twelve entries, each with exactly two values.
                SignalInfo signalCover_Cross_100_150MA = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_COVER_CROSS_100_150MA, signalCover_Cross_100_150MA);
                signalCover_Cross_100_150MA.SignalCategory = SignalCategory.Cross_MA_EMA;
                signalCover_Cross_100_150MA.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_COVER_CROSS_100_150MA;
                signalCover_Cross_100_150MA.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺥﺍﺮﺘﺨﻟﺍ ﻰﻠﻋ ﻮﻘﻔﺗ ﻲﺿﺎﻣﻟﺍ ﻂﺳﻭﺘﻤﻟﺍ" ?? "", 52);
                signalCover_Cross_100_150MA.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_COVER_CROSS_100_150MA;
                signalCover_Cross_100_150MA.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalCover_Cross_100_150MAValue_Top = new SignalValueInfo();
                signalCover_Cross_100_150MAValue_Top.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_COVER_CROSS_100_150MA_TOP;
                signalCover_Cross_100_150MAValue_Top.IsPositive = true;
                signalCover_Cross_100_150MAValue_Top.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺐﺠﻋ" ?? "", 53);
                signalCover_Cross_100_150MA.Values.Add(signalCover_Cross_100_150MAValue_Top.Value, signalCover_Cross_100_150MAValue_Top);
                SignalValueInfo signalCover_Cross_100_150MAValue_Bottom = new SignalValueInfo();
                signalCover_Cross_100_150MAValue_Bottom.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_COVER_CROSS_100_150MA_BOTTOM;
                signalCover_Cross_100_150MAValue_Bottom.IsPositive = false;
                signalCover_Cross_100_150MAValue_Bottom.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻢﻴﻘﻟﺍ" ?? "", 54);
                signalCover_Cross_100_150MA.Values.Add(signalCover_Cross_100_150MAValue_Bottom.Value, signalCover_Cross_100_150MAValue_Bottom);

                // First entry of the Cross_Different_Indicators category: a zero-level cross whose
                // Up value is positive and Down value negative. Example:
                // GetSignalDisplayText(C_SIGNALKEY_CROSS_ZERO_LEVEL,
                // C_SIGNALVALUE_CROSS_ZERO_LEVEL_UP) returns the text stored below, while any
                // other value string for this key returns null.
                SignalInfo signalInfo_Cross_Zero_Level = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_ZERO_LEVEL, signalInfo_Cross_Zero_Level);
                signalInfo_Cross_Zero_Level.SignalCategory = SignalCategory.Cross_Different_Indicators;
                signalInfo_Cross_Zero_Level.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_ZERO_LEVEL;
                signalInfo_Cross_Zero_Level.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺮﻔﺼﻟﺍ ﺔﻄﺳﻭ ﻰﻠﻋ ﻢﺋﺍﻮﻘﻟﺍ" ?? "", 61);
                signalInfo_Cross_Zero_Level.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_CROSS_ZERO_LEVEL;
                signalInfo_Cross_Zero_Level.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalValue_CrossZeroLevel_Up = new SignalValueInfo();
                signalValue_CrossZeroLevel_Up.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_ZERO_LEVEL_UP;
                signalValue_CrossZeroLevel_Up.IsPositive = true;
                signalValue_CrossZeroLevel_Up.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺮﻔﺼﻟﺍ ﺔﻄﺳﻭ ﻮﻠﻋ" ?? "", 62);
                signalInfo_Cross_Zero_Level.Values.Add(signalValue_CrossZeroLevel_Up.Value, signalValue_CrossZeroLevel_Up);
                SignalValueInfo signalValue_CrossZeroLevel_Down = new SignalValueInfo();
                signalValue_CrossZeroLevel_Down.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_ZERO_LEVEL_Down;
                signalValue_CrossZeroLevel_Down.IsPositive = false;
                signalValue_CrossZeroLevel_Down.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺮﻔﺼﻟﺍ ﺔﻄﺳﻭ ﺖﺤﺗ" ?? "", 63);
                signalInfo_Cross_Zero_Level.Values.Add(signalValue_CrossZeroLevel_Down.Value, signalValue_CrossZeroLevel_Down);

                // Cross of the 90 level. The caption and both display texts are produced from the
                // same numeric literal with distinct numeric arguments. Up is positive and Down
                // negative.
                SignalInfo signalInfo_Cross_90_Level = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_90_LEVEL, signalInfo_Cross_90_Level);
                signalInfo_Cross_90_Level.SignalCategory = SignalCategory.Cross_Different_Indicators;
                signalInfo_Cross_90_Level.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_90_LEVEL;
                signalInfo_Cross_90_Level.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("90" ?? "", 64);
                signalInfo_Cross_90_Level.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_CROSS_90_LEVEL;
                signalInfo_Cross_90_Level.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalValue_Cross_90_Level_Up = new SignalValueInfo();
                signalValue_Cross_90_Level_Up.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_90_LEVEL_UP;
                signalValue_Cross_90_Level_Up.IsPositive = true;
                signalValue_Cross_90_Level_Up.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("90" ?? "", 65);
                signalInfo_Cross_90_Level.Values.Add(signalValue_Cross_90_Level_Up.Value, signalValue_Cross_90_Level_Up);
                SignalValueInfo signalValue_Cross_90_Level_Down = new SignalValueInfo();
                signalValue_Cross_90_Level_Down.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_90_LEVEL_Down;
                signalValue_Cross_90_Level_Down.IsPositive = false;
                signalValue_Cross_90_Level_Down.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("90" ?? "", 66);
                signalInfo_Cross_90_Level.Values.Add(signalValue_Cross_90_Level_Down.Value, signalValue_Cross_90_Level_Down);

                // Entry keyed by C_SIGNALKEY_TECHNICAL_SIGNAL_NOT. Although its key constant reads
                // like a technical signal, the code assigns it to Cross_Different_Indicators, so
                // GetSignalCategory reports that category for it. Up is positive and Down
                // negative.
                SignalInfo signalInfo_TechnicalSignal_Not = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_TECHNICAL_SIGNAL_NOT, signalInfo_TechnicalSignal_Not);
                signalInfo_TechnicalSignal_Not.SignalCategory = SignalCategory.Cross_Different_Indicators;
                signalInfo_TechnicalSignal_Not.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_TECHNICAL_SIGNAL_NOT;
                signalInfo_TechnicalSignal_Not.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻙﺮﺸﻟﺍ ﺭﻮﻔﻟﺍ ﻰﻠﻋ ﻢﺋﺍﻮﻘﻟﺍ" ?? "", 91);
                signalInfo_TechnicalSignal_Not.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_TECHNICAL_SIGNAL_NOT;
                signalInfo_TechnicalSignal_Not.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalValueUp_TechnicalSignal_Not = new SignalValueInfo();
                signalValueUp_TechnicalSignal_Not.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_TECHNICAL_SIGNAL_NOT_UP;
                signalValueUp_TechnicalSignal_Not.IsPositive = true;
                signalValueUp_TechnicalSignal_Not.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺐﺠﻋ" ?? "", 92);
                signalInfo_TechnicalSignal_Not.Values.Add(signalValueUp_TechnicalSignal_Not.Value, signalValueUp_TechnicalSignal_Not);
                SignalValueInfo signalValueDown_TechnicalSignal_Not = new SignalValueInfo();
                signalValueDown_TechnicalSignal_Not.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_TECHNICAL_SIGNAL_NOT_Down;
                signalValueDown_TechnicalSignal_Not.IsPositive = false;
                signalValueDown_TechnicalSignal_Not.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺐﺠﻋ ﺖﺤﺗ" ?? "", 93);
                signalInfo_TechnicalSignal_Not.Values.Add(signalValueDown_TechnicalSignal_Not.Value, signalValueDown_TechnicalSignal_Not);

                // Signal-level cross. The Up value is positive and the Down value negative, so
                // IsSignalPositive with C_SIGNALVALUE_CROSS_SIGNAL_LEVEL_UP returns true.
                SignalInfo signalInfo_Cross_Signal_Level = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_SIGNAL_LEVEL, signalInfo_Cross_Signal_Level);
                signalInfo_Cross_Signal_Level.SignalCategory = SignalCategory.Cross_Different_Indicators;
                signalInfo_Cross_Signal_Level.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_SIGNAL_LEVEL;
                signalInfo_Cross_Signal_Level.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻩﺭﺪﺼﻟﺍ ﺖﺤﺗ ﻢﺋﺍﻮﻘﻟﺍ" ?? "", 67);
                signalInfo_Cross_Signal_Level.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_CROSS_SIGNAL_LEVEL;
                signalInfo_Cross_Signal_Level.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalSignal_Level_Up = new SignalValueInfo();
                signalSignal_Level_Up.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_SIGNAL_LEVEL_UP;
                signalSignal_Level_Up.IsPositive = true;
                signalSignal_Level_Up.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻩﺭﺪﺼﻟﺍ ﺖﺤﺗ" ?? "", 68);
                signalInfo_Cross_Signal_Level.Values.Add(signalSignal_Level_Up.Value, signalSignal_Level_Up);
                SignalValueInfo signalSignal_Level_Down = new SignalValueInfo();
                signalSignal_Level_Down.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_SIGNAL_LEVEL_Down;
                signalSignal_Level_Down.IsPositive = false;
                signalSignal_Level_Down.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻩﺭﺪﺼﻟﺍ ﻮﻠﻋ" ?? "", 69);
                signalInfo_Cross_Signal_Level.Values.Add(signalSignal_Level_Down.Value, signalSignal_Level_Down);

                // Delay-level cross with the usual pair: Up positive, Down negative. It has its
                // own key and equation, independent of the signal-level entry above.
                SignalInfo signalInfo_Cross_Delay_Level = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_DELAY_LEVEL, signalInfo_Cross_Delay_Level);
                signalInfo_Cross_Delay_Level.SignalCategory = SignalCategory.Cross_Different_Indicators;
                signalInfo_Cross_Delay_Level.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_DELAY_LEVEL;
                signalInfo_Cross_Delay_Level.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺮﯿﺧﻷﺍ ﺮﻘﺘﺳﻻﺍ ﺖﺤﺗ ﻢﺋﺍﻮﻘﻟﺍ" ?? "", 70);
                signalInfo_Cross_Delay_Level.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_CROSS_DELAY_LEVEL;
                signalInfo_Cross_Delay_Level.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalDelay_Level_Up = new SignalValueInfo();
                signalDelay_Level_Up.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_DELAY_LEVEL_UP;
                signalDelay_Level_Up.IsPositive = true;
                signalDelay_Level_Up.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺮﯿﺧﻷﺍ ﺮﻘﺘﺳﻻﺍ ﺖﺤﺗ" ?? "", 71);
                signalInfo_Cross_Delay_Level.Values.Add(signalDelay_Level_Up.Value, signalDelay_Level_Up);
                SignalValueInfo signalDelay_Level_Down = new SignalValueInfo();
                signalDelay_Level_Down.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_DELAY_LEVEL_Down;
                signalDelay_Level_Down.IsPositive = false;
                signalDelay_Level_Down.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺮﯿﺧﻷﺍ ﺮﻘﺘﺳﻻﺍ ﺮﻘﺘﺳﻻﺍ" ?? "", 72);
                signalInfo_Cross_Delay_Level.Values.Add(signalDelay_Level_Down.Value, signalDelay_Level_Down);

                // Zero-distance signal, type one. It stores type-qualified value constants
                // (TYPE_ONE_UP and TYPE_ONE_Down), so a caller must pass these exact strings; the
                // generic zero-level value constants are not keys here.
                SignalInfo signalInfo_Cross_Zero_Distance = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_ZERO_DISTANCE, signalInfo_Cross_Zero_Distance);
                signalInfo_Cross_Zero_Distance.SignalCategory = SignalCategory.Cross_Different_Indicators;
                signalInfo_Cross_Zero_Distance.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_ZERO_DISTANCE;
                signalInfo_Cross_Zero_Distance.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻔﺼﻟﺍ ﻦﻤﻀﻟﺍ ﻦﻣ ﻢﺋﺍﻮﻘﻟﺍ" ?? "", 73);
                signalInfo_Cross_Zero_Distance.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_CROSS_ZERO_DISTANCE;
                signalInfo_Cross_Zero_Distance.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalZeroDistanceTypeOne_Up_Value = new SignalValueInfo();
                signalZeroDistanceTypeOne_Up_Value.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_ZERO_DISTANCE_TYPE_ONE_UP;
                signalZeroDistanceTypeOne_Up_Value.IsPositive = true;
                signalZeroDistanceTypeOne_Up_Value.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("" ?? "", 74);
                signalInfo_Cross_Zero_Distance.Values.Add(signalZeroDistanceTypeOne_Up_Value.Value, signalZeroDistanceTypeOne_Up_Value);

                // Negative side of the type-one zero-distance pair. It is added to the same Values
                // map as the Up value above, giving this entry two values.
                SignalValueInfo signalZeroDistanceTypeOne_Down_Value = new SignalValueInfo();
                signalZeroDistanceTypeOne_Down_Value.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_ZERO_DISTANCE_TYPE_ONE_Down;
                signalZeroDistanceTypeOne_Down_Value.IsPositive = false;
                signalZeroDistanceTypeOne_Down_Value.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("" ?? "", 75);
                signalInfo_Cross_Zero_Distance.Values.Add(signalZeroDistanceTypeOne_Down_Value.Value, signalZeroDistanceTypeOne_Down_Value);

                // Type-two zero-distance signal, registered as its own entry with its own key and
                // equation so it can be looked up independently of type one. Up is positive and
                // Down negative.
                SignalInfo signalInfo_Cross_Zero_Distance_TypeTwo = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_ZERO_DISTANCE_TYPE_TWO, signalInfo_Cross_Zero_Distance_TypeTwo);
                signalInfo_Cross_Zero_Distance_TypeTwo.SignalCategory = SignalCategory.Cross_Different_Indicators;
                signalInfo_Cross_Zero_Distance_TypeTwo.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_ZERO_DISTANCE_TYPE_TWO;
                signalInfo_Cross_Zero_Distance_TypeTwo.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("" ?? "", 76);
                signalInfo_Cross_Zero_Distance_TypeTwo.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_CROSS_ZERO_DISTANCE_TYPE_TWO;
                signalInfo_Cross_Zero_Distance_TypeTwo.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalZeroDistanceTypeTwo_Up_Value = new SignalValueInfo();
                signalZeroDistanceTypeTwo_Up_Value.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_ZERO_DISTANCE_TYPE_TWO_UP;
                signalZeroDistanceTypeTwo_Up_Value.IsPositive = true;
                signalZeroDistanceTypeTwo_Up_Value.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("" ?? "", 77);
                signalInfo_Cross_Zero_Distance_TypeTwo.Values.Add(signalZeroDistanceTypeTwo_Up_Value.Value, signalZeroDistanceTypeTwo_Up_Value);

                SignalValueInfo signalZeroDistanceTypeTwo_Down_Value = new SignalValueInfo();
                signalZeroDistanceTypeTwo_Down_Value.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_ZERO_DISTANCE_TYPE_TWO_Down;
                signalZeroDistanceTypeTwo_Down_Value.IsPositive = false;
                signalZeroDistanceTypeTwo_Down_Value.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻡﺎﻘﺗﻭ" ?? "", 78);
                signalInfo_Cross_Zero_Distance_TypeTwo.Values.Add(signalZeroDistanceTypeTwo_Down_Value.Value, signalZeroDistanceTypeTwo_Down_Value);

                // High/low cross. Its positive value uses the HIGH_UP constant and its negative
                // value the LOW_Down constant, so one signal key carries values from two constant
                // families.
                SignalInfo signalInfo_Cross_High_Low = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_HIGH_LOW, signalInfo_Cross_High_Low);
                signalInfo_Cross_High_Low.SignalCategory = SignalCategory.Cross_Different_Indicators;
                signalInfo_Cross_High_Low.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_HIGH_LOW;
                signalInfo_Cross_High_Low.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻦﯾﺪﺣﻷﺍ ﻡﺎﻘﺗﺍ ﻰﻠﻋ ﻢﺋﺍﻮﻘﻟﺍ" ?? "", 79);
                signalInfo_Cross_High_Low.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_CROSS_HIGH_LOW;
                signalInfo_Cross_High_Low.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalValueUp_Cross_High = new SignalValueInfo();
                signalValueUp_Cross_High.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_HIGH_UP;
                signalValueUp_Cross_High.IsPositive = true;
                signalValueUp_Cross_High.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻰﻠﻋ" ?? "", 80);
                signalInfo_Cross_High_Low.Values.Add(signalValueUp_Cross_High.Value, signalValueUp_Cross_High);
                SignalValueInfo signalValueDown_Cross_Low = new SignalValueInfo();
                signalValueDown_Cross_Low.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_LOW_Down;
                signalValueDown_Cross_Low.IsPositive = false;
                signalValueDown_Cross_Low.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺖﺤﺗ" ?? "", 81);
                signalInfo_Cross_High_Low.Values.Add(signalValueDown_Cross_Low.Value, signalValueDown_Cross_Low);

                // Min/max cross, laid out like the high/low entry: MAX_UP is registered as
                // positive and MIN_Down as negative under the single MINMAX key.
                SignalInfo signalInfo_Cross_MinMax = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_MINMAX, signalInfo_Cross_MinMax);
                signalInfo_Cross_MinMax.SignalCategory = SignalCategory.Cross_Different_Indicators;
                signalInfo_Cross_MinMax.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_MINMAX;
                signalInfo_Cross_MinMax.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻰﻨﺼﻟﺍ ﻰﻗﺎﺒﺘﻟﺍ ﻡﺎﻘﺗﺍ ﻰﻠﻋ ﻢﺋﺍﻮﻘﻟﺍ" ?? "", 82);
                signalInfo_Cross_MinMax.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_CROSS_MINMAX;
                signalInfo_Cross_MinMax.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalValueUp_Cross_Max = new SignalValueInfo();
                signalValueUp_Cross_Max.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_MAX_UP;
                signalValueUp_Cross_Max.IsPositive = true;
                signalValueUp_Cross_Max.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻰﻠﻋ" ?? "", 83);
                signalInfo_Cross_MinMax.Values.Add(signalValueUp_Cross_Max.Value, signalValueUp_Cross_Max);
                SignalValueInfo signalValueDown_Cross_Min = new SignalValueInfo();
                signalValueDown_Cross_Min.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_MIN_Down;
                signalValueDown_Cross_Min.IsPositive = false;
                signalValueDown_Cross_Min.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺖﺤﺗ" ?? "", 84);
                signalInfo_Cross_MinMax.Values.Add(signalValueDown_Cross_Min.Value, signalValueDown_Cross_Min);

                // Convergence signal, the last of the ten Cross_Different_Indicators entries. Its
                // Up and Down fade values are passed the same literal with different numeric
                // arguments. The value constant and IsPositive are what distinguish them in
                // lookups.
                SignalInfo signalInfo_Convergence = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CONVERGENCE, signalInfo_Convergence);
                signalInfo_Convergence.SignalCategory = SignalCategory.Cross_Different_Indicators;
                signalInfo_Convergence.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CONVERGENCE;
                signalInfo_Convergence.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻱﺭﺎﻄﻴﻤﻟﺍ ﻰﻔﺗﺮﻤﻟﺍ ﻢﺋﺍﻮﻘﻟﺍ" ?? "", 85);
                signalInfo_Convergence.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_CONVERGENCE;
                signalInfo_Convergence.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalValueUp_Fade = new SignalValueInfo();
                signalValueUp_Fade.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CONVERGENCE_UP_FADE;
                signalValueUp_Fade.IsPositive = true;
                signalValueUp_Fade.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻦﻣ ﻭﺑ ﻰﻨﺜﻟﺍ ﺭﺬﺤﻟﺍ" ?? "", 86);
                signalInfo_Convergence.Values.Add(signalValueUp_Fade.Value, signalValueUp_Fade);
                SignalValueInfo signalValueDown_Fade = new SignalValueInfo();
                signalValueDown_Fade.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CONVERGENCE_Down_Fade;
                signalValueDown_Fade.IsPositive = false;
                signalValueDown_Fade.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻦﻣ ﻭﺑ ﻰﻨﺜﻟﺍ ﺭﺬﺤﻟﺍ" ?? "", 87);
                signalInfo_Convergence.Values.Add(signalValueDown_Fade.Value, signalValueDown_Fade);

                // First entry of the TechnicalSignals category, which holds nine entries after a
                // complete fill. In every one of them the Up value is flagged positive and the
                // Down value negative.
                SignalInfo signalInfo_TechnicalSignal_Extra1 = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_TECHNICAL_SIGNAL_EXTRA1, signalInfo_TechnicalSignal_Extra1);
                signalInfo_TechnicalSignal_Extra1.SignalCategory = SignalCategory.TechnicalSignals;
                signalInfo_TechnicalSignal_Extra1.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_TECHNICAL_SIGNAL_EXTRA1;
                signalInfo_TechnicalSignal_Extra1.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("" ?? "", 94);
                signalInfo_TechnicalSignal_Extra1.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_TECHNICAL_SIGNAL_EXTRA1;
                signalInfo_TechnicalSignal_Extra1.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalValueUp_TechnicalSignal_Extra1 = new SignalValueInfo();
                signalValueUp_TechnicalSignal_Extra1.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_TECHNICAL_SIGNAL_EXTRA1_UP;
                signalValueUp_TechnicalSignal_Extra1.IsPositive = true;
                signalValueUp_TechnicalSignal_Extra1.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺐﺠﻋ" ?? "", 95);
                signalInfo_TechnicalSignal_Extra1.Values.Add(signalValueUp_TechnicalSignal_Extra1.Value, signalValueUp_TechnicalSignal_Extra1);
                SignalValueInfo signalValueDown_TechnicalSignal_Extra1 = new SignalValueInfo();
                signalValueDown_TechnicalSignal_Extra1.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_TECHNICAL_SIGNAL_EXTRA1_Down;
                signalValueDown_TechnicalSignal_Extra1.IsPositive = false;
                signalValueDown_TechnicalSignal_Extra1.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("" ?? "", 96);
                signalInfo_TechnicalSignal_Extra1.Values.Add(signalValueDown_TechnicalSignal_Extra1.Value, signalValueDown_TechnicalSignal_Extra1);

                // PTR technical signal. The Up value is positive and the Down value negative, and
                // the two display literals differ, so GetSignalDisplayText returns different text
                // for each side.
                SignalInfo signalInfo_TechnicalSignal_PTR = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_TECHNICAL_SIGNAL_PTR, signalInfo_TechnicalSignal_PTR);
                signalInfo_TechnicalSignal_PTR.SignalCategory = SignalCategory.TechnicalSignals;
                signalInfo_TechnicalSignal_PTR.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_TECHNICAL_SIGNAL_PTR;
                signalInfo_TechnicalSignal_PTR.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺮﻣﺆﻤﻟﺍ ﺮﺒﺨﻟﺍ ﺭﻭﻓ" ?? "", 97);
                signalInfo_TechnicalSignal_PTR.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_TECHNICAL_SIGNAL_PTR;
                signalInfo_TechnicalSignal_PTR.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalValueUp_TechnicalSignal_PTR = new SignalValueInfo();
                signalValueUp_TechnicalSignal_PTR.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_TECHNICAL_SIGNAL_PTR_UP;
                signalValueUp_TechnicalSignal_PTR.IsPositive = true;
                signalValueUp_TechnicalSignal_PTR.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻢﻴﻘﻟﺍ ﻰﻨﻋﺮﺗ ﺮﻬﺸﻠﻟ ﺖﻄﺳﻮﺘﻣ ﻑﺮﻃ" ?? "", 98);
                signalInfo_TechnicalSignal_PTR.Values.Add(signalValueUp_TechnicalSignal_PTR.Value, signalValueUp_TechnicalSignal_PTR);
                SignalValueInfo signalValueDown_TechnicalSignal_PTR = new SignalValueInfo();
                signalValueDown_TechnicalSignal_PTR.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_TECHNICAL_SIGNAL_PTR_Down;
                signalValueDown_TechnicalSignal_PTR.IsPositive = false;
                signalValueDown_TechnicalSignal_PTR.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻢﻴﻘﻟﺍ ﻱﺰﻤﻨﺗ ﺮﻬﺸﻠﻟ ﺖﻄﺳﻮﺘﻣ ﻑﺮﻃ" ?? "", 99);
                signalInfo_TechnicalSignal_PTR.Values.Add(signalValueDown_TechnicalSignal_PTR.Value, signalValueDown_TechnicalSignal_PTR);

                // RAW technical signal with the standard Up-positive, Down-negative pair under its
                // own key and equation.
                SignalInfo signalInfo_TechnicalSignal_RAW = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_TECHNICAL_SIGNAL_RAW, signalInfo_TechnicalSignal_RAW);
                signalInfo_TechnicalSignal_RAW.SignalCategory = SignalCategory.TechnicalSignals;
                signalInfo_TechnicalSignal_RAW.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_TECHNICAL_SIGNAL_RAW;
                signalInfo_TechnicalSignal_RAW.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺺﺋﺍﻮﻟﺍﻭ ﺔﻌﻟﺎﻄﻤﻟﺍ ﻂﻴﺴﺒﻟﺍ ﺭﻮﻔﻟﺍ" ?? "", 100);
                signalInfo_TechnicalSignal_RAW.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_TECHNICAL_SIGNAL_RAW;
                signalInfo_TechnicalSignal_RAW.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalValueUp_TechnicalSignal_RAW = new SignalValueInfo();
                signalValueUp_TechnicalSignal_RAW.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_TECHNICAL_SIGNAL_RAW_UP;
                signalValueUp_TechnicalSignal_RAW.IsPositive = true;
                signalValueUp_TechnicalSignal_RAW.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻱﺰﻤﻨﺗ" ?? "", 101);
                signalInfo_TechnicalSignal_RAW.Values.Add(signalValueUp_TechnicalSignal_RAW.Value, signalValueUp_TechnicalSignal_RAW);
                SignalValueInfo signalValueDown_TechnicalSignal_RAW = new SignalValueInfo();
                signalValueDown_TechnicalSignal_RAW.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_TECHNICAL_SIGNAL_RAW_Down;
                signalValueDown_TechnicalSignal_RAW.IsPositive = false;
                signalValueDown_TechnicalSignal_RAW.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻱﺰﻤﻨﺗ ﺮﻬﺸﻠﻟ ﺖﻄﺳﻮﺘﻣ ﺖﺤﺗ" ?? "", 102);
                signalInfo_TechnicalSignal_RAW.Values.Add(signalValueDown_TechnicalSignal_RAW.Value, signalValueDown_TechnicalSignal_RAW);

                // PTC technical signal. Up is positive and Down negative; only the value constants
                // and numeric arguments differ from the neighbouring entries.
                SignalInfo signalInfo_TechnicalSignal_PTC = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_TECHNICAL_SIGNAL_PTC, signalInfo_TechnicalSignal_PTC);
                signalInfo_TechnicalSignal_PTC.SignalCategory = SignalCategory.TechnicalSignals;
                signalInfo_TechnicalSignal_PTC.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_TECHNICAL_SIGNAL_PTC;
                signalInfo_TechnicalSignal_PTC.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺮﯿﺒﻜﻟﺍ ﺮﺒﺨﻟﺍ ﺭﻭﻓ" ?? "", 103);
                signalInfo_TechnicalSignal_PTC.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_TECHNICAL_SIGNAL_PTC;
                signalInfo_TechnicalSignal_PTC.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalValueUp_TechnicalSignal_PTC = new SignalValueInfo();
                signalValueUp_TechnicalSignal_PTC.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_TECHNICAL_SIGNAL_PTC_UP;
                signalValueUp_TechnicalSignal_PTC.IsPositive = true;
                signalValueUp_TechnicalSignal_PTC.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("" ?? "", 104);
                signalInfo_TechnicalSignal_PTC.Values.Add(signalValueUp_TechnicalSignal_PTC.Value, signalValueUp_TechnicalSignal_PTC);
                SignalValueInfo signalValueDown_TechnicalSignal_PTC = new SignalValueInfo();
                signalValueDown_TechnicalSignal_PTC.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_TECHNICAL_SIGNAL_PTC_Down;
                signalValueDown_TechnicalSignal_PTC.IsPositive = false;
                signalValueDown_TechnicalSignal_PTC.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("" ?? "", 105);
                signalInfo_TechnicalSignal_PTC.Values.Add(signalValueDown_TechnicalSignal_PTC.Value, signalValueDown_TechnicalSignal_PTC);

                // Second extra technical signal, keyed by C_SIGNALKEY_TECHNICAL_SIGNAL_EXTRA2,
                // with Up positive and Down negative.
                SignalInfo signalInfo_TechnicalSignal_Extra2 = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_TECHNICAL_SIGNAL_EXTRA2, signalInfo_TechnicalSignal_Extra2);
                signalInfo_TechnicalSignal_Extra2.SignalCategory = SignalCategory.TechnicalSignals;
                signalInfo_TechnicalSignal_Extra2.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_TECHNICAL_SIGNAL_EXTRA2;
                signalInfo_TechnicalSignal_Extra2.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺐﺠﻋ" ?? "", 106);
                signalInfo_TechnicalSignal_Extra2.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_TECHNICAL_SIGNAL_EXTRA2;
                signalInfo_TechnicalSignal_Extra2.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalValueUp_TechnicalSignal_Extra2 = new SignalValueInfo();
                signalValueUp_TechnicalSignal_Extra2.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_TECHNICAL_SIGNAL_EXTRA2_UP;
                signalValueUp_TechnicalSignal_Extra2.IsPositive = true;
                signalValueUp_TechnicalSignal_Extra2.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("" ?? "", 107);
                signalInfo_TechnicalSignal_Extra2.Values.Add(signalValueUp_TechnicalSignal_Extra2.Value, signalValueUp_TechnicalSignal_Extra2);
                SignalValueInfo signalValueDown_TechnicalSignal_Extra2 = new SignalValueInfo();
                signalValueDown_TechnicalSignal_Extra2.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_TECHNICAL_SIGNAL_EXTRA2_Down;
                signalValueDown_TechnicalSignal_Extra2.IsPositive = false;
                signalValueDown_TechnicalSignal_Extra2.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺖﺤﺗ" ?? "", 108);
                signalInfo_TechnicalSignal_Extra2.Values.Add(signalValueDown_TechnicalSignal_Extra2.Value, signalValueDown_TechnicalSignal_Extra2);

                // TOP technical signal. Example: GetSignalColor(C_SIGNALKEY_TECHNICAL_SIGNAL_TOP,
                // C_SIGNALVALUE_TECHNICAL_SIGNAL_TOP_UP) returns the FCB colour, and the TOP_Down
                // constant returns the FCN colour.
                SignalInfo signalInfo_TechnicalSignal_TOP = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_TECHNICAL_SIGNAL_TOP, signalInfo_TechnicalSignal_TOP);
                signalInfo_TechnicalSignal_TOP.SignalCategory = SignalCategory.TechnicalSignals;
                signalInfo_TechnicalSignal_TOP.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_TECHNICAL_SIGNAL_TOP;
                signalInfo_TechnicalSignal_TOP.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻰﻠﻋﻷﺍ ﻱﺮﺛﻷﺍ ﺺﺋﺍﻮﻟﺍ" ?? "", 109);
                signalInfo_TechnicalSignal_TOP.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_TECHNICAL_SIGNAL_TOP;
                signalInfo_TechnicalSignal_TOP.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalValueUp_TechnicalSignal_TOP = new SignalValueInfo();
                signalValueUp_TechnicalSignal_TOP.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_TECHNICAL_SIGNAL_TOP_UP;
                signalValueUp_TechnicalSignal_TOP.IsPositive = true;
                signalValueUp_TechnicalSignal_TOP.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻮﻠﻋ ﻰﻠﻋ ﻞﻓﺎﻗ", 110);
                signalInfo_TechnicalSignal_TOP.Values.Add(signalValueUp_TechnicalSignal_TOP.Value, signalValueUp_TechnicalSignal_TOP);
                SignalValueInfo signalValueDown_TechnicalSignal_TOP = new SignalValueInfo();
                signalValueDown_TechnicalSignal_TOP.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_TECHNICAL_SIGNAL_TOP_Down;
                signalValueDown_TechnicalSignal_TOP.IsPositive = false;
                signalValueDown_TechnicalSignal_TOP.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("لفاق" ?? "", 111);
                signalInfo_TechnicalSignal_TOP.Values.Add(signalValueDown_TechnicalSignal_TOP.Value, signalValueDown_TechnicalSignal_TOP);

                // URI technical signal with the standard pair: URI_UP positive, URI_Down negative.
                SignalInfo signalInfo_TechnicalSignal_URI = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_TECHNICAL_SIGNAL_URI, signalInfo_TechnicalSignal_URI);
                signalInfo_TechnicalSignal_URI.SignalCategory = SignalCategory.TechnicalSignals;
                signalInfo_TechnicalSignal_URI.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_TECHNICAL_SIGNAL_URI;
                signalInfo_TechnicalSignal_URI.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻲﻓﺍﺮﺠﻟﺍ ﺺﺋﺍﻮﻟﺍ" ?? "", 112);
                signalInfo_TechnicalSignal_URI.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_TECHNICAL_SIGNAL_URI;
                signalInfo_TechnicalSignal_URI.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalValueUp_TechnicalSignal_URI = new SignalValueInfo();
                signalValueUp_TechnicalSignal_URI.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_TECHNICAL_SIGNAL_URI_UP;
                signalValueUp_TechnicalSignal_URI.IsPositive = true;
                signalValueUp_TechnicalSignal_URI.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻯﻭﺎﺴﺗ" ?? "", 113);
                signalInfo_TechnicalSignal_URI.Values.Add(signalValueUp_TechnicalSignal_URI.Value, signalValueUp_TechnicalSignal_URI);
                SignalValueInfo signalValueDown_TechnicalSignal_URI = new SignalValueInfo();
                signalValueDown_TechnicalSignal_URI.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_TECHNICAL_SIGNAL_URI_Down;
                signalValueDown_TechnicalSignal_URI.IsPositive = false;
                signalValueDown_TechnicalSignal_URI.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺪﺷﺍﺭ ﻭﺃ ﻰﻠﻋﻷﺍ" ?? "", 114);
                signalInfo_TechnicalSignal_URI.Values.Add(signalValueDown_TechnicalSignal_URI.Value, signalValueDown_TechnicalSignal_URI);

                // Third extra technical signal, keyed by C_SIGNALKEY_TECHNICAL_SIGNAL_EXTRA3, with
                // Up positive and Down negative.
                SignalInfo signalInfo_TechnicalSignal_Extra3 = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_TECHNICAL_SIGNAL_EXTRA3, signalInfo_TechnicalSignal_Extra3);
                signalInfo_TechnicalSignal_Extra3.SignalCategory = SignalCategory.TechnicalSignals;
                signalInfo_TechnicalSignal_Extra3.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_TECHNICAL_SIGNAL_EXTRA3;
                signalInfo_TechnicalSignal_Extra3.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺐﺠﻋ ﺔﺒﯿﺼﻗ" ?? "", 115);
                signalInfo_TechnicalSignal_Extra3.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_TECHNICAL_SIGNAL_EXTRA3;
                signalInfo_TechnicalSignal_Extra3.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalValueUp_TechnicalSignal_Extra3 = new SignalValueInfo();
                signalValueUp_TechnicalSignal_Extra3.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_TECHNICAL_SIGNAL_EXTRA3_UP;
                signalValueUp_TechnicalSignal_Extra3.IsPositive = true;
                signalValueUp_TechnicalSignal_Extra3.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("" ?? "", 116);
                signalInfo_TechnicalSignal_Extra3.Values.Add(signalValueUp_TechnicalSignal_Extra3.Value, signalValueUp_TechnicalSignal_Extra3);
                SignalValueInfo signalValueDown_TechnicalSignal_Extra3 = new SignalValueInfo();
                signalValueDown_TechnicalSignal_Extra3.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_TECHNICAL_SIGNAL_EXTRA3_Down;
                signalValueDown_TechnicalSignal_Extra3.IsPositive = false;
                signalValueDown_TechnicalSignal_Extra3.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("" ?? "", 117);
                signalInfo_TechnicalSignal_Extra3.Values.Add(signalValueDown_TechnicalSignal_Extra3.Value, signalValueDown_TechnicalSignal_Extra3);

                // DTS technical signal, the last TechnicalSignals entry. Up is positive and Down
                // negative.
                SignalInfo signalInfo_TechnicalSignal_DTS = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_TECHNICAL_SIGNAL_DTS, signalInfo_TechnicalSignal_DTS);
                signalInfo_TechnicalSignal_DTS.SignalCategory = SignalCategory.TechnicalSignals;
                signalInfo_TechnicalSignal_DTS.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_TECHNICAL_SIGNAL_DTS;
                signalInfo_TechnicalSignal_DTS.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻢﻴﻘﻟﺍ ﻞﹼﻟ ﺺﹶﻐﻟﹾﺍﻭ" ?? "", 121);
                signalInfo_TechnicalSignal_DTS.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_TECHNICAL_SIGNAL_DTS;
                signalInfo_TechnicalSignal_DTS.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalValueUp_TechnicalSignal_DTS = new SignalValueInfo();
                signalValueUp_TechnicalSignal_DTS.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_TECHNICAL_SIGNAL_DTS_UP;
                signalValueUp_TechnicalSignal_DTS.IsPositive = true;
                signalValueUp_TechnicalSignal_DTS.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺐﺻﺎﻋ" ?? "", 122);
                signalInfo_TechnicalSignal_DTS.Values.Add(signalValueUp_TechnicalSignal_DTS.Value, signalValueUp_TechnicalSignal_DTS);
                SignalValueInfo signalValueDown_TechnicalSignal_DTS = new SignalValueInfo();
                signalValueDown_TechnicalSignal_DTS.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_TECHNICAL_SIGNAL_DTS_Down;
                signalValueDown_TechnicalSignal_DTS.IsPositive = false;
                signalValueDown_TechnicalSignal_DTS.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺐﻠﻘﻟﺍ" ?? "", 123);
                signalInfo_TechnicalSignal_DTS.Values.Add(signalValueDown_TechnicalSignal_DTS.Value, signalValueDown_TechnicalSignal_DTS);

                // First OverBought_OverSold entry, a Kijun-sen cross with four values instead of
                // two. Here Top and Bottom are both negative and the two break values positive,
                // the reverse of the MA/EMA entries, where Top was positive. Example:
                // GetSignalColor with C_SIGNALVALUE_CROSS_KIJUN_SEN_UP_TOP returns the FCN colour,
                // and with C_SIGNALVALUE_CROSS_KIJUN_SEN_UP_BREAK_ABOVE the FCB colour.
                SignalInfo signalCross_Kijun_Sen = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_KIJUN_SEN, signalCross_Kijun_Sen);
                signalCross_Kijun_Sen.SignalCategory = SignalCategory.OverBought_OverSold;
                signalCross_Kijun_Sen.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_KIJUN_SEN;
                signalCross_Kijun_Sen.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻦﯿﺳ ﺞﻧﻮﺟﺎﻜﻟﺍ ﻰﻠﻋ ﻢﺋﺍﻮﻘﻟﺍ" ?? "", 124);
                signalCross_Kijun_Sen.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_CROSS_KIJUN_SEN;
                signalCross_Kijun_Sen.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalCross_Kijun_SenValueUp_Top = new SignalValueInfo();
                signalCross_Kijun_SenValueUp_Top.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_KIJUN_SEN_UP_TOP;
                signalCross_Kijun_SenValueUp_Top.IsPositive = false;
                signalCross_Kijun_SenValueUp_Top.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("" ?? "", 125);
                signalCross_Kijun_Sen.Values.Add(signalCross_Kijun_SenValueUp_Top.Value, signalCross_Kijun_SenValueUp_Top);
                SignalValueInfo signalCross_Kijun_SenValueUp_Bottom = new SignalValueInfo();
                signalCross_Kijun_SenValueUp_Bottom.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_KIJUN_SEN_UP_BOTTOM;
                signalCross_Kijun_SenValueUp_Bottom.IsPositive = false;
                signalCross_Kijun_SenValueUp_Bottom.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻦﯿﺳ ﺞﻧﻮﺟﺎﻜﻟﺍ" ?? "", 126);
                signalCross_Kijun_Sen.Values.Add(signalCross_Kijun_SenValueUp_Bottom.Value, signalCross_Kijun_SenValueUp_Bottom);
                // Both break values are flagged positive, so they cannot be told apart by
                // IsSignalPositive or GetSignalColor; GetSignalDisplayText is the lookup that
                // separates them.
                SignalValueInfo signalCross_Kijun_SenValueUp_Break_Above = new SignalValueInfo();
                signalCross_Kijun_SenValueUp_Break_Above.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_KIJUN_SEN_UP_BREAK_ABOVE;
                signalCross_Kijun_SenValueUp_Break_Above.IsPositive = true;
                signalCross_Kijun_SenValueUp_Break_Above.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻥﻮﻤﻠﻘﺗ" ?? "", 127);
                signalCross_Kijun_Sen.Values.Add(signalCross_Kijun_SenValueUp_Break_Above.Value, signalCross_Kijun_SenValueUp_Break_Above);
                // The local is spelled Bellow, but it stores the BREAK_BELOW constant, and that
                // constant is the string callers must pass.
                SignalValueInfo signalCross_Kijun_SenValueUp_Break_Bellow = new SignalValueInfo();
                signalCross_Kijun_SenValueUp_Break_Bellow.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_KIJUN_SEN_UP_BREAK_BELOW;
                signalCross_Kijun_SenValueUp_Break_Bellow.IsPositive = true;
                signalCross_Kijun_SenValueUp_Break_Bellow.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻡﺎﻧ ﻊﻨﻣ ﻦﻤﻀﻟﺍ ﻦﻣ" ?? "", 128);
                signalCross_Kijun_Sen.Values.Add(signalCross_Kijun_SenValueUp_Break_Bellow.Value, signalCross_Kijun_SenValueUp_Break_Bellow);

                // Downward Kijun-sen cross, with the same four-value layout and polarity as the
                // upward entry: DOWN_TOP and DOWN_BOTTOM are negative, and DOWN_BREAK_ABOVE and
                // DOWN_BREAK_BELOW positive.
                SignalInfo signalCross_Kijun_Sen_Down = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_KIJUN_SEN_DOWN, signalCross_Kijun_Sen_Down);
                signalCross_Kijun_Sen_Down.SignalCategory = SignalCategory.OverBought_OverSold;
                signalCross_Kijun_Sen_Down.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_CROSS_KIJUN_SEN_DOWN;
                signalCross_Kijun_Sen_Down.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻦﯿﺳ ﺞﻧﻮﺟﺎﻜﻟﺍ ﺖﺤﺗ ﻢﺋﺍﻮﻘﻟﺍ" ?? "", 129);
                signalCross_Kijun_Sen_Down.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_CROSS_KIJUN_SEN_DOWN;
                signalCross_Kijun_Sen_Down.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalCross_Kijun_SenValueDown_Top = new SignalValueInfo();
                signalCross_Kijun_SenValueDown_Top.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_KIJUN_SEN_DOWN_TOP;
                signalCross_Kijun_SenValueDown_Top.IsPositive = false;
                signalCross_Kijun_SenValueDown_Top.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("" ?? "", 130);
                signalCross_Kijun_Sen_Down.Values.Add(signalCross_Kijun_SenValueDown_Top.Value, signalCross_Kijun_SenValueDown_Top);
                SignalValueInfo signalCross_Kijun_SenValueDown_Bottom = new SignalValueInfo();
                signalCross_Kijun_SenValueDown_Bottom.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_KIJUN_SEN_DOWN_BOTTOM;
                signalCross_Kijun_SenValueDown_Bottom.IsPositive = false;
                signalCross_Kijun_SenValueDown_Bottom.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻦﯿﺳ ﺞﻧﻮﺟﺎﻜﻟﺍ" ?? "", 131);
                signalCross_Kijun_Sen_Down.Values.Add(signalCross_Kijun_SenValueDown_Bottom.Value, signalCross_Kijun_SenValueDown_Bottom);
                SignalValueInfo signalCross_Kijun_SenValueDown_Break_Above = new SignalValueInfo();
                signalCross_Kijun_SenValueDown_Break_Above.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_KIJUN_SEN_DOWN_BREAK_ABOVE;
                signalCross_Kijun_SenValueDown_Break_Above.IsPositive = true;
                signalCross_Kijun_SenValueDown_Break_Above.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻥﻮﻤﻠﻘﺗ" ?? "", 132);
                signalCross_Kijun_Sen_Down.Values.Add(signalCross_Kijun_SenValueDown_Break_Above.Value, signalCross_Kijun_SenValueDown_Break_Above);
                SignalValueInfo signalCross_Kijun_SenValueDown_Break_Bellow = new SignalValueInfo();
                signalCross_Kijun_SenValueDown_Break_Bellow.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_CROSS_KIJUN_SEN_DOWN_BREAK_BELOW;
                signalCross_Kijun_SenValueDown_Break_Bellow.IsPositive = true;
                signalCross_Kijun_SenValueDown_Break_Bellow.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻡﺎﻧ ﻊﻨﻣ ﻦﻤﻀﻟﺍ ﻦﻣ" ?? "", 133);
                signalCross_Kijun_Sen_Down.Values.Add(signalCross_Kijun_SenValueDown_Break_Bellow.Value, signalCross_Kijun_SenValueDown_Break_Bellow);

                // Kijun-sen cover signal. Its four values are split by direction rather than by
                // break: the two Up values are negative and the two Down values positive.
                SignalInfo signalCover_Kijun_Sen = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_COVER_KIJUN_SEN, signalCover_Kijun_Sen);
                signalCover_Kijun_Sen.SignalCategory = SignalCategory.OverBought_OverSold;
                signalCover_Kijun_Sen.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_COVER_KIJUN_SEN;
                signalCover_Kijun_Sen.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻦﻴﺳ ﺞﻧﻮﺟﺎﻜﻟﺍ ﻰﻠﻋ ﻮﻘﻔﺗ ﻲﺿﺎﻣﻟﺍ ﻂﺳﻭﺘﻣﻻﺍ ﻰﻠﻋ ﻮﻘﻔﺗ" ?? "", 134);
                signalCover_Kijun_Sen.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_COVER_KIJUN_SEN;
                signalCover_Kijun_Sen.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalCover_Kijun_SenValue_Up_Top = new SignalValueInfo();
                signalCover_Kijun_SenValue_Up_Top.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_COVER_KIJUN_SEN_UP_TOP;
                signalCover_Kijun_SenValue_Up_Top.IsPositive = false;
                signalCover_Kijun_SenValue_Up_Top.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("" ?? "", 135);
                signalCover_Kijun_Sen.Values.Add(signalCover_Kijun_SenValue_Up_Top.Value, signalCover_Kijun_SenValue_Up_Top);
                SignalValueInfo signalCover_Kijun_SenValue_Up_Bottom = new SignalValueInfo();
                signalCover_Kijun_SenValue_Up_Bottom.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_COVER_KIJUN_SEN_UP_BOTTOM;
                signalCover_Kijun_SenValue_Up_Bottom.IsPositive = false;
                signalCover_Kijun_SenValue_Up_Bottom.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("" ?? "", 136);
                signalCover_Kijun_Sen.Values.Add(signalCover_Kijun_SenValue_Up_Bottom.Value, signalCover_Kijun_SenValue_Up_Bottom);
                // From here the Down values are positive.
                // IsSignalPositive(C_SIGNALKEY_COVER_KIJUN_SEN,
                // C_SIGNALVALUE_COVER_KIJUN_SEN_DOWN_TOP) returns true, while the UP_TOP constant
                // returns false.
                SignalValueInfo signalCover_Kijun_SenValue_Down_Top = new SignalValueInfo();
                signalCover_Kijun_SenValue_Down_Top.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_COVER_KIJUN_SEN_DOWN_TOP;
                signalCover_Kijun_SenValue_Down_Top.IsPositive = true;
                signalCover_Kijun_SenValue_Down_Top.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺐﺠﻋ" ?? "", 137);
                signalCover_Kijun_Sen.Values.Add(signalCover_Kijun_SenValue_Down_Top.Value, signalCover_Kijun_SenValue_Down_Top);
                SignalValueInfo signalCover_Kijun_SenValue_Down_Bottom = new SignalValueInfo();
                signalCover_Kijun_SenValue_Down_Bottom.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_COVER_KIJUN_SEN_DOWN_BOTTOM;
                signalCover_Kijun_SenValue_Down_Bottom.IsPositive = true;
                signalCover_Kijun_SenValue_Down_Bottom.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("" ?? "", 138);
                signalCover_Kijun_Sen.Values.Add(signalCover_Kijun_SenValue_Down_Bottom.Value, signalCover_Kijun_SenValue_Down_Bottom);

                // Cover signal keyed by C_SIGNALKEY_COVER_OBOSCONV. The plain Up and Down values
                // are negative and the two ExtraBool values positive.
                SignalInfo signalCover_OBOSConv = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_COVER_OBOSCONV, signalCover_OBOSConv);
                signalCover_OBOSConv.SignalCategory = SignalCategory.OverBought_OverSold;
                signalCover_OBOSConv.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_COVER_OBOSCONV;
                signalCover_OBOSConv.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺐﺋﺬﻜﻟﺍ ﻕﻮﻓ ﻊﻘﻳ ﻱﺬﻟﺍ ﻎﻠﺒﻟﺍ ﻂﻄﺧ" ?? "", 139);
                signalCover_OBOSConv.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_COVER_OBOSCONV;
                signalCover_OBOSConv.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalCover_OBOSConvValue_Up = new SignalValueInfo();
                signalCover_OBOSConvValue_Up.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_COVER_OBOSCONV_UP;
                signalCover_OBOSConvValue_Up.IsPositive = false;
                signalCover_OBOSConvValue_Up.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺐﺠﻋ" ?? "", 140);
                signalCover_OBOSConv.Values.Add(signalCover_OBOSConvValue_Up.Value, signalCover_OBOSConvValue_Up);
                SignalValueInfo signalCover_OBOSConvValue_Down = new SignalValueInfo();
                signalCover_OBOSConvValue_Down.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_COVER_OBOSCONV_DOWN;
                signalCover_OBOSConvValue_Down.IsPositive = false;
                signalCover_OBOSConvValue_Down.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺐﺠﻋ ﺖﺤﺗ" ?? "", 141);
                signalCover_OBOSConv.Values.Add(signalCover_OBOSConvValue_Down.Value, signalCover_OBOSConvValue_Down);
                // ExtraBool1 pairs with the Up constant and ExtraBool2 with the Down constant.
                // Each ExtraBool is its own value key, so a caller must pass the ExtraBool string
                // itself, not the Up or Down string, to get the positive result.
                SignalValueInfo signalCover_OBOSConvValue_Up_ExtraBool1 = new SignalValueInfo();
                signalCover_OBOSConvValue_Up_ExtraBool1.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_COVER_OBOSCONV_UP_ExtraBool1;
                signalCover_OBOSConvValue_Up_ExtraBool1.IsPositive = true;
                signalCover_OBOSConvValue_Up_ExtraBool1.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻮﻠﻋ" ?? "", 142);
                signalCover_OBOSConv.Values.Add(signalCover_OBOSConvValue_Up_ExtraBool1.Value, signalCover_OBOSConvValue_Up_ExtraBool1);
                SignalValueInfo signalCover_OBOSConvValue_Down_ExtraBool2 = new SignalValueInfo();
                signalCover_OBOSConvValue_Down_ExtraBool2.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_COVER_OBOSCONV_DOWN_ExtraBool2;
                signalCover_OBOSConvValue_Down_ExtraBool2.IsPositive = true;
                signalCover_OBOSConvValue_Down_ExtraBool2.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺐﺠﻋ" ?? "", 143);
                signalCover_OBOSConv.Values.Add(signalCover_OBOSConvValue_Down_ExtraBool2.Value, signalCover_OBOSConvValue_Down_ExtraBool2);

                // HHV overbought/oversold entry. The base Up and Down values are negative and the
                // ExtraBool variants positive, the same polarity split as the OBOSCONV cover entry
                // above.
                SignalInfo signalInfo_OverBought_OverSold_B_HHV = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_OVERBOUGHT_OVERSOLD_B_HHV, signalInfo_OverBought_OverSold_B_HHV);
                signalInfo_OverBought_OverSold_B_HHV.SignalCategory = SignalCategory.OverBought_OverSold;
                signalInfo_OverBought_OverSold_B_HHV.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_OVERBOUGHT_OVERSOLD_B_HHV;
                signalInfo_OverBought_OverSold_B_HHV.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺔﻓﻮﻠﺨﻤﻟﺍ ﺪﻌﺑ ﻯﻮﺼﻗﻷﺍ ﻲﻠﻌﻟﺍ HHV" ?? "", 144);
                signalInfo_OverBought_OverSold_B_HHV.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_OVERBOUGHT_OVERSOLD_B_HHV;
                signalInfo_OverBought_OverSold_B_HHV.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalValueUp_OverBought_OverSold_B_HHV = new SignalValueInfo();
                signalValueUp_OverBought_OverSold_B_HHV.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_OVERBOUGHT_OVERSOLD_B_HHV_UP;
                signalValueUp_OverBought_OverSold_B_HHV.IsPositive = false;
                signalValueUp_OverBought_OverSold_B_HHV.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻞﺣﺎﻋ" ?? "", 145);
                signalInfo_OverBought_OverSold_B_HHV.Values.Add(signalValueUp_OverBought_OverSold_B_HHV.Value, signalValueUp_OverBought_OverSold_B_HHV);
                SignalValueInfo signalValueDown_OverBought_OverSold_B_HHV = new SignalValueInfo();
                signalValueDown_OverBought_OverSold_B_HHV.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_OVERBOUGHT_OVERSOLD_B_HHV_Down;
                signalValueDown_OverBought_OverSold_B_HHV.IsPositive = false;
                signalValueDown_OverBought_OverSold_B_HHV.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻞﺣﺎﻋ ﻉﻮﺟﺮﻟﺍ" ?? "", 146);
                signalInfo_OverBought_OverSold_B_HHV.Values.Add(signalValueDown_OverBought_OverSold_B_HHV.Value, signalValueDown_OverBought_OverSold_B_HHV);
                // ExtraBool1 is tied to the Up side, and ExtraBool2, registered below, to the Down
                // side, mirroring the OBOSCONV layout.
                SignalValueInfo signalValueUp_OverBought_OverSold_B_HHV_ExtraBool1 = new SignalValueInfo();
                signalValueUp_OverBought_OverSold_B_HHV_ExtraBool1.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_OVERBOUGHT_OVERSOLD_B_HHV_UP_ExtraBool1;
                signalValueUp_OverBought_OverSold_B_HHV_ExtraBool1.IsPositive = true;
                signalValueUp_OverBought_OverSold_B_HHV_ExtraBool1.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻕﺋﺎﺿ" ?? "", 147);
                signalInfo_OverBought_OverSold_B_HHV.Values.Add(signalValueUp_OverBought_OverSold_B_HHV_ExtraBool1.Value, signalValueUp_OverBought_OverSold_B_HHV_ExtraBool1);
                SignalValueInfo signalValueDown_OverBought_OverSold_B_HHV_ExtraBool2 = new SignalValueInfo();
                signalValueDown_OverBought_OverSold_B_HHV_ExtraBool2.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_OVERBOUGHT_OVERSOLD_B_HHV_Down_ExtraBool2;
                signalValueDown_OverBought_OverSold_B_HHV_ExtraBool2.IsPositive = true;
                signalValueDown_OverBought_OverSold_B_HHV_ExtraBool2.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻕﺋﺎﺿ ﻉﻮﺟﺮﻟﺍ" ?? "", 148);
                signalInfo_OverBought_OverSold_B_HHV.Values.Add(signalValueDown_OverBought_OverSold_B_HHV_ExtraBool2.Value, signalValueDown_OverBought_OverSold_B_HHV_ExtraBool2);

                // LLV counterpart of the HHV entry. It has the same four value constants in LLV
                // form and the same polarity: UP and Down are negative, UP_ExtraBool1 and
                // Down_ExtraBool2 positive.
                SignalInfo signalInfo_OverBought_OverSold_B_LLV = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_OVERBOUGHT_OVERSOLD_B_LLV, signalInfo_OverBought_OverSold_B_LLV);
                signalInfo_OverBought_OverSold_B_LLV.SignalCategory = SignalCategory.OverBought_OverSold;
                signalInfo_OverBought_OverSold_B_LLV.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_OVERBOUGHT_OVERSOLD_B_LLV;
                signalInfo_OverBought_OverSold_B_LLV.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻊﺿﺍﻮﻤﻟﺍ ﻞﻀﻓﺃ ﻲﻨﺛﺍﻭ LLV" ?? "", 149);
                signalInfo_OverBought_OverSold_B_LLV.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_OVERBOUGHT_OVERSOLD_B_LLV;
                signalInfo_OverBought_OverSold_B_LLV.Values = new Dictionary<string, SignalValueInfo>();
                SignalValueInfo signalValueUp_OverBought_OverSold_B_LLV = new SignalValueInfo();
                signalValueUp_OverBought_OverSold_B_LLV.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_OVERBOUGHT_OVERSOLD_B_LLV_UP;
                signalValueUp_OverBought_OverSold_B_LLV.IsPositive = false;
                signalValueUp_OverBought_OverSold_B_LLV.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺐﺿﺎﻗ" ?? "", 150);
                signalInfo_OverBought_OverSold_B_LLV.Values.Add(signalValueUp_OverBought_OverSold_B_LLV.Value, signalValueUp_OverBought_OverSold_B_LLV);
                SignalValueInfo signalValueDown_OverBought_OverSold_B_LLV = new SignalValueInfo();
                signalValueDown_OverBought_OverSold_B_LLV.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_OVERBOUGHT_OVERSOLD_B_LLV_Down;
                signalValueDown_OverBought_OverSold_B_LLV.IsPositive = false;
                signalValueDown_OverBought_OverSold_B_LLV.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﺐﺿﺎﻘﻟﺍ ﻉﻮﺟﺮﻟﺍ" ?? "", 151);
                signalInfo_OverBought_OverSold_B_LLV.Values.Add(signalValueDown_OverBought_OverSold_B_LLV.Value, signalValueDown_OverBought_OverSold_B_LLV);
                SignalValueInfo signalValueUp_OverBought_OverSold_B_LLV_ExtraBool1 = new SignalValueInfo();
                signalValueUp_OverBought_OverSold_B_LLV_ExtraBool1.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_OVERBOUGHT_OVERSOLD_B_LLV_UP_ExtraBool1;
                signalValueUp_OverBought_OverSold_B_LLV_ExtraBool1.IsPositive = true;
                signalValueUp_OverBought_OverSold_B_LLV_ExtraBool1.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("" ?? "", 152);
                signalInfo_OverBought_OverSold_B_LLV.Values.Add(signalValueUp_OverBought_OverSold_B_LLV_ExtraBool1.Value, signalValueUp_OverBought_OverSold_B_LLV_ExtraBool1);
                SignalValueInfo signalValueDown_OverBought_OverSold_B_LLV_ExtraBool2 = new SignalValueInfo();
                signalValueDown_OverBought_OverSold_B_LLV_ExtraBool2.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_OVERBOUGHT_OVERSOLD_B_LLV_Down_ExtraBool2;
                signalValueDown_OverBought_OverSold_B_LLV_ExtraBool2.IsPositive = true;
                signalValueDown_OverBought_OverSold_B_LLV_ExtraBool2.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("" ?? "", 153);
                signalInfo_OverBought_OverSold_B_LLV.Values.Add(signalValueDown_OverBought_OverSold_B_LLV_ExtraBool2.Value, signalValueDown_OverBought_OverSold_B_LLV_ExtraBool2);

                // Max/min level entry, the last of the seven OverBought_OverSold entries. Its four
                // values are registered in the order Over_Bought, ExtraBool1, Over_Sold,
                // ExtraBool2; the first two are negative and the last two positive.
                SignalInfo signalInfo_OverBought_OverSold_MaxMin_Level = new SignalInfo();
                _availableSignals.Add(TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_OVERBOUGHT_OVERSOLD_MAXMIN_LEVEL, signalInfo_OverBought_OverSold_MaxMin_Level);
                signalInfo_OverBought_OverSold_MaxMin_Level.SignalCategory = SignalCategory.OverBought_OverSold;
                signalInfo_OverBought_OverSold_MaxMin_Level.SignalKey = TickerChartLive.Variables.TickerChartConstants.C_SIGNALKEY_OVERBOUGHT_OVERSOLD_MAXMIN_LEVEL;
                signalInfo_OverBought_OverSold_MaxMin_Level.SignalCaption = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻚﻠﻀﻟﺍ ﻭﺍ ﻩﻭﺪﺴﻟﺍ ﻰﻟﻭﺍ ﺕﻮﻳﺮﺑﻮﻤﻟﺍ ﺔﺣﺎﺴﻣ" ?? "", 154);
                signalInfo_OverBought_OverSold_MaxMin_Level.SignalEquation = TickerChartLive.Variables.TickerChartConstants.C_SIGNALEQUATION_OVERBOUGHT_OVERSOLD_MAXMIN_LEVEL;
                signalInfo_OverBought_OverSold_MaxMin_Level.Values = new Dictionary<string, SignalValueInfo>();
                // The local named Down holds the UP_Over_Bought constant. Go by the constant: it
                // is the key callers pass, and it yields false from IsSignalPositive.
                SignalValueInfo signalValueDown_OverBought_OverSold_MaxMin_Level = new SignalValueInfo();
                signalValueDown_OverBought_OverSold_MaxMin_Level.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_OVERBOUGHT_OVERSOLD_MAXMIN_LEVEL_UP_Over_Bought;
                signalValueDown_OverBought_OverSold_MaxMin_Level.IsPositive = false;
                signalValueDown_OverBought_OverSold_MaxMin_Level.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻞﺣﺎﻋ" ?? "", 155);
                signalInfo_OverBought_OverSold_MaxMin_Level.Values.Add(signalValueDown_OverBought_OverSold_MaxMin_Level.Value, signalValueDown_OverBought_OverSold_MaxMin_Level);
                // ExtraBool1 is negative in this entry, unlike the ExtraBool1 values of the
                // OBOSCONV, HHV and LLV entries, which are positive.
                SignalValueInfo signalValueExtraBool_OverBought_OverSold_MaxMin_Level = new SignalValueInfo();
                signalValueExtraBool_OverBought_OverSold_MaxMin_Level.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_OVERBOUGHT_OVERSOLD_MAXMIN_LEVEL_UP_ExtraBool1;
                signalValueExtraBool_OverBought_OverSold_MaxMin_Level.IsPositive = false;
                signalValueExtraBool_OverBought_OverSold_MaxMin_Level.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻒﻳﻭ" ?? "", 156);
                signalInfo_OverBought_OverSold_MaxMin_Level.Values.Add(signalValueExtraBool_OverBought_OverSold_MaxMin_Level.Value, signalValueExtraBool_OverBought_OverSold_MaxMin_Level);
                // The local named Up holds the UP_Over_Sold constant, registered as positive.
                // GetSignalColor therefore returns the FCB colour for the oversold value and the
                // FCN colour for the overbought one.
                SignalValueInfo signalValueUp_OverBought_OverSold_MaxMin_Level = new SignalValueInfo();
                signalValueUp_OverBought_OverSold_MaxMin_Level.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_OVERBOUGHT_OVERSOLD_MAXMIN_LEVEL_UP_Over_Sold;
                signalValueUp_OverBought_OverSold_MaxMin_Level.IsPositive = true;
                signalValueUp_OverBought_OverSold_MaxMin_Level.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻕﺋﺎﺿ" ?? "", 157);
                signalInfo_OverBought_OverSold_MaxMin_Level.Values.Add(signalValueUp_OverBought_OverSold_MaxMin_Level.Value, signalValueUp_OverBought_OverSold_MaxMin_Level);
                // ExtraBool2 is positive, completing the pattern in which the two oversold-side
                // values are positive and the two overbought-side values negative.
                SignalValueInfo signalValueExtraBool2_OverBought_OverSold_MaxMin_Level = new SignalValueInfo();
                signalValueExtraBool2_OverBought_OverSold_MaxMin_Level.Value = TickerChartLive.Variables.TickerChartConstants.C_SIGNALVALUE_OVERBOUGHT_OVERSOLD_MAXMIN_LEVEL_UP_ExtraBool2;
                signalValueExtraBool2_OverBought_OverSold_MaxMin_Level.IsPositive = true;
                signalValueExtraBool2_OverBought_OverSold_MaxMin_Level.DisplayText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ﻕﺋﺎﺿ ﻉﻮﺟﺮﻟﺍ" ?? "", 158);
                signalInfo_OverBought_OverSold_MaxMin_Level.Values.Add(signalValueExtraBool2_OverBought_OverSold_MaxMin_Level.Value, signalValueExtraBool2_OverBought_OverSold_MaxMin_Level);
            }
            catch (Exception ex)
            {
                // Logs the exception and returns. Entries added before the failing statement stay
                // in the map, and the remaining blocks are skipped.
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Returns the IsPositive flag of one value of one signal. A missing key, a missing value
        /// or any exception all return false; a null key, for example, is rejected by Dictionary
        /// with ArgumentNullException. A false result alone therefore does not prove the value is
        /// registered as negative; use GetSignalDisplayText to check that the pair exists.
        /// </summary>
        public bool IsSignalPositive(string signalKey, string signalValue)
        {
            try
            {
                // Testing ContainsKey before indexing keeps an unknown key away from the indexer,
                // which would throw KeyNotFoundException. Every key-based lookup in this class
                // follows this same check-then-index pattern.
                if (_availableSignals.ContainsKey(signalKey))
                {
                    SignalInfo signalInfo = _availableSignals[signalKey];
                    // The nested check does the same for an unknown value string. A null value
                    // string still makes ContainsKey throw, and that case ends in the catch below.
                    if (signalInfo.Values.ContainsKey(signalValue))
                    {
                        return signalInfo.Values[signalValue].IsPositive;
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            // Shared fallback for an unknown key, an unknown value and a caught exception.
            return false;
        }
        /// <summary>
        /// Maps a signal value to a theme colour through its IsPositive flag. It reads the colours
        /// from ObtaRia.Main.CurrentTheme on each call rather than caching them. An unknown key or
        /// value, or any exception, returns Color.Empty.
        /// </summary>
        public System.Drawing.Color GetSignalColor(string signalKey, string signalValue)
        {
            try
            {
                if (_availableSignals.ContainsKey(signalKey))
                {
                    SignalInfo signalInfo = _availableSignals[signalKey];
                    if (signalInfo.Values.ContainsKey(signalValue))
                    {
                        // Example: for C_SIGNALKEY_CROSS_ZERO_LEVEL with
                        // C_SIGNALVALUE_CROSS_ZERO_LEVEL_UP the flag is true and the FCB colour is
                        // returned. With C_SIGNALVALUE_CROSS_ZERO_LEVEL_Down the flag is false and
                        // the FCN colour is returned.
                        if (signalInfo.Values[signalValue].IsPositive)
                        {
                            return ObtaRia.Main.CurrentTheme.MarketAlarms_Actions_FCB_Color;
                        }
                        else
                        {
                            return ObtaRia.Main.CurrentTheme.MarketAlarms_Actions_FCN_Color;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            // Color.Empty is the default Color value, with IsEmpty true, which callers can test to
            // detect the not-found and failure cases.
            return System.Drawing.Color.Empty;
        }
        /// <summary>
        /// Lists the key of every registered signal by reading SignalKey from each stored value
        /// rather than from the dictionary keys. The two agree because each block adds its entry
        /// under the same constant it assigns to SignalKey. The order is the dictionary's
        /// enumeration order, and this method has no try/catch.
        /// </summary>
        public string[] GetAllSignalsKeys()
        {
            // Copies the values into a list so the loop can index by position and the result array
            // can be sized exactly.
            List<SignalInfo> availableSignals = _availableSignals.Values.ToList();
            string[] result = new string[availableSignals.Count];
            // The array length equals the list count, so each index from zero to Count minus one
            // is written exactly once. An empty map gives an array of length zero.
            for (int i = 0; i < availableSignals.Count; i++)
            {
                result[i] = availableSignals[i].SignalKey;
            }
            return result;
        }
        /// <summary>
        /// Returns all registered SignalInfo objects in an array built fresh on each call.
        /// Replacing or clearing slots in the returned array leaves the map unchanged. There is no
        /// try/catch here.
        /// </summary>
        public SignalInfo[] GetAllSignals()
        {
            return _availableSignals.Values.ToList().ToArray();
        }
        /// <summary>
        /// Returns the stored caption for a key. An unknown key returns null, as does a null key,
        /// which throws ArgumentNullException that is caught and logged.
        /// </summary>
        public string GetSignalCaption(string signalKey)
        {
            try
            {
                if (_availableSignals.ContainsKey(signalKey))
                {
                    return _availableSignals[signalKey].SignalCaption;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return null;
        }
        /// <summary>
        /// Returns the formula string for a key, or null for an unknown or null key.
        /// GetIndicatorsForChart builds on this method, so a null here is passed on as the formula
        /// there.
        /// </summary>
        public string GetSignalEquation(string signalKey)
        {
            try
            {
                if (_availableSignals.ContainsKey(signalKey))
                {
                    return _availableSignals[signalKey].SignalEquation;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return null;
        }
        /// <summary>
        /// Returns the category assigned during the fill. No block in the fill assigns
        /// SignalCategory.NotSet, so NotSet from this method points to an unregistered key or a
        /// caught exception.
        /// </summary>
        public SignalCategory GetSignalCategory(string signalKey)
        {
            try
            {
                if (_availableSignals.ContainsKey(signalKey))
                {
                    return _availableSignals[signalKey].SignalCategory;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return SignalCategory.NotSet;
        }
        /// <summary>
        /// Looks up the display text of one value of one signal, returning null for an unknown key,
        /// an unknown value or an exception. Example:
        /// GetSignalDisplayText(C_SIGNALKEY_TECHNICAL_SIGNAL_TOP,
        /// C_SIGNALVALUE_TECHNICAL_SIGNAL_TOP_Down) returns the text stored for the TOP entry's
        /// Down value.
        /// </summary>
        public string GetSignalDisplayText(string signalKey, string signalValue)
        {
            try
            {
                if (_availableSignals.ContainsKey(signalKey))
                {
                    SignalInfo signalInfo = _availableSignals[signalKey];
                    if (signalInfo.Values.ContainsKey(signalValue))
                    {
                        return signalInfo.Values[signalValue].DisplayText;
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return null;
        }
        /// <summary>
        /// Reports whether a key was registered. Values inside the signal are not checked, so a
        /// true result says nothing about which value strings that signal accepts.
        /// </summary>
        public bool IsSignalExist(string signalKey)
        {
            try
            {
                // A null key makes ContainsKey throw ArgumentNullException. The catch logs it, and
                // the method then returns false.
                return _availableSignals.ContainsKey(signalKey);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return false;
        }
        /// <summary>
        /// Lists the chart indicators that a signal's formula refers to. It reads the equation
        /// through GetSignalEquation and assigns it to a new CustomColumnInfo as its formula. It
        /// then passes that object's Variables to GetUniqueIndicatorsFromFormula and the result to
        /// ExtractIndicatorsInChartFormat, both helpers from the statically imported
        /// FormulaUtilities. Any exception along this chain ends in a new empty list.
        /// </summary>
        public List<string> GetIndicatorsForChart(string signalKey)
        {
            try
            {
                // For an unregistered key this yields null, and the null becomes the
                // CustomColumnFormula in the next steps.
                string signalEquation = GetSignalEquation(signalKey);
                TechnicalStrategy_CustomColumn.CustomColumnInfo customColumnInfo = new TechnicalStrategy_CustomColumn.CustomColumnInfo();
                customColumnInfo.CustomColumnFormula = signalEquation;
                // The inner call runs first: the unique indicators taken from the formula's
                // variables are then converted into the chart format returned to the caller.
                return ExtractIndicatorsInChartFormat(GetUniqueIndicatorsFromFormula(customColumnInfo.Variables));
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            // Fallback for the exception path: a new empty list on each call, not null.
            return new List<string>();
        }
    }
}
