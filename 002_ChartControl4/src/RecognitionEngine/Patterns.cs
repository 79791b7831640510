namespace ChartControl4.RecognitionEngine
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Xml;
    using System.Drawing;
    using Common;
    using ObtaRia;

    #region PatternCollection

    /// <summary>
    /// Summary description for PatternCollection.
    /// </summary>
    public class PatternCollection
    {
        /// <summary>
        /// Backing list in insertion order. Every member below delegates to it, so indexes and
        /// ordering follow List&lt;Pattern&gt; rules.
        /// </summary>
        private List<Pattern> _patterns;

        public Pattern this[int index]
        {
            get { return _patterns[index]; }
            set { _patterns[index] = value; }
        }

        public void Add(Pattern item)
        {
            _patterns.Add(item);
        }

        /// <summary>
        /// Creates a pattern from its name and then applies optional property overrides. If the
        /// name yields no pattern, nothing is added and no error is raised.
        /// </summary>
        public void Add(string item, Hashtable settings = null)
        {
            var pattern = Pattern.CreatePattern(item);
            if (pattern != null)
            {
                if (settings != null && settings.Count > 0)
                {
                    // Each key is taken as a public property name on the concrete pattern type.
                    // Keys with no matching property are skipped without notice. A value whose
                    // type does not fit the property makes SetValue throw, and the pattern is then
                    // never added.
                    foreach (var key in settings.Keys)
                    {
                        var property = pattern.GetType().GetProperty(ConversionUtils.ToString(key));
                        if (property != null)
                            property.SetValue(pattern, settings[key], null);
                    }
                }
                // The pattern is added only after all overrides succeed, so a half-configured
                // instance never enters the list.
                _patterns.Add(pattern);
            }
        }

        public bool Contains(Pattern item)
        {
            return _patterns.Contains(item);
        }

        /// <summary>
        /// Matching by name depends on Pattern.Equals accepting a string. Only the first match
        /// matters here.
        /// </summary>
        public bool Contains(string item)
        {
            foreach (var pattern in _patterns)
            {
                if (pattern.Equals(item))
                    return true;
            }
            return false;
        }

        public void AddRange(IEnumerable<Pattern> collection)
        {
            _patterns.AddRange(collection);
        }

        public ReadOnlyCollection<Pattern> AsReadOnly()
        {
            return _patterns.AsReadOnly();
        }

        public void Clear()
        {
            _patterns.Clear();
        }

        public void CopyTo(Pattern[] array)
        {
            _patterns.CopyTo(array);
        }

        public void CopyTo(int index, Pattern[] array, int arrayIndex, int count)
        {
            _patterns.CopyTo(index, array, arrayIndex, count);
        }

        public void CopyTo(Pattern[] array, int arrayIndex)
        {
            _patterns.CopyTo(array, arrayIndex);
        }

        public void ForEach(Action<Pattern> action)
        {
            _patterns.ForEach(action);
        }

        public List<Pattern>.Enumerator GetEnumerator()
        {
            return _patterns.GetEnumerator();
        }

        public void Insert(int index, Pattern item)
        {
            _patterns.Insert(index, item);
        }

        /// <summary>
        /// Same creation rule as Add(string): an unknown name leaves the list unchanged, with no
        /// exception.
        /// </summary>
        public void Insert(int index, string item)
        {
            var pattern = Pattern.CreatePattern(item);
            if (pattern != null)
                _patterns.Insert(index, pattern);
        }

        public bool Remove(Pattern item)
        {
            return _patterns.Remove(item);
        }

        /// <summary>
        /// Only the first pattern that equals the string is removed. The result is false when none
        /// matches.
        /// </summary>
        public bool Remove(string item)
        {
            Pattern _exists = null;
            foreach (var pattern in _patterns)
            {
                if (pattern.Equals(item))
                {
                    _exists = pattern;
                    break;
                }
            }
            // The removal happens after the loop ends. Removing inside the foreach would
            // invalidate the List enumerator.
            return _exists != null && _patterns.Remove(_exists);
        }

        public void RemoveAt(int index)
        {
            _patterns.RemoveAt(index);
        }

        public Pattern[] ToArray()
        {
            return _patterns.ToArray();
        }

        public int Count { get { return _patterns.Count; } }

        public PatternCollection()
        {
            _patterns = new List<Pattern>();
        }

        /// <summary>
        /// Restores colour and visibility onto patterns already in the list. This never adds or
        /// removes patterns. Null or empty input leaves every pattern unchanged.
        /// </summary>
        public void FromXml(string xml)
        {
            if (String.IsNullOrEmpty(xml))
                return;

            using (var rXml = XmlReader.Create(new StringReader(xml)))
            {
                // Read visits every node, including end tags and text. The filters below leave
                // only start elements that carry both attributes.
                while (rXml.Read())
                {
                    var name = rXml.Name;

                    // The root element has no Color or Visible attributes, so it is skipped
                    // explicitly.
                    if (name.Trim() == "Colors")
                        continue;
                    if (name.Trim() == null)
                        continue;
                    // Text nodes report the name "#text" and cannot carry attributes.
                    if (name == "#text")
                        continue;
                    if (rXml.NodeType != XmlNodeType.Element)
                        continue;

                    // Values are read from the current element's attributes. An element missing
                    // either one is ignored, so partial XML keeps the existing settings for that
                    // pattern.
                    var color = rXml.GetAttribute("Color");
                    var visible = rXml.GetAttribute("Visible");

                    if (String.IsNullOrEmpty(color) || String.IsNullOrEmpty(visible))
                        continue;

                    foreach (var pattern in _patterns)
                    {
                        // Elements are matched by CLR type name, such as "Doji" or "MorningStar",
                        // not by the display Name. Renaming a class therefore orphans saved
                        // settings.
                        if (pattern.GetType().Name.Equals(name))
                        {
                            // Split() with no arguments splits on whitespace, which matches the "R
                            // G B" form ToXml writes. For example, "255 128 0" becomes [255, 128,
                            // 0]. Fewer than three parts throws IndexOutOfRangeException.
                            var rgb = color.Split();
                            // Color.FromArgb with three values gives a fully opaque colour, so any
                            // alpha on the saved colour is not kept.
                            pattern.Color = Color.FromArgb(ConversionUtils.ToInt(rgb[0]), ConversionUtils.ToInt(rgb[1]), ConversionUtils.ToInt(rgb[2]));
                            pattern.Visible = ConversionUtils.ToBoolean(visible);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Writes one element per pattern, named after its type, with Color as "R G B" and Visible
        /// as text. This is the shape FromXml reads back.
        /// </summary>
        public string ToXml()
        {
            StringBuilder output = new StringBuilder();

            using (XmlWriter xml = XmlWriter.Create(output))
            {
                xml.WriteStartDocument();
                xml.WriteStartElement("Colors");

                foreach (var pattern in _patterns)
                {
                    xml.WriteStartElement(pattern.GetType().Name);

                    // Only R, G and B are written. Alpha is dropped, consistent with FromXml
                    // rebuilding an opaque colour.
                    xml.WriteAttributeString("Color", String.Format("{0} {1} {2}", pattern.Color.R, pattern.Color.G, pattern.Color.B));
                    xml.WriteAttributeString("Visible", ConversionUtils.ToString(pattern.Visible));
                    xml.WriteEndElement();
                }

                xml.WriteEndElement();
                // WriteEndDocument closes any elements still open, so the document is well-formed
                // when the writer is disposed.
                xml.WriteEndDocument();
            }

            // StringBuilder output is only complete after the using block disposes, and so
            // flushes, the XmlWriter.
            return output.ToString();
        }
    }

    #endregion

}

namespace ChartControl4.RecognitionEngine.Patterns
{
    using ObtaRia;

    /// <summary>
    /// ABANDONED BABY Pattern
    /// Abandoned Baby is a relatively rare pattern but, when it occurs, is very reliable piece of market analysis. 
    /// The first, middle and end days are Bearish, Doji and Bullish, respectively in the bullish scenario. 
    /// The gaps on either side of the Doji are important. If they are present then the Abandoned Baby 
    /// pattern overrides Morning/ Evening Star.
    /// </summary>
    public class AbandonedBaby : Pattern
    {
        /// <summary>
        /// The theme colour index is a slot in the current theme's palette, and several patterns
        /// share a slot. The theme must be loaded before any pattern is constructed, or the index
        /// lookup fails.
        /// </summary>
        public AbandonedBaby()
        {
            Color = Main.CurrentTheme.Pattern_BackColors[18];
            Name = "ABANDONED BABY";
        }

        /// <summary>
        /// Three-candle pattern: the match is reported on the last candle, and two earlier candles
        /// belong to it.
        /// </summary>
        public override int LeftCandlesShift
        {
            get { return 2; }
        }

        /// <summary>
        /// The init* calls change TA-Lib candle settings, which are shared, static state in
        /// TicTacTec Core. Each pattern resets the settings it depends on right before its own
        /// call. Otherwise values left by the previously run pattern would apply.
        /// </summary>
        protected override TALibResult _DO_Execute(int start, int end, double[] open, double[] close,
            double[] high, double[] low, out int pattern_start, out int pattern_count)
        {
            initBodyDoji(0.005);
            initBodyLong(0.7);
            initBodyShort(0.4);
            // Sized to the full input so TA-Lib can write up to one result per candle in the
            // range.
            var pattern_lookback = new int[open.Length];
            // 0.1 is the penetration factor passed to TA-Lib. Results land in pattern_lookback,
            // indexed from pattern_start for pattern_count entries.
            _executionResult.Result = TicTacTec.TA.Library.Core.CdlAbandonedBaby
                (start, end, open, high, low, close, 0.1, out pattern_start, out pattern_count, pattern_lookback);
            return new TALibResult(pattern_start, pattern_count, pattern_lookback);
        }
    }

    /// <summary>
    /// ADVANCE BLOCK Pattern
    /// In general concept should be similar to "Identical 3 Crows"
    /// </summary>
    public class AdvanceBlock : Pattern
    {
        public AdvanceBlock()
        {
            Color = Main.CurrentTheme.Pattern_BackColors[19];
            Name = "ADVANCE BLOCK";
        }

        /// <summary>
        /// Three-candle pattern, so two candles to the left of the signal candle are part of it.
        /// </summary>
        public override int LeftCandlesShift
        {
            get { return 2; }
        }

        protected override TALibResult _DO_Execute(int start, int end, double[] open, double[] close,
            double[] high, double[] low, out int pattern_start, out int pattern_count)
        {
            // Five settings are tuned here because the advance-block test in TA-Lib compares
            // bodies and shadows against several reference sizes.
            initNear(0.1);
            initBodyLong(0.7);
            initShadowShort(0.25);
            initShadowLong(0.25);
            initFar(0.5);
            var pattern_lookback = new int[open.Length];
            _executionResult.Result = TicTacTec.TA.Library.Core.CdlAdvanceBlock
                (start, end, open, high, low, close, out pattern_start, out pattern_count, pattern_lookback);
            return new TALibResult(pattern_start, pattern_count, pattern_lookback);
        }
    }

    /// <summary>
    /// Breakaway Pattern
    /// The Breakaway pattern has two sizeable candle bodies in the same direction 
    /// followed by two trend-opposing candle bodies with the requirement that the fifth day's close must be within the gap between the first and second bodies.
    /// </summary>
    public class Breakaway : Pattern
    {
        public Breakaway()
        {
            Color = Main.CurrentTheme.Pattern_BackColors[16];
            Name = "BREAKAWAY";
        }

        /// <summary>
        /// Five-candle pattern: four candles precede the signal candle.
        /// </summary>
        public override int LeftCandlesShift
        {
            get { return 4; }
        }

        protected override TALibResult _DO_Execute(int start, int end, double[] open, double[] close,
            double[] high, double[] low, out int pattern_start, out int pattern_count)
        {
            initBodyLong(0.5);
            var pattern_lookback = new int[open.Length];
            _executionResult.Result = TicTacTec.TA.Library.Core.CdlBreakaway
                (start, end, open, high, low, close, out pattern_start, out pattern_count, pattern_lookback);
            return new TALibResult(pattern_start, pattern_count, pattern_lookback);
        }
    }

    /// <summary>
    /// DRAGONFLY DOJI Pattern
    /// Dragonfly doji patterns are candlestick lines that result when after the open the price marches all
    /// the way down the session. And by the time the market closes it has moved all the way up to close at the
    /// opening price - or at least very close.
    /// If a dragonfly doji occurs after a sharp down trend, it signals that a reversal of an upswing may occur.
    /// (fr.wikipedia.org)
    /// The Dragonfly Doji pattern is a doji pattern where the candle body is defined to be small.
    /// There is very limited top shadow while the bottom one is quite longer.
    /// Because of the tall lower shadow, this doji often expands higher into an up day and then signals a reversal.
    /// The dragonfly and the gravestone doji are considered to be the most significant one 
    /// whenever either of them closes out a run, whether the run is up or down, 
    /// and at that point, the probability of change in trend is considered high.
    /// </summary>
    public class DragonflyDoji : Pattern
    {
        public DragonflyDoji()
        {
            Color = Main.CurrentTheme.Pattern_BackColors[13];
            Name = "DRAGONFLY DOJI";
        }

        /// <summary>
        /// A higher priority than the plain Doji, which does not override it. Doji variants share
        /// palette slot 13, so priority is what tells them apart when several match the same
        /// candle.
        /// </summary>
        public override int Priority
        {
            get { return 3; }
        }

        protected override TALibResult _DO_Execute(int start, int end, double[] open, double[] close,
            double[] high, double[] low, out int pattern_start, out int pattern_count)
        {
            // The same tight doji body ratio as the other doji patterns. Changing it here alone
            // would make the variants disagree on what counts as a doji.
            initBodyDoji(0.005);
            initShadowVeryShort(0.2);
            var pattern_lookback = new int[open.Length];
            _executionResult.Result = TicTacTec.TA.Library.Core.CdlDragonflyDoji
                (start, end, open, high, low, close, out pattern_start, out pattern_count, pattern_lookback);
            return new TALibResult(pattern_start, pattern_count, pattern_lookback);
        }
    }

    /// <summary>
    /// ENGULFING PATTERN Pattern
    /// Wide range candle that completely engulfs the previous range
    /// </summary>
    public class EngulfingPattern : Pattern
    {
        public EngulfingPattern()
        {
            Color = Main.CurrentTheme.Pattern_BackColors[11];
            Name = "ENGULFING PATTERN";
        }

        /// <summary>
        /// Two-candle pattern: one candle before the signal candle.
        /// </summary>
        public override int LeftCandlesShift
        {
            get { return 1; }
        }

        protected override TALibResult _DO_Execute(int start, int end, double[] open, double[] close,
            double[] high, double[] low, out int pattern_start, out int pattern_count)
        {
            // No init* calls here, so TA-Lib runs with whatever candle settings the last executed
            // pattern left. Results can differ with execution order.
            var pattern_lookback = new int[open.Length];
            _executionResult.Result = TicTacTec.TA.Library.Core.CdlEngulfing
                (start, end, open, high, low, close, out pattern_start, out pattern_count, pattern_lookback);
            return new TALibResult(pattern_start, pattern_count, pattern_lookback);
        }
    }

    /// <summary>
    /// EVENING DOJI STAR Pattern
    /// The Evening Doji Star consists of three candlesticks, and signals a bearish reversal and 
    /// the end of a bull market. The bull market is confirmed by an up day.
    /// Preferrably, the chart should have previously been in an uptrend for the Evening Doji Star 
    /// to be a valid bearish signal. This technical analysis candlestick pattern consists of three 
    /// candles, starting with a short-range up day, and followed by a doji. 
    /// Lastly it is followed by a down-day that should penetrate(should close) the first candle.
    /// The second candle of this pattern is the specifier candle This second candle gaps up from 
    /// the first day (the two respective candle bodies don't overlap) and has a limited shadow. 
    /// The third and final day opens under the close of the second day, and closes well within 
    /// the body of the first day.
    /// </summary>
    public class EveningDojiStar : Pattern
    {
        public EveningDojiStar()
        {
            Color = Main.CurrentTheme.Pattern_BackColors[10];
            Name = "EVENING DOJI STAR";
        }

        public override int LeftCandlesShift
        {
            get { return 2; }
        }

        protected override TALibResult _DO_Execute(int start, int end, double[] open, double[] close,
            double[] high, double[] low, out int pattern_start, out int pattern_count)
        {
            initBodyDoji(0.005);
            initBodyLong(0.7);
            initBodyShort(0.4);
            var pattern_lookback = new int[open.Length];
            // 0.1 is the penetration of the third candle into the first body, as passed to TA-Lib.
            _executionResult.Result = TicTacTec.TA.Library.Core.CdlEveningDojiStar
                (start, end, open, high, low, close, 0.1, out pattern_start, out pattern_count, pattern_lookback);
            return new TALibResult(pattern_start, pattern_count, pattern_lookback);
        }
    }

    /// <summary>
    /// EVENING STAR PATTERN
    /// With or without a candle after down pattern
    /// </summary>
    public class EveningStar : Pattern
    {
        public EveningStar()
        {
            Color = Main.CurrentTheme.Pattern_BackColors[9];
            Name = "EVENING STAR";
        }

        public override int LeftCandlesShift
        {
            get { return 2; }
        }

        protected override TALibResult _DO_Execute(int start, int end, double[] open, double[] close,
            double[] high, double[] low, out int pattern_start, out int pattern_count)
        {
            // Settings are tuned after allocating the buffer. Only their order relative to the
            // TA-Lib call matters.
            var pattern_lookback = new int[open.Length];
            initBodyLong(0.7);
            initBodyShort(0.4);
            _executionResult.Result = TicTacTec.TA.Library.Core.CdlEveningStar
                (start, end, open, high, low, close, 0.1, out pattern_start, out pattern_count, pattern_lookback);
            return new TALibResult(pattern_start, pattern_count, pattern_lookback);
        }
    }

    /// <summary>
    /// Gravestone Doji is a special case of a Doji candle pattern where 
    /// while the open and the close are the same, both are equal to 
    /// the lowest price of the interval, and the trading range includes a long upper shadow. 
    /// It represents an extremely strong bearish signal when it appears at the top of an uptrend.
    /// Gravestone Doji typically signals market top when it appears in the overbought region. 
    /// It occurs when the opening and closing price are the same and at the low of the day.
    /// The high of the day is usually much higher than the close, forming a 
    /// long shadow at the top of the candlestick. On the price chart, the candlestick resembles 
    /// an upside down T. The long upper shadow indicates to some traders that the bulls are 
    /// struggling for control, and it is usually followed by a bear engulfing pattern.
    /// </summary>
    public class GravestoneDoji : Pattern
    {
        public GravestoneDoji()
        {
            Color = Main.CurrentTheme.Pattern_BackColors[13];
            Name = "GRAVESTONE DOJI";
        }

        /// <summary>
        /// Same priority as DragonflyDoji and above LongLeggedDoji.
        /// </summary>
        public override int Priority
        {
            get { return 3; }
        }

        protected override TALibResult _DO_Execute(int start, int end, double[] open, double[] close,
            double[] high, double[] low, out int pattern_start, out int pattern_count)
        {
            initBodyDoji(0.005);
            initShadowVeryShort(0.2);
            var pattern_lookback = new int[open.Length];
            _executionResult.Result = TicTacTec.TA.Library.Core.CdlGravestoneDoji
                (start, end, open, high, low, close, out pattern_start, out pattern_count, pattern_lookback);
            return new TALibResult(pattern_start, pattern_count, pattern_lookback);
        }
    }

    /// <summary>
    /// The Harami (also known as "Inside Candle") refers to a two-bar candlestick pattern with a large 
    /// (black) real body followed by a smaller (white) real body totally enclosed within the body's vertical range, 
    /// pointing to a potential reversal of the preceding trend.
    /// </summary>
    public class Harami : Pattern
    {
        public Harami()
        {
            Color = Main.CurrentTheme.Pattern_BackColors[6];
            Name = "HARAMI";
        }

        public override int LeftCandlesShift
        {
            get { return 1; }
        }

        protected override TALibResult _DO_Execute(int start, int end, double[] open, double[] close,
            double[] high, double[] low, out int pattern_start, out int pattern_count)
        {
            var pattern_lookback = new int[open.Length];
            initBodyShort(0.6);
            initBodyLong(0.8);
            _executionResult.Result = TicTacTec.TA.Library.Core.CdlHarami
                (start, end, open, high, low, close, out pattern_start, out pattern_count, pattern_lookback);
            return new TALibResult(pattern_start, pattern_count, pattern_lookback);
        }
    }

    /// <summary>
    /// Homing Pigeon is the bullish version of harami candle pattern. 
    /// This technical analysis candle pattern consists of two small-range candles. 
    /// The first candle has a large real body and the downward trends continue. 
    /// The second candle must be a short candle contained within the body of the previous day 
    /// accompanied by opening and closing prices that stay within the high and low limits of 
    /// the previous day.
    /// </summary>
    public class HomingPigeon : Pattern
    {
        public HomingPigeon()
        {
            Color = Main.CurrentTheme.Pattern_BackColors[5];
            Name = "HOMING PIGEON";
        }

        public override int LeftCandlesShift
        {
            get { return 1; }
        }

        protected override TALibResult _DO_Execute(int start, int end, double[] open, double[] close,
            double[] high, double[] low, out int pattern_start, out int pattern_count)
        {
            var pattern_lookback = new int[open.Length];
            initBodyLong(0.75);
            initBodyShort(0.4);
            _executionResult.Result = TicTacTec.TA.Library.Core.CdlHomingPigeon
                (start, end, open, high, low, close, out pattern_start, out pattern_count, pattern_lookback);
            return new TALibResult(pattern_start, pattern_count, pattern_lookback);
        }
    }

    /// <summary>
    /// Represents the con­ceal­ing baby swal­low.
    /// </summary>
    public class ConcealingBabySwallow : Pattern
    {
        public ConcealingBabySwallow()
        {
            Color = Main.CurrentTheme.Pattern_BackColors[15];
            Name = "CONCEALING BABY SWALLOW";
        }

        /// <summary>
        /// Four-candle pattern: three candles precede the signal candle.
        /// </summary>
        public override int LeftCandlesShift
        {
            get { return 3; }
        }

        protected override TALibResult _DO_Execute(int start, int end, double[] open, double[] close,
            double[] high, double[] low, out int pattern_start, out int pattern_count)
        {
            // Only the very-short-shadow threshold is tuned. Other settings stay as the previous
            // pattern left them.
            initShadowVeryShort(0.3);
            var pattern_lookback = new int[open.Length];
            _executionResult.Result = TicTacTec.TA.Library.Core.CdlConcealBabysWall
                (start, end, open, high, low, close, out pattern_start, out pattern_count, pattern_lookback);
            return new TALibResult(pattern_start, pattern_count, pattern_lookback);
        }
    }

    /// <summary>
    /// Dark Cloud Cover is a two-bar bearish pattern with a long white candlestick followed by a black candlestick
    /// in an uptrend.
    /// The second day's opening price should exceed the first day's high price and the close of the second day 
    /// should be below the midpoint of the real body of the first day.
    /// </summary>
    public class DarkCloudCover : Pattern
    {
        public DarkCloudCover()
        {
            Color = Main.CurrentTheme.Pattern_BackColors[14];
            Name = "DARK CLOUD COVER";
        }

        public override int LeftCandlesShift
        {
            get { return 1; }
        }

        protected override TALibResult _DO_Execute(int start, int end, double[] open, double[] close,
            double[] high, double[] low, out int pattern_start, out int pattern_count)
        {
            initBodyLong(0.7);
            var pattern_lookback = new int[open.Length];
            // 0.1 is the penetration of the second candle into the first body.
            _executionResult.Result = TicTacTec.TA.Library.Core.CdlDarkCloudCover
                (start, end, open, high, low, close, 0.1, out pattern_start, out pattern_count, pattern_lookback);
            return new TALibResult(pattern_start, pattern_count, pattern_lookback);
        }
    }

    /// <summary>
    /// Doji Pattern
    /// Doji Candles are the simplest form of candlestick patterns. A doji occurs 
    /// when a security closes at exactly the same price as it opens during a trading session. 
    /// This is depicted as a plus sign (+) in the chart. Reversals are never signalled on doji patterns 
    /// alone. The next candles closing price composition may be considered to judge any 
    /// directional bias after a doji.
    /// Doji can be deceptive because a particularly large candle may obscure the small body 
    /// or wicks that can forewarn of a coming shift in price. Given that the doji's body may 
    /// also be hidden, this can conceal the fact that there is significant selling pressure.
    /// (source: investopedia.com)
    /// </summary>
    public class Doji : Pattern
    {
        public Doji()
        {
            Color = Main.CurrentTheme.Pattern_BackColors[13];
            Name = "DOJI";
        }

        protected override TALibResult _DO_Execute(int start, int end, double[] open, double[] close,
            double[] high, double[] low, out int pattern_start, out int pattern_count)
        {
            initBodyDoji(0.005);
            var pattern_lookback = new int[open.Length];
            _executionResult.Result = TicTacTec.TA.Library.Core.CdlDoji
                (start, end, open, high, low, close, out pattern_start, out pattern_count, pattern_lookback);
            return new TALibResult(pattern_start, pattern_count, pattern_lookback);
        }

        /// <summary>
        /// Rejects a candle where open, high, low and close are all equal. Such a zero-range candle
        /// has no body, so TA-Lib would otherwise report it as a doji; flat, untraded periods are
        /// excluded this way.
        /// </summary>
        protected override bool ValidateMatch(int start, int end, double[] open, double[] close, double[] high, double[] low)
        {
            // For example, O=H=L=C=10.0 is rejected, while O=C=10.0 with H=10.5 and L=9.8 goes on
            // to the base check.
            if (close[start] == open[start] && high[start] == open[start] && low[start] == close[start])
                return false;

            return base.ValidateMatch(start, end, open, close, high, low);
        }
    }

    /// <summary>
    /// Doji Star Pattern
    /// If the market was previously in an upward trend, one of the first signs of a market 
    /// peak and subsequent downward trend is a doji that gaps up on the open and 
    /// closes at the same price as it opens. The candle on day 2 is the doji. If day 2 is 
    /// a doji only then it is termed as a doji star.
    /// If on day 2 a high range candle is formed, a hanging man pattern is formed.
    /// </summary>
    public class DojiStar : Pattern
    {
        public DojiStar()
        {
            Color = Main.CurrentTheme.Pattern_BackColors[12];
            Name = "DOJI STAR";
        }

        public override int LeftCandlesShift
        {
            get { return 1; }
        }

        protected override TALibResult _DO_Execute(int start, int end, double[] open, double[] close,
            double[] high, double[] low, out int pattern_start, out int pattern_count)
        {
            initBodyDoji(0.005);
            initBodyLong(0.7);
            var pattern_lookback = new int[open.Length];
            _executionResult.Result = TicTacTec.TA.Library.Core.CdlDojiStar
                (start, end, open, high, low, close, out pattern_start, out pattern_count, pattern_lookback);
            return new TALibResult(pattern_start, pattern_count, pattern_lookback);
        }
    }

    /// <summary>
    /// Hammer Pattern
    /// A small candle body near the top of an overall bearish range with minimal upper shadow and a long lower shadow
    /// </summary>
    public class Hammer : Pattern
    {
        public Hammer()
        {
            Color = Main.CurrentTheme.Pattern_BackColors[8];
            Name = "HAMMER";
        }

        protected override TALibResult _DO_Execute(int start, int end, double[] open, double[] close,
            double[] high, double[] low, out int pattern_start, out int pattern_count)
        {
            // Hammer, HangingMan and InvertedHammer use identical settings. Near is set to 0, so
            // the "near" tolerance adds nothing.
            initBodyShort(0.2);
            initShadowLong(0.7);
            initNear(0.0);
            initShadowVeryShort(0.05);
            var pattern_lookback = new int[open.Length];
            _executionResult.Result = TicTacTec.TA.Library.Core.CdlHammer
                (start, end, open, high, low, close, out pattern_start, out pattern_count, pattern_lookback);
            return new TALibResult(pattern_start, pattern_count, pattern_lookback);
        }
    }

    /// <summary>
    /// A hammer candlestick formation is generally considered to be a natural result of 
    /// a panic-driven restructuring of asset prices during a downward trend. 
    /// It is typically thought to signal an attempt to bottom in a price series, 
    /// especially in the presence of high and increasing trading volumes. The low of 
    /// the day enables traders to extract an estimate of the low seller threshold and 
    /// volume signals. If after some time this low is tested without a break in price, 
    /// it implies that large sellers are either not present or are not willing to sell 
    /// at this low price point. The validity of the hammer candlestick can only be confirmed 
    /// after the green candle that follows the hammer. This is because the hammer candlestick is 
    /// while forming prone to being a false reversal. It is only when the hammer pattern
    /// is verified by the candlestick that follows that a longer-term bullish case can be 
    /// made using price and volume data analysis. A verified hammer candlestick gapping up on high volume 
    /// indicates a bottom in an asset's price is likely.
    /// </summary>
    internal class HangingMan : Pattern
    {
        public HangingMan()
        {
            Color = Main.CurrentTheme.Pattern_BackColors[7];
            Name = "HANGING MAN";
        }

        protected override TALibResult _DO_Execute(int start, int end, double[] open, double[] close,
            double[] high, double[] low, out int pattern_start, out int pattern_count)
        {
            // The same settings as Hammer. TA-Lib tells the two apart by the trend context, not by
            // these thresholds.
            initBodyShort(0.2);
            initShadowLong(0.7);
            initNear(0.0);
            initShadowVeryShort(0.05);
            var pattern_lookback = new int[open.Length];
            _executionResult.Result = TicTacTec.TA.Library.Core.CdlHangingMan
                (start, end, open, high, low, close, out pattern_start, out pattern_count, pattern_lookback);
            return new TALibResult(pattern_start, pattern_count, pattern_lookback);
        }
    }

    /// <summary>
    /// Hara­mi Cross is a formation com­prised of a harami pattern 
    /// where the sec­ond candle is a doji.
    /// </summary>
    public class HaramiCross : Pattern
    {
        public HaramiCross()
        {
            Color = Main.CurrentTheme.Pattern_BackColors[6];
            Name = "HARAMI CROSS";
        }

        public override int LeftCandlesShift
        {
            get { return 1; }
        }

        protected override TALibResult _DO_Execute(int start, int end, double[] open, double[] close,
            double[] high, double[] low, out int pattern_start, out int pattern_count)
        {
            var pattern_lookback = new int[open.Length];
            initBodyDoji(0.005);
            initBodyLong(0.7);

            _executionResult.Result = TicTacTec.TA.Library.Core.CdlHaramiCross
                (start, end, open, high, low, close, out pattern_start, out pattern_count, pattern_lookback);
            return new TALibResult(pattern_start, pattern_count, pattern_lookback);
        }
    }

    /// <summary>
    /// IDENTICAL THREE CROWS Pattern 
    /// is a three red candles engulfing pattern
    /// </summary>
    public class IdenticalThreeCrows : Pattern
    {
        public IdenticalThreeCrows()
        {
            Color = Main.CurrentTheme.Pattern_BackColors[9];
            Name = "IDENTICAL 3 CROWS";
        }

        public override int LeftCandlesShift
        {
            get { return 2; }
        }

        protected override TALibResult _DO_Execute(int start, int end, double[] open, double[] close,
            double[] high, double[] low, out int pattern_start, out int pattern_count)
        {
            // Equal sets how close each open must be to the prior close for the three candles to
            // count as identical.
            initShadowVeryShort(0.2);
            initEqual(0.1);
            var pattern_lookback = new int[open.Length];
            _executionResult.Result = TicTacTec.TA.Library.Core.CdlIdentical3Crows
                (start, end, open, high, low, close, out pattern_start, out pattern_count, pattern_lookback);
            return new TALibResult(pattern_start, pattern_count, pattern_lookback);
        }
    }

    /// <summary>
    /// IN NECK Pattern
    /// The in neck pattern 
    /// is a bearish continuation pattern previously used to describe the scenario when a day among
    /// three rising days is only picked into the prior decline instead of closing within that decline
    /// (Bellafiore , 211). A modern view recalls the fourth day of bearish continuation patterns that closes near the prior close. (Morris , 50–51).
    /// </summary>
    public class InNeck : Pattern
    {
        public InNeck()
        {
            Color = Main.CurrentTheme.Pattern_BackColors[4];
            Name = "IN NECK";
        }

        public override int LeftCandlesShift
        {
            get { return 1; }
        }

        protected override TALibResult _DO_Execute(int start, int end, double[] open, double[] close,
            double[] high, double[] low, out int pattern_start, out int pattern_count)
        {
            var pattern_lookback = new int[open.Length];
            initBodyLong(0.7);
            // Equal at 0.05 controls how close the second close must sit to the first. OnNeckLine
            // uses the same value.
            initEqual(0.05);
            _executionResult.Result = TicTacTec.TA.Library.Core.CdlInNeck
                (start, end, open, high, low, close, out pattern_start, out pattern_count, pattern_lookback);
            return new TALibResult(pattern_start, pattern_count, pattern_lookback);
        }
    }

    /// <summary>
    /// INVERTED HAMMER Pattern
    /// </summary>
    public class InvertedHammer : Pattern
    {
        public InvertedHammer()
        {
            Color = Main.CurrentTheme.Pattern_BackColors[3];
            Name = "INVERTED HAMMER";
        }

        protected override TALibResult _DO_Execute(int start, int end, double[] open, double[] close,
            double[] high, double[] low, out int pattern_start, out int pattern_count)
        {
            initBodyShort(0.2);
            initShadowLong(0.7);
            initNear(0.0);
            initShadowVeryShort(0.05);
            var pattern_lookback = new int[open.Length];
            _executionResult.Result = TicTacTec.TA.Library.Core.CdlInvertedHammer
                (start, end, open, high, low, close, out pattern_start, out pattern_count, pattern_lookback);
            return new TALibResult(pattern_start, pattern_count, pattern_lookback);
        }
    }

    /// <summary>
    /// Kicking Pattern: Each candle opens at the same point, but each body is in the opposite direction. 
    /// The larger candle is the primary indicator.
    /// </summary>
    public class Kicking : Pattern
    {
        public Kicking()
        {
            Color = Main.CurrentTheme.Pattern_BackColors[2];
            // The display name is not the class name. XML settings are keyed by the class name
            // "Kicking".
            Name = "KICKING BY 1";
        }

        public override int LeftCandlesShift
        {
            get { return 1; }
        }

        protected override TALibResult _DO_Execute(int start, int end, double[] open, double[] close,
            double[] high, double[] low, out int pattern_start, out int pattern_count)
        {
            var pattern_lookback = new int[open.Length];
            initBodyLong(0.7);
            initShadowVeryShort(0.2);

            _executionResult.Result = TicTacTec.TA.Library.Core.CdlKicking
                (start, end, open, high, low, close, out pattern_start, out pattern_count, pattern_lookback);
            return new TALibResult(pattern_start, pattern_count, pattern_lookback);
        }
    }

    /// <summary>
    /// LADDER BOTTOM Pattern
    /// </summary>
    public class LadderBottom : Pattern
    {
        public LadderBottom()
        {
            Color = Main.CurrentTheme.Pattern_BackColors[1];
            Name = "LADDER BOTTOM";
        }

        public override int LeftCandlesShift
        {
            // Five-candle pattern: four candles precede the signal candle.
            get { return 4; }
        }

        protected override TALibResult _DO_Execute(int start, int end, double[] open, double[] close,
            double[] high, double[] low, out int pattern_start, out int pattern_count)
        {
            var pattern_lookback = new int[open.Length];
            initShadowVeryShort(0.1);
            _executionResult.Result = TicTacTec.TA.Library.Core.CdlLadderBottom
                (start, end, open, high, low, close, out pattern_start, out pattern_count, pattern_lookback);

            return new TALibResult(pattern_start, pattern_count, pattern_lookback);
        }
    }

    /// <summary>
    /// Long-Legged Doji is a special case of a doji candlestick pattern in 
    /// which the body of the candle is extremely small and there are shadow following both the ends
    /// of the lines. A long-legged doji indicates that either short-term price volatility has been very low or 
    /// volatility is high but is offset at the end of the session.
    /// as a special case of the Doji pattern
    /// </summary>
    public class LongLeggedDoji : Pattern
    {
        public LongLeggedDoji()
        {
            Color = Main.CurrentTheme.Pattern_BackColors[13];
            Name = "LONG-LEGGED DOJI";
        }

        /// <summary>
        /// Below the Dragonfly and Gravestone doji (3). A candle matching several doji variants is
        /// ranked by this value.
        /// </summary>
        public override int Priority
        {
            get { return 2; }
        }

        protected override TALibResult _DO_Execute(int start, int end, double[] open, double[] close,
            double[] high, double[] low, out int pattern_start, out int pattern_count)
        {
            initBodyDoji(0.005);
            initShadowLong(0.8);
            var pattern_lookback = new int[open.Length];
            _executionResult.Result = TicTacTec.TA.Library.Core.CdlLongLeggedDoji
                (start, end, open, high, low, close, out pattern_start, out pattern_count, pattern_lookback);
            return new TALibResult(pattern_start, pattern_count, pattern_lookback);
        }
    }

    /// <summary>
    /// Matching Low Pattern
    /// </summary>
    public class MatchingLow : Pattern
    {
        public MatchingLow()
        {
            Color = Main.CurrentTheme.Pattern_BackColors[0];
            Name = "MATCHING LOW";
        }

        public override int LeftCandlesShift
        {
            get { return 1; }
        }

        protected override TALibResult _DO_Execute(int start, int end, double[] open, double[] close,
            double[] high, double[] low, out int pattern_start, out int pattern_count)
        {
            var pattern_lookback = new int[open.Length];
            // A 0.01 Equal tolerance is much tighter than InNeck's 0.05. The two closes must
            // nearly coincide.
            initEqual(0.01);
            _executionResult.Result = TicTacTec.TA.Library.Core.CdlMatchingLow
                (start, end, open, high, low, close, out pattern_start, out pattern_count, pattern_lookback);
            return new TALibResult(pattern_start, pattern_count, pattern_lookback);
        }
    }

    /// <summary>
    /// MAT HOLD Pattern
    /// </summary>
    public class MatHold : Pattern
    {
        public MatHold()
        {
            Color = Main.CurrentTheme.Pattern_BackColors[19];
            Name = "MAT HOLD";
        }

        public override int LeftCandlesShift
        {
            get { return 4; }
        }

        protected override TALibResult _DO_Execute(int start, int end, double[] open, double[] close,
            double[] high, double[] low, out int pattern_start, out int pattern_count)
        {
            var pattern_lookback = new int[open.Length];
            // These set TA-Lib candle settings directly rather than through init*.
            // RangeType.HighLow measures against the candle's high-low range. An average period of
            // 0 compares each candle with itself rather than with an average of earlier candles.
            TicTacTec.TA.Library.Core.SetCandleSettings(TicTacTec.TA.Library.Core.CandleSettingType.BodyLong, TicTacTec.TA.Library.Core.RangeType.HighLow, 0, 0.7);
            TicTacTec.TA.Library.Core.SetCandleSettings(TicTacTec.TA.Library.Core.CandleSettingType.BodyShort, TicTacTec.TA.Library.Core.RangeType.HighLow, 0, 0.4);

            // 0.1 is the penetration factor passed to TA-Lib for the mat-hold test.
            _executionResult.Result = TicTacTec.TA.Library.Core.CdlMatHold
                (start, end, open, high, low, close, 0.1, out pattern_start, out pattern_count, pattern_lookback);
            return new TALibResult(pattern_start, pattern_count, pattern_lookback);
        }
    }

    /// <summary>
    /// MORNING DOJI STAR Pattern
    /// </summary>
    internal class MorningDojiStar : Pattern
    {
        public MorningDojiStar()
        {
            Color = Main.CurrentTheme.Pattern_BackColors[18];
            Name = "MORNING DOJI STAR";
        }

        public override int LeftCandlesShift
        {
            get { return 2; }
        }

        protected override TALibResult _DO_Execute(int start, int end, double[] open, double[] close,
            double[] high, double[] low, out int pattern_start, out int pattern_count)
        {
            initBodyDoji(0.005);
            initBodyLong(0.7);
            initBodyShort(0.4);
            var pattern_lookback = new int[open.Length];
            // 0.1 is the penetration of the third candle into the first body.
            _executionResult.Result = TicTacTec.TA.Library.Core.CdlMorningDojiStar
                (start, end, open, high, low, close, 0.1, out pattern_start, out pattern_count, pattern_lookback);
            return new TALibResult(pattern_start, pattern_count, pattern_lookback);
        }
    }

    /// <summary>
    /// MORNING STAR PATTERN
    /// This pattern is NOT same as Doji star Pattern..
    /// </summary>
    public class MorningStar : Pattern
    {
        public MorningStar()
        {
            Color = Main.CurrentTheme.Pattern_BackColors[17];
            Name = "MORNING STAR";
        }

        public override int LeftCandlesShift
        {
            get { return 2; }
        }

        protected override TALibResult _DO_Execute(int start, int end, double[] open, double[] close,
            double[] high, double[] low, out int pattern_start, out int pattern_count)
        {
            var pattern_lookback = new int[open.Length];
            initBodyLong(0.7);
            initBodyShort(0.4);
            // 0.1 is the penetration of the third candle into the first body. No doji body setting
            // is applied, unlike MorningDojiStar.
            _executionResult.Result = TicTacTec.TA.Library.Core.CdlMorningStar
                (start, end, open, high, low, close, 0.1, out pattern_start, out pattern_count, pattern_lookback);
            return new TALibResult(pattern_start, pattern_count, pattern_lookback);
        }
    }

    /// <summary>
    /// On Neck Line Pattern
    /// is exactly same thing as in neck pattern. 
    /// We can consider closing on same price as Neck Line Pattern
    /// </summary>
    public class OnNeckLine : Pattern
    {
        public OnNeckLine()
        {
            Color = Main.CurrentTheme.Pattern_BackColors[16];
            Name = "ON NECK LINE";
        }

        public override int LeftCandlesShift
        {
            get { return 1; }
        }

        protected override TALibResult _DO_Execute(int start, int end, double[] open, double[] close,
            double[] high, double[] low, out int pattern_start, out int pattern_count)
        {
            var pattern_lookback = new int[open.Length];
            initBodyLong(0.7);
            initEqual(0.05);
            _executionResult.Result = TicTacTec.TA.Library.Core.CdlOnNeck
                (start, end, open, high, low, close, out pattern_start, out pattern_count, pattern_lookback);
            return new TALibResult(pattern_start, pattern_count, pattern_lookback);
        }
    }

    /// <summary>
    /// Piercing Line Pattern
    /// </summary>
    public class PiercingLine : Pattern
    {
        public PiercingLine()
        {
            Color = Main.CurrentTheme.Pattern_BackColors[15];
            Name = "PIERCING LINE";
        }

        public override int LeftCandlesShift
        {
            get { return 1; }
        }

        protected override TALibResult _DO_Execute(int start, int end, double[] open, double[] close,
            double[] high, double[] low, out int pattern_start, out int pattern_count)
        {
            initBodyLong(0.7);
            var pattern_lookback = new int[open.Length];
            // Only the long-body ratio is tuned. Other candle settings carry over from the
            // previous pattern run.
            _executionResult.Result = TicTacTec.TA.Library.Core.CdlPiercing
                (start, end, open, high, low, close, out pattern_start, out pattern_count, pattern_lookback);
            return new TALibResult(pattern_start, pattern_count, pattern_lookback);
        }
    }

    /// <summary>
    /// RICKSHAW MAN Pattern
    /// is a Doji - same as Long-legged Doji
    /// </summary>
    public class RickshawMan : Pattern
    {
        public RickshawMan()
        {
            Color = Main.CurrentTheme.Pattern_BackColors[13];
            Name = "RICKSHAW MAN";
        }

        protected override TALibResult _DO_Execute(int start, int end, double[] open, double[] close,
            double[] high, double[] low, out int pattern_start, out int pattern_count)
        {
            initBodyDoji(0.005);
            // The long-shadow ratio of 0.25 is far looser than LongLeggedDoji's 0.8, so this
            // detector fires on shorter legs. Near at 0.1 bounds how close the body sits to the
            // middle of the range.
            initShadowLong(0.25);
            initNear(0.1);
            var pattern_lookback = new int[open.Length];
            _executionResult.Result = TicTacTec.TA.Library.Core.CdlRickshawMan
                (start, end, open, high, low, close, out pattern_start, out pattern_count, pattern_lookback);
            return new TALibResult(pattern_start, pattern_count, pattern_lookback);
        }
    }
}
