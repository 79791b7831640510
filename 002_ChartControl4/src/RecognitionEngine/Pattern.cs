/*
 * Wraps TA-Lib candlestick recognition functions as chart patterns and turns their per-candle
 * signals into candle ranges. A subclass implements _DO_Execute to run one TA-Lib function and
 * return a TALibResult. Execute clamps the range end and calls _DO_Execute. It then hands the
 * signals to SearchResult, which widens each nonzero signal by LeftCandlesShift and
 * RightCandlesShift and filters it through ValidateMatch. The outcome is stored in
 * _executionResult, which LastExecutionResult exposes until ClearResult resets it. The init
 * helpers change TA-Lib's static candle settings, CreatePattern builds a subclass from its class
 * name by reflection, and equality goes by Name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Xml;
using System.Xml.Serialization;

using TicTacTec.TA.Library;

namespace ChartControl4.RecognitionEngine
{
    [XmlType("Person")]
    public abstract class Pattern
    {
        /// <summary>
        /// Bullish is 0, Neutral 1 and Bearish 2. SearchResult produces only Bullish or Bearish,
        /// and Neutral appears here only in the Empty sentinel.
        /// </summary>
        public enum PatternMatchType{
            Bullish=0,
            Neutral=1,
            Bearish=2
        }
        /// <summary>
        /// A candle index range with a direction. The instance built by the private constructor is
        /// an empty sentinel whose setters ignore writes.
        /// </summary>
        public struct PatternMatch{
      

            #region Init

            /// <summary>
            /// The direction defaults to Bullish, and endChandle is not checked against
            /// startCandle.
            /// </summary>
            public PatternMatch(int startCandle, int endChandle, PatternMatchType matchType= PatternMatchType.Bullish){
                this._start_idx = startCandle;
                this._end_idx = endChandle;
                this._type = matchType;
                this._empty_data = false;
            }


            /// <summary>
            /// Builds the sentinel: start and end are -1 and the type is Neutral, and only the
            /// static _empty field calls this constructor (with true).
            /// </summary>
            private PatternMatch(bool empty){
                this._empty_data = empty;
                this._start_idx = -1;
                this._end_idx = -1;
                this._type = PatternMatchType.Neutral;
            }
            #endregion



            #region Properties

            private int _start_idx;
            /// <summary>
            /// Each setter returns early when the value is empty, so changing a copy of Empty still
            /// leaves it reading -1, -1 and Neutral.
            /// </summary>
            public int StartCandle{
                get{return this._start_idx;}
                set {if (this._empty_data)return; this._start_idx = value; }
            }

            private int _end_idx;
            public int EndCandle{
                get{return this._end_idx;}
                set {if (this._empty_data)return; this._end_idx = value; }
            }

            private PatternMatchType _type;
            public PatternMatchType MatchType{
                get{return this._type;}
                set {if (this._empty_data)return; this._type = value; }
            }

            /// <summary>
            /// A default(PatternMatch), such as a fresh array slot, has this flag false and reads
            /// 0, 0, Bullish, so only Empty reports IsEmpty as true.
            /// </summary>
            private bool _empty_data;
            public bool IsEmpty{
                get { return this._empty_data; }
            }

            private static PatternMatch _empty = new PatternMatch(true);
            public static PatternMatch Empty{
                get{return PatternMatch._empty;}
            }

            #endregion
        }

        /// <summary>
        /// What Execute reports: SearchStartIndex and SearchLength are copied from TALibResult,
        /// Matches holds the shifted and validated ranges, and Result is TA-Lib's return code.
        /// </summary>
        public struct ExecutionResult{

            private int _search_start_index;
            public int SearchStartIndex{
                get{return this._search_start_index;}
                set{this._search_start_index=value;}
            }

            private int _search_length;
            public int SearchLength{
                get{return this._search_length;}
                set{this._search_length=value;}
            }

            private PatternMatch[] _matches;
            public PatternMatch[] Matches{
                get{return this._matches;}
                set{this._matches=value;}
            }

            private Core.RetCode _result;
            public Core.RetCode Result{
                get{return this._result;}
                set{this._result=value;}
            }

        }



        /// <summary>
        /// Raw output of a TA-Lib candle function. SearchResult reads MatchedCandles[i] as the
        /// signal for candle SearchStart + i, where 0 means no hit, positive means bullish and
        /// negative means bearish.
        /// </summary>
        public struct TALibResult{

            #region init
            /// <summary>
            /// Without an explicit code, the result is recorded as Core.RetCode.Success.
            /// </summary>
            public TALibResult(int searchStart, int searchLength, int[] matchedCandles){
                this._search_start = searchStart;
                this._search_length= searchLength;
                this._matches= matchedCandles;
                this._code = Core.RetCode.Success;
            }


            public TALibResult(int searchStart, int searchLength, int[] matchedCandles, Core.RetCode code){
                 this._search_start = searchStart;
                this._search_length= searchLength;
                this._matches= matchedCandles;
                this._code = code;               
            }


            #endregion


            #region properties

            private int _search_start;
            private int _search_length;
            private int[] _matches;
            private Core.RetCode _code;

            public int SearchStart{
                get{return this._search_start;}
                set{this._search_start=value;}
            }
            public int SearchLength{
                get{return this._search_length;}
                set{this._search_length=value;}
            }
            public int[] MatchedCandles{
                get{return this._matches;}
                set{this._matches=value;}
            }
            public Core.RetCode Code{
                get{return this._code;}
                set{this._code=value;}
            }
        
            #endregion
        }

        // Region: Init ###############################################
        #region Init

        protected Pattern(){
            this.Visible = true; 
        }




        /// <summary>
        /// Chains to the parameterless constructor, so Visible starts as true before Name is set.
        /// </summary>
        public Pattern(string name, string shortName):this(){ this.Name = name;}




        protected Pattern(string name, string shortName, Color foreColor, Color backColor){
            this.Name = name;
            this.Color = backColor;
        }
        #endregion
        





        // Region: Properties ################################################  



        #region Configuration
        /*
            description of public configuration items:

            [XmlIgnore] 
            public Name
            Pattern name that is displayed to user and searched by.

            public bool Visible
            Detemine whether to show pattern or not.

            [XmlElement(Type = typeof(clsXMLColor))]
            public Color Color
            Color of rectangle. This default settings could be overriden by inherited property page.


            public int LeftCandlesShift
            How many candles to the left of pattern?

            public int RightCandlesShift
            How many candles to the right of pattern?

            [XmlIgnore]
            public int Priority
            Default is 1.
            The higher is priority then more likely that pattern will be rendered after other patterns.            
        */


        private string _name;
        /// <summary>
        /// Name is left out of XML serialization, so it has to be set in code. It is also the key
        /// for Equals and GetHashCode.
        /// </summary>
        [XmlIgnore] 
        public string Name{
            get{return this._name;}
            set{this._name=value;}
        }



        private bool _visible;
        public bool Visible{
            get{return this._visible;}
            set{this._visible=value;}
        }


        private Color _color;
        /// <summary>
        /// Serialized as an element through Common.clsXMLColor, which the XmlElement attribute
        /// names as the type for this Color.
        /// </summary>
        [XmlElement(Type = typeof(Common.clsXMLColor))]
        public Color Color{
            get{return this._color;}
            set{this._color=value;}
        }
        #endregion 





        // Region: Execution #############################################
        #region Execution


        [XmlIgnore]
        protected ExecutionResult _executionResult;
        /// <summary>
        /// Returns a copy of the struct, but its Matches array is the same array instance held in
        /// _executionResult.
        /// </summary>
        [XmlIgnore] 
        public ExecutionResult LastExecutionResult{
            get{return this._executionResult;}   
        }

        




        /// <summary>
        /// Receives the already clamped end. The returned TALibResult must give the index of the
        /// first output candle (SearchStart) and the signal array (MatchedCandles), since
        /// SearchResult relies on both.
        /// </summary>
        protected abstract TALibResult _DO_Execute(int start, int end, double[] open, double[] close, double[] high, double[] low, out int pattern_start, out int pattern_count);


        /// <summary>
        /// Only end is clamped, to open.Length - 1; for example, 100 bars with end 150 gives end
        /// 99. start is passed through unchanged, and close, high and low must be at least as long
        /// as open.
        /// </summary>
        public ExecutionResult Execute(int start, int end, double[] open, double[] close, double[] high, double[] low){
            if (end >= open.Length){
                end = open.Length - 1;
            }

            int pattern_begin, pattern_max;

            TALibResult talib_result= this._DO_Execute(start, end, open, close, high, low, out pattern_begin, out pattern_max);

            // The range that TA-Lib reports, not the requested start and end, is what positions
            // the matches.
            PatternMatch[] tmp = this.SearchResult(talib_result.SearchStart, talib_result.SearchLength, talib_result.MatchedCandles, open, close, high, low);

            // The result is stored in the field before returning so that LastExecutionResult
            // reflects this run. The caller receives a separate copy of the struct.
            this._executionResult.Matches =tmp;
            this._executionResult.SearchLength = talib_result.SearchLength;
            this._executionResult.SearchStartIndex= talib_result.SearchStart;
            this._executionResult.Result = talib_result.Code;

            return this._executionResult;

        }

   
        /// <summary>
        /// Example: with search_start 10 and search_matches[3] equal to 100, the signal candle is
        /// 13 and Bullish. With LeftCandlesShift 2 and RightCandlesShift 0, the match becomes
        /// 11..13. A null search_matches throws when its Length is read.
        /// </summary>
        protected PatternMatch[] SearchResult(int search_start, int search_length, int[] search_matches, double[] open, double[] close, double[] high, double[] low){
            List<PatternMatch> matches = new List<PatternMatch>();

           

            for (int i = 0; i < search_matches.Length; i++ ){
                if (search_matches[i] != 0){

                    PatternMatchType m_type= (search_matches[i] > 0 ? PatternMatchType.Bullish : PatternMatchType.Bearish);
                    // Converts the position in the output array into an absolute bar index.
                    int candle = i + search_start;


                    // The start is not clamped, so a signal near bar 0 with a left shift can give
                    // a negative start_candle; ValidateMatch is the place to reject such a range.
                    int start_candle = candle-this.LeftCandlesShift;
                    int end_candle = candle+this.RightCandlesShift;


                    // ValidateMatch sees the shifted range, not the single signal candle.
                    if (ValidateMatch( start_candle,  end_candle,  open,  close,  high,  low)) {
                        matches.Add(new PatternMatch( start_candle, end_candle, m_type));
                    }

     
                }
            }

            return matches.ToArray();
        
        }




        /// <summary>
        /// Both shifts default to 0, so a match covers only the signal candle. Multi-candle
        /// patterns override them to widen the range.
        /// </summary>
        [XmlIgnore]
        public virtual int LeftCandlesShift{
            get { return 0; }
        }

        [XmlIgnore]
        public virtual int RightCandlesShift{
            get { return 0; }
        }

        /// <summary>
        /// Read-only and excluded from XML. Subclasses override it to change render order.
        /// </summary>
        [XmlIgnore]
        public virtual int Priority{
            get { return 1; } //default is 1
        }

        /// <summary>
        /// By default every range is accepted.
        /// </summary>
        protected virtual bool ValidateMatch(int start, int end, double[] open, double[] close, double[] high, double[] low){
            return true;
        }

        #endregion




        #region TA Lib settings


        /// <summary>
        /// Each helper calls Core.SetCandleSettings with the HighLow range type, an average period
        /// of 0 (the current candle's range alone) and param as the factor. Core keeps these
        /// settings statically, so a value set here stays in effect for every later TA-Lib candle
        /// call, including other patterns, until it is set again.
        /// </summary>
        protected void initBodyShort(double param = 0.4){
            Core.SetCandleSettings(Core.CandleSettingType.BodyShort, Core.RangeType.HighLow, 0, param);//short .4
        }

        protected void initBodyLong(double param = 0.7){
            Core.SetCandleSettings(Core.CandleSettingType.BodyLong, Core.RangeType.HighLow, 0, param); //long 0.7
        }

        protected void initBodyDoji(double param = 0.005){
            Core.SetCandleSettings(Core.CandleSettingType.BodyDoji, Core.RangeType.HighLow, 0, param); //doji 0.005
        }

        protected void initNear(double param = 0.1){
            Core.SetCandleSettings(Core.CandleSettingType.Near, Core.RangeType.HighLow, 0, param);
        }

        protected void initFar(double param = 0.5){
            Core.SetCandleSettings(Core.CandleSettingType.Far, Core.RangeType.HighLow, 0, param);
        }

        protected void initShadowVeryShort(double param = 0.2){
            Core.SetCandleSettings(Core.CandleSettingType.ShadowVeryShort, Core.RangeType.HighLow, 0, param);
        }
    
        protected void initShadowVeryLong(double param = 0.2){ //very long 0.2
            Core.SetCandleSettings(Core.CandleSettingType.ShadowVeryLong, Core.RangeType.HighLow, 0, param);
        }

        protected void initEqual(double param = 0.1){
            Core.SetCandleSettings(Core.CandleSettingType.Equal, Core.RangeType.HighLow, 0, param);
        }

        protected void initShadowLong(double param = 0.25){
            Core.SetCandleSettings(Core.CandleSettingType.ShadowLong, Core.RangeType.HighLow, 0, param);
        }

        protected void initShadowShort(double param = 0.25){
            Core.SetCandleSettings(Core.CandleSettingType.ShadowShort, Core.RangeType.HighLow, 0, param);
        }


        #endregion





        #region system routine

        /// <summary>
        /// Looks up the type in this assembly under ChartControl4.RecognitionEngine.Patterns; for
        /// example, "Foo" resolves to ChartControl4.RecognitionEngine.Patterns.Foo. An unknown
        /// name, a non-Pattern type, an abstract type or a type without a public parameterless
        /// constructor throws inside the try, so the method returns null.
        /// </summary>
        public static Pattern CreatePattern(string classname){
            try{
                return (Pattern)Activator.CreateInstance(typeof(Pattern).Assembly.GetType("ChartControl4.RecognitionEngine.Patterns." + classname));
            }catch{
                return null;
            }
        }


        #endregion





        #region Res

        /// <summary>
        /// A string argument is compared directly with Name, and a Pattern argument is compared by
        /// Name only. Two patterns whose Names are both null count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (obj is string)
                return ((obj as string) == this.Name);

            if (!(obj is Pattern))
                return false;


            return (string.Equals(this.Name, (obj as Pattern).Name));
        }

        /// <summary>
        /// Hashes Name to match Equals, and the default string comparer also accepts a null Name.
        /// </summary>
        public override int GetHashCode()
        {
            return EqualityComparer<string>.Default.GetHashCode(this.Name);
        }

        /// <summary>
        /// Resets the search range to the -1 sentinels and sets Matches to an empty array, so
        /// readers of LastExecutionResult find no matches. Result keeps its last value.
        /// </summary>
        public void ClearResult(){
            this._executionResult.SearchLength = -1;
            this._executionResult.SearchStartIndex = -1;
            this._executionResult.Matches = new PatternMatch[0];
        }




        #endregion
    }
}
