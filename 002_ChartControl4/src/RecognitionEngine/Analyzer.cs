/*
 * Finds candlestick patterns in a chart's price data on a worker thread and draws each match as a
 * clickable round marker along the bottom of the chart's main area. The static constructor sets
 * the TicTacTec TA library's candle settings, collects the names of the Pattern subclasses in this
 * assembly by reflection, builds the icons and creates the single shared instance. SetChart has to
 * be called before Run, Render or the highlight methods, because they all use the chart held in
 * _chart. Run cancels any earlier RunTask and starts a new one, which runs each visible pattern
 * and shows a progress ring. After that, ChartNativePaint calls Render, which builds the marker
 * buttons from each pattern's LastExecutionResult, positions and draws them, and draws the
 * highlight box for the hovered match.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ChartControl4.GaldaTix;
using Common;
using System.IO;
using Common.ServerLogger;
using ChartControl4.RecognitionEngine.Animation;
using ChartControl4.GaldaTix;
using ChartControl4.RecognitionEngine.Patterns;
using TickerChartLib.DataProvider;
using TicTacTec.TA.Library;
using ObtaRia;
using TickerChartLib;
using RalreVel.TickerDrawing;
using CircularButton = ChartControl4.RecognitionEngine.CircularFlagButton;

namespace ChartControl4.RecognitionEngine
{
    public class Analyzer
    {
        /// <summary>
        /// A unit of background work that can be cancelled. Analyzer.Run cancels the previous task
        /// before starting a new one. The old task checks _canceled after clearing results, after
        /// each pattern and after the final pause, and stops there without touching the analyzer's
        /// flags again.
        /// </summary>
        private class RunTask
        {
            private bool _canceled = false;
            private Analyzer _analyzer = null;

            public void Cancel()
            {
                _canceled = true;
            }

            public RunTask( Analyzer analyzer )
            {
                _analyzer = analyzer;
            }

            /// <summary>
            /// The delegate is started with BeginInvoke, so it runs on a thread-pool thread. Chart
            /// redraws are therefore sent back with Invoke, and the finished callback runs on the
            /// thread of cnt, and only if the task was not cancelled.
            /// </summary>
            public void Run( Control cnt, IDataProvider cdp, int start, int end, MethodInvoker finished )
            {
                new MethodInvoker( delegate()
                {
                    // ClearResults also sets _analyzing back to false, even though Analyzer.Run
                    // set it to true. Because of that, ChartNativePaint gets past its first check
                    // and reaches the progress-ring branch while this loop runs.
                    _analyzer.ClearResults();
                    if( _canceled )
                    {
                        return;
                    }

                    _analyzer._drawProgressBar = true;
                    int index = 0;
                    foreach( Pattern pattern in _analyzer.Patterns )
                    {
                        if( !pattern.Visible )
                        {
                            continue;
                        }

                        // The fraction divides by the count of all patterns, but index grows only
                        // for visible ones. With 10 patterns of which 5 are visible, the ring
                        // shows 0.4 before the fifth visible pattern runs and then jumps to 1 at
                        // the end.
                        _analyzer.progressBar.Progress = index / ( float )_analyzer.Patterns.Count;
                        // The whole price arrays are passed together with the start and end range.
                        // The pattern keeps its matches in LastExecutionResult, which Render reads
                        // later.
                        pattern.Execute( start, end,
                            cdp[CommonDataProvider.Open],
                            cdp[CommonDataProvider.Close],
                            cdp[CommonDataProvider.High],
                            cdp[CommonDataProvider.Low] );
                        index++;
                        // Invoke blocks until the UI thread has handled the redraw request, so the
                        // ring can be repainted between patterns.
                        _analyzer._chart.Invoke( new MethodInvoker( delegate()
                        {
                            _analyzer._chart.ChartNeedRedraw();
                        } ) );
                        if( _canceled )
                        {
                            return;
                        }
                    }

                    _analyzer.progressBar.Progress = 1;
                    _analyzer._chart.Invoke( new MethodInvoker( delegate()
                    {
                        _analyzer._chart.ChartNeedRedraw();
                    } ) );
                    // The pause leaves the full ring on screen for a moment before the results
                    // replace it.
                    Thread.Sleep( 100 );
                    if( _canceled )
                    {
                        return;
                    }

                    // Clearing both flags lets ChartNativePaint go on to Render. Render then
                    // rebuilds the buttons, because ClearResults emptied _buttonsCandleMap.
                    _analyzer._analyzing = false;
                    _analyzer._drawProgressBar = false;
                    if( finished != null )
                    {
                        cnt.Invoke( finished );
                    }
                    _analyzer._chart.Invoke( new MethodInvoker( delegate()
                    {
                        _analyzer._chart.ChartNeedRedraw();
                    } ) );
                } ).BeginInvoke( null, null );
            }
        }

        /// <summary>
        /// Names of the classes whose direct base type is Pattern, in sorted order. Classes that
        /// derive from Pattern only through another class are not included.
        /// </summary>
        private static string[] _allPatters;

        public static string[] AllPatterns
        {
            get { return _allPatters; }
        }

        private static Analyzer _instance;

        public static Analyzer Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// The order of steps matters: _allPatters must be filled before _instance is created,
        /// because the private constructor loads its patterns from AllPatterns.
        /// </summary>
        static Analyzer()
        {
            // These are static settings of the TA library, so they apply to every candle function
            // it runs, including every pattern's Execute.
            TicTacTec.TA.Library.Core.SetCandleSettings( TicTacTec.TA.Library.Core.CandleSettingType.BodyDoji, TicTacTec.TA.Library.Core.RangeType.HighLow, 0, 0 );
            TicTacTec.TA.Library.Core.SetCandleSettings( TicTacTec.TA.Library.Core.CandleSettingType.BodyLong, TicTacTec.TA.Library.Core.RangeType.HighLow, 0, 0.7 );
            TicTacTec.TA.Library.Core.SetCandleSettings( TicTacTec.TA.Library.Core.CandleSettingType.BodyShort, TicTacTec.TA.Library.Core.RangeType.HighLow, 0, 0.3 );

            Type[] typesInThisAssemnly = Assembly.GetExecutingAssembly().GetTypes();
            SortedList<string, int> typeNames = new SortedList<string, int>();
            foreach( Type type in typesInThisAssemnly )
            {
                // Comparing BaseType with Equals accepts only direct subclasses of Pattern.
                if( type.IsClass && type.BaseType.Equals( typeof( Pattern ) ) )
                {
                    typeNames.Add( type.Name, 0 );
                }
            }
            _allPatters = new string[typeNames.Keys.Count];
            typeNames.Keys.CopyTo( _allPatters, 0 );

            // Both colour sets are kept. CreateMatchButton picks black or white for each button by
            // how light the pattern's colour is. The Bullish and Bearish properties expose the
            // pair chosen here from the theme that is active when the class is first used.
            _blackBullish = SvgUtil.CreateBitmap( SvgManager.GetSvgByName( "bullish" ), new Size( 16, 16 ), Color.Empty, Color.Black );
            _blackBearish = SvgUtil.CreateBitmap( SvgManager.GetSvgByName( "bearish" ), new Size( 16, 16 ), Color.Empty, Color.Black );
            _whiteBullish = SvgUtil.CreateBitmap( SvgManager.GetSvgByName( "bullish" ), new Size( 16, 16 ), Color.Empty, Color.White );
            _whiteBearish = SvgUtil.CreateBitmap( SvgManager.GetSvgByName( "bearish" ), new Size( 16, 16 ), Color.Empty, Color.White );

            if( Main.CurrentTheme is cls_Theme_Dark )
            {
                _foregroundBullish = _whiteBullish;
                _foregroundBearish = _whiteBearish;
            }
            else
            {
                _foregroundBullish = _blackBullish;
                _foregroundBearish = _blackBearish;
            }

            _instance = new Analyzer();
        }

        /// <summary>
        /// Set by Run; while it is true, painting and mouse handling are skipped.
        /// </summary>
        private bool _analyzing = false;
        /// <summary>
        /// Maps each pattern that was visible when Render built the buttons to its buttons, keyed
        /// by the match's start candle. _buttonsCandleMap keeps one winning button per start candle
        /// across all patterns. An empty _buttonsCandleMap is what tells Render to rebuild both
        /// maps.
        /// </summary>
        protected Dictionary<Pattern, Dictionary<int, CircularButton>> _buttonsMap = new Dictionary<Pattern, Dictionary<int, CircularButton>>();
        protected Dictionary<int, CircularButton> _buttonsCandleMap = new Dictionary<int, CircularButton>();

        public static Bitmap _blackBearish;
        public static Bitmap _blackBullish;
        public static Bitmap _whiteBearish;
        public static Bitmap _whiteBullish;

        private static Bitmap _foregroundBearish;
        private static Bitmap _foregroundBullish;

        public static Bitmap Bearish
        {
            get { return _foregroundBearish; }
        }

        public static Bitmap Bullish
        {
            get { return _foregroundBullish; }
        }

        private PatternCollection _patterns;

        public PatternCollection Patterns
        {
            get { return _patterns; }
            private set { _patterns = value; }
        }

        /// <summary>
        /// Run centres this ring in the main area each time it is called.
        /// </summary>
        public ChartControl4.RecognitionEngine.Animation.CirculerProgressBar progressBar;

        /// <summary>
        /// Controls mouse handling and button drawing. It does not clear a highlight that is
        /// already set.
        /// </summary>
        private bool _allowRendering = false;

        public bool AllowRendering
        {
            get { return _allowRendering; }
            set { _allowRendering = value; }
        }

        /// <summary>
        /// While true, ChartNativePaint draws only the progress ring in place of the results.
        /// </summary>
        private bool _drawProgressBar = false;

        private bool _visible = false;

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        private Pattern _focusedPattern = null;
        private TickerChartChartControl _chart;
        private RunTask _runTask;
        /// <summary>
        /// The button whose match is drawn with the dashed highlight box. It is set by hovering or
        /// by SetHighlighted.
        /// </summary>
        private CircularButton _matchHighlighted;
        private RectangleF _lastHighlightedRect = RectangleF.Empty;

        public Pattern FocusedPattern
        {
            get { return _focusedPattern; }
            set { _focusedPattern = value; }
        }

        /// <summary>
        /// Returns the focused pattern's own buttons only if Render has already built a map for it.
        /// Otherwise it returns the one-per-candle map. For example, if the focused pattern was
        /// hidden during the last build, the per-candle map is used.
        /// </summary>
        private Dictionary<int, CircularButton> GetFocusedButtons
        {
            get
            {
                if( FocusedPattern == null )
                {
                    return _buttonsCandleMap;
                }

                if( _buttonsMap.ContainsKey( FocusedPattern ) == false )
                {
                    return _buttonsCandleMap;
                }
                return FocusedPattern == null ? _buttonsCandleMap : _buttonsMap[FocusedPattern];
            }
        }

        /// <summary>
        /// Private: only the static constructor creates the instance.
        /// </summary>
        private Analyzer()
        {
            string[] patternsToLoad = null;
            if( AllPatterns != null )
            {
                patternsToLoad = AllPatterns;
            }
            else
            {
                patternsToLoad = new string[] { "Hammer", "Marubozu", "DojiLongLegged", "ThreeBlackCrows", "Doji", "TriStar", "TwoCrows" };
            }
            Init( patternsToLoad );
        }

        /// <summary>
        /// The ring starts as a 200 by 200 square at the origin. Run later moves it to the centre
        /// of the main area while keeping this size.
        /// </summary>
        private void Init( string[] patterns )
        {
            this.Patterns = new PatternCollection();
            Load( patterns );
            Visible = true;

            progressBar = new CirculerProgressBar();
            progressBar.Font = new Font( Main.CurrentTheme.LargeNumberFont.Font.FontFamily, 20 );
            progressBar.Thickness = 40;
            progressBar.TotalSplits = 10;
            progressBar.Progress = 0;
            progressBar.ClientRect = new RectangleF( 0, 0, 200, 200 );
            AllowRendering = true;
            FocusedPattern = null;
        }

        /// <summary>
        /// Handlers are removed from the previous chart first, so the single instance responds to
        /// one chart at a time and is not subscribed twice to the same chart.
        /// </summary>
        public void SetChart( TickerChartChartControl chartControl )
        {
            if( _chart != null )
            {
                _chart.ChartWinControl1.MouseMove -= ChartMouseMove;
                _chart.ChartWinControl1.MouseUp -= ChartMouseUp;
                _chart.ChartWinControl1.NativePaint -= ChartNativePaint;
            }
            _chart = chartControl;
            chartControl.ChartWinControl1.MouseMove += ChartMouseMove;
            chartControl.ChartWinControl1.MouseUp += ChartMouseUp;
            chartControl.ChartWinControl1.NativePaint += ChartNativePaint;
        }

        /// <summary>
        /// Clears the collection and adds each name again. Whatever PatternCollection does with a
        /// name is what decides which Pattern objects are created.
        /// </summary>
        public void Load( string[] pattrens )
        {
            Patterns.Clear();
            foreach( var pat in pattrens )
            {
                Patterns.Add( pat, null );
            }
        }

        /// <summary>
        /// The loop stops at the first button that reports the click as handled, so where buttons
        /// overlap, only one of them acts on it.
        /// </summary>
        private void ChartMouseUp( object sender, MouseEventArgs e )
        {
            if( _analyzing || AllowRendering == false )
            {
                return;
            }

            foreach( CircularButton button in GetFocusedButtons.Values )
            {
                if( button.MouseUp( e, false ) )
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Every button receives the move, so each can update its own enter and leave state. Only
        /// the buttons that report a change are redrawn.
        /// </summary>
        private void ChartMouseMove( object sender, MouseEventArgs e )
        {
            if( _analyzing || AllowRendering == false )
            {
                return;
            }

            foreach( CircularButton button in GetFocusedButtons.Values )
            {
                if( button.MouseMove( e ) )
                {
                    button.ReDraw();
                }
            }
        }

        /// <summary>
        /// The order of checks sets precedence: nothing is drawn during Run's setup, the progress
        /// ring replaces the results, and results are drawn only when the main area is visible.
        /// </summary>
        public void ChartNativePaint( object sender, NativePaintArgs e )
        {
            if( _analyzing )
            {
                return;
            }

            if( Visible == false )
            {
                return;
            }

            if( _drawProgressBar )
            {
                progressBar.Draw( e.Graphics );
                return;
            }

            FormulaArea mainArea = _chart.ChartWinControl1.Chart.MainArea;
            if( mainArea.Visible == false )
            {
                return;
            }

            Render( e.Graphics, mainArea );
        }

        /// <summary>
        /// Also resets the state flags and the highlight, so painting and mouse handling start
        /// again from a clean state once the buttons are rebuilt.
        /// </summary>
        public void ClearResults()
        {
            _buttonsCandleMap.Clear();
            _buttonsMap.Clear();

            _drawProgressBar = false;
            _analyzing = false;
            _matchHighlighted = null;
            _lastHighlightedRect = RectangleF.Empty;

            foreach( Pattern pattern in Patterns )
            {
                pattern.ClearResult();
            }
        }

        /// <summary>
        /// For example, a main area 800 wide and 600 high with a 200 by 200 ring places the ring at
        /// (300, 200). The centre uses only the area's width and height, not its X and Y offset.
        /// </summary>
        public void Run( Control cnt, IDataProvider cdp, int start, int end, MethodInvoker finished )
        {
            _analyzing = true;
            progressBar.ClientRect = new RectangleF( ( _chart.ChartWinControl1.Chart.MainArea.Rect.Width / 2 ) - ( progressBar.ClientRect.Width / 2 ),
                ( _chart.ChartWinControl1.Chart.MainArea.Rect.Height / 2 ) - ( progressBar.ClientRect.Height / 2),
                progressBar.ClientRect.Width, progressBar.ClientRect.Height );

            // Cancel only sets a flag. The old delegate keeps running until it reaches its next
            // check.
            if( _runTask != null )
            {
                _runTask.Cancel();
                _runTask = null;
            }

            _runTask = new RunTask( this );
            _runTask.Run( cnt, cdp, start, end, finished );
        }

        /// <summary>
        /// Passing null removes the highlight. For a given pattern, the button is looked up by the
        /// match's start candle in _buttonsMap. If Render has not built that button, the highlight
        /// stays as it was.
        /// </summary>
        public void SetHighlighted( Pattern pt, Pattern.PatternMatch match )
        {
            if( pt == null )
            {
                _matchHighlighted = null;
                _chart.ChartNeedRedraw();
                return;
            }

            if( _buttonsMap.ContainsKey( pt ) && _buttonsMap[pt].ContainsKey( match.StartCandle ) )
            {
                _matchHighlighted = _buttonsMap[pt][match.StartCandle];
                _chart.ChartNeedRedraw();
            }
        }
        
        /// <summary>
        /// The clip leaves out the Y-axis strip on the right, so markers and highlights do not draw
        /// over the price labels.
        /// </summary>
        public void Render( Graphics g, FormulaArea area )
        {
            SmoothingMode old = g.SmoothingMode;

            try
            {
                g.SmoothingMode = SmoothingMode.HighQuality;
                CommonDataProvider cdp = area.DataProvider;
                g.SetClip( new RectangleF( area.Rect.X, area.Rect.Y, area.Rect.Width - area.AxisY.Width, area.Rect.Height ) );

                double[] openPrices =cdp[CommonDataProvider.Open] ;
                double[] closePrices =cdp[CommonDataProvider.Close] ;
                double[] lowPrices =cdp[CommonDataProvider.Low] ;
                double[] highPrices =cdp[CommonDataProvider.High] ;
                double[] dates = cdp[CommonDataProvider.Date] ;
       
                float columnWidth = ( float )area.Canvas.ColumnWidth;
                // Buttons are built once per set of results. When no pattern matched at all, the
                // map stays empty and this block runs again on every paint.
                if( _buttonsCandleMap.Count == 0 )
                {
                    foreach( Pattern pattern in Patterns )
                    {
                        if( pattern.Visible == false )
                        {
                            continue;
                        }

                        Dictionary<int, CircularButton> buttons = new Dictionary<int, CircularButton>();
                        if( !_buttonsMap.ContainsKey( pattern ) )
                        {
                            _buttonsMap.Add( pattern, buttons );
                        }

                        if( pattern.LastExecutionResult.Matches != null )
                        {
                            foreach( Pattern.PatternMatch match in pattern.LastExecutionResult.Matches )
                            {
                                CircularButton matchButton = CreateMatchButton( g, columnWidth, ref area, pattern, match, openPrices, closePrices, lowPrices, highPrices, dates );
                                if( matchButton != null )
                                {
                                    // A pattern should report at most one match per start candle.
                                    // A second match at the same candle makes Add throw, and the
                                    // catch below logs it, which ends this paint.
                                    buttons.Add( match.StartCandle, matchButton );

                                    // When two patterns start at the same candle, the one covering
                                    // more candles (left shift plus right shift) wins. For
                                    // example, an old shift of 0+1 loses to a new shift of 1+1. On
                                    // equal shifts, the higher Priority wins; on equal priority,
                                    // the pattern found first in collection order keeps the
                                    // candle.
                                    if( _buttonsCandleMap.ContainsKey( match.StartCandle ) )
                                    {
                                        CircularButton oldButton = _buttonsCandleMap[match.StartCandle];
                                        int newShift = pattern.LeftCandlesShift + pattern.RightCandlesShift;
                                        int oldShift = oldButton.GetPattern().LeftCandlesShift + oldButton.GetPattern().RightCandlesShift;
                                        if( oldShift < newShift )
                                        {
                                            _buttonsCandleMap[match.StartCandle] = matchButton;
                                        }
                                        else if( newShift == oldShift )
                                        {
                                            if( oldButton.GetPattern().Priority < pattern.Priority )
                                            {
                                                _buttonsCandleMap[match.StartCandle] = matchButton;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        _buttonsCandleMap.Add( match.StartCandle, matchButton );
                                    }
                                }
                            }
                        }
                    }
                }
                // Positions are recomputed on every paint, so buttons follow scrolling and zooming
                // without being rebuilt.
                if( AllowRendering )
                {
                    foreach( var kvp in GetFocusedButtons )
                    {
                        kvp.Value.UpdateLocation( ref area, ref highPrices, ref dates );
                        kvp.Value.Draw( g );
                    }

                    if( _matchHighlighted != null )
                    {
                        if( !AllowRendering )
                            return;

                        // The highlight is drawn after the buttons, so it appears on top of them.
                        DrawHighlight( g, columnWidth, ref area, _matchHighlighted, openPrices, closePrices, lowPrices, highPrices, dates );
                    }
                }
            }
            catch( Exception e )
            {
                // Errors are logged and not thrown further, so the clip and smoothing restore
                // below still runs.
                ServerLogger.Instance.LogError( e );
            }

            g.ResetClip();
            g.SmoothingMode = old;
        }

        /// <summary>
        /// Stores the hovered button as the highlight, sets its Scale to 1 and asks for a full
        /// redraw, which draws the highlight box in Render.
        /// </summary>
        private void MatchMouseEnter( object sender, EventArgs e )
        {
            _matchHighlighted = ( CircularButton )sender;
            _matchHighlighted.Scale = 1;
            _chart.ChartNeedRedraw();
        }

        /// <summary>
        /// When the highlighted button is left, the highlight is cleared and the whole chart is
        /// redrawn. Leaving any other button redraws only that button, and only when its Scale is
        /// 1.
        /// </summary>
        private void MatchMouseLeave( object sender, EventArgs e )
        {
            bool shouldRedraw = ( ( ChartControl4.GaldaTix.CircularButton )sender ).Scale == 1;
            if( _matchHighlighted == sender && _matchHighlighted != null )
            {
                _matchHighlighted = null;
                _lastHighlightedRect = RectangleF.Empty;
                _chart.ChartNeedRedraw();
            }
            else
            {
                if( shouldRedraw )
                    ( ( ChartControl4.GaldaTix.CircularButton )sender ).ReDraw();
            }
        }
        /// <summary>
        /// Clicking a marker zooms the chart to the match's first candle.
        /// </summary>
        private void MatchClicked(object sender, EventArgs e)
        {
            CircularButton button = ( CircularButton )sender;
            _chart.TickerChartControl_Zoom.ZoomToBar(button.GetMatch().StartCandle);
        }
        /// <summary>
        /// Returns null when the start or end candle lies outside the price arrays, and Render then
        /// skips that match. The rectangle covers the match's candles in pixels and is widened by
        /// half a column on each side to cover the full candle width.
        /// </summary>
        private CircularButton CreateMatchButton( Graphics g, float columnWidth, ref FormulaArea area, Pattern pattern, Pattern.PatternMatch match,
            double[] open, double[] close, double[] low, double[] high, double[] date )
        {
            if( high.Length <= match.StartCandle || high.Length <= match.EndCandle )
            {
                return null;
            }

            PointF start1 = area.Parent.GetPointAt(ConversionUtils.ParseOADate(date[match.StartCandle]), high[match.StartCandle]);
            PointF start2 = area.Parent.GetPointAt(ConversionUtils.ParseOADate(date[match.StartCandle]), low[match.StartCandle]);
            
            PointF end1 = area.Parent.GetPointAt(ConversionUtils.ParseOADate(date[match.EndCandle]), high[match.EndCandle]);
            PointF end2 = area.Parent.GetPointAt(ConversionUtils.ParseOADate(date[match.EndCandle]), low[match.EndCandle]);

            RectangleF rect = GraphicsUtil.CalcualteRectangle( start1, start2, end1, end2 );
            rect.Inflate( columnWidth * 0.5f, columnWidth * 0.5f );
            // Only Y is replaced, so the rectangle's top is moved to 4 pixels above the area's
            // bottom while its width and centre stay the same.
            rect.Y = area.Rect.Y + ( area.Rect.Height - 4 );

            SizeF txtSize = TextUtils.MeasureString( g, pattern.Name, Main.CurrentTheme.NormalFont.NonResizableFont);
            Image img = null;
            if( match.MatchType == Pattern.PatternMatchType.Bullish )
            {
                // The icon is chosen to contrast with the fill: a light pattern colour gets the
                // black icon, a dark one the white icon.
                img = DrawingUtils.IsLightColor( pattern.Color ) ? _blackBullish : _whiteBullish;
            }
            else
            {
                img = DrawingUtils.IsLightColor( pattern.Color ) ? _blackBearish : _whiteBearish;
            }

            // For example, a name measuring 60 by 14 gives a circle 63 across. The circle is
            // centred on the match and sits just above the moved rectangle top, before SizeToFit
            // and UpdateLocation adjust it.
            float circleSize = Math.Max( txtSize.Width, txtSize.Height ) + 3;

            CircularButton button = new CircularButton(pattern, match, _chart.ChartWinControl1);

            RectangleF newButtonRect = new RectangleF( rect.Left + ( rect.Width / 2 ) - ( circleSize / 2 ), rect.Top - circleSize, circleSize, circleSize );
           
            button.ClientRect = newButtonRect;
            button.BackColor = pattern.Color;
            button.BorderColor = pattern.Color;
            button.Image = img;
            button.SizeToFit( g );
            button.UpdateLocation( ref area, ref high, ref date );

            // Handlers are attached to each new button. Buttons are created again on every rebuild
            // of the maps.
            button.MouseEnter += MatchMouseEnter;
            button.MouseLeave += MatchMouseLeave;
            button.Click += MatchClicked;

            return button;
        }

        /// <summary>
        /// The box covers the lowest low and highest high of all candles in the match. For example,
        /// highs 10, 12, 11 and lows 8, 9, 7 give 12 and 7. The arrays are indexed without a length
        /// check, so an index out of range throws into Render's catch.
        /// </summary>
        private RectangleF DrawHighlight( Graphics g, float columnWidth, ref FormulaArea area, CircularButton btnMatch, double[] open, double[] close, double[] low, double[] high, double[] date )
        {
            Pattern.PatternMatch match = btnMatch.GetMatch();
            
            Pattern pattern = btnMatch.GetPattern();
            if( pattern.Visible == false )
            {
                return RectangleF.Empty;
            }

            double candleHigh = high[match.StartCandle];
            double candleLow = low[match.StartCandle];

            for( int i = match.StartCandle + 1; i <= match.EndCandle; i++ )
            {
                candleHigh = Math.Max( candleHigh, high[i] );
                candleLow = Math.Min( candleLow, low[i] );
            }

            PointF start1 = area.Parent.GetPointAt( ConversionUtils.ParseOADate( date[match.StartCandle] ), candleHigh);
            PointF start2 = area.Parent.GetPointAt( ConversionUtils.ParseOADate( date[match.StartCandle] ), candleLow);

            PointF end1 = area.Parent.GetPointAt( ConversionUtils.ParseOADate( date[match.EndCandle] ), candleHigh);
            PointF end2 = area.Parent.GetPointAt( ConversionUtils.ParseOADate( date[match.EndCandle] ), candleLow);

            RectangleF rect = GraphicsUtil.CalcualteRectangle(start1, start2, end1, end2);
            rect.Inflate(columnWidth*.5f, columnWidth*.5f);


            _lastHighlightedRect = rect;

            using( Pen pen = new Pen( pattern.Color, 1 ) )
            {
                pen.DashStyle = DashStyle.Dash;
                // A dashed line runs from the top of the area down to the box. The box is filled
                // with the pattern colour at alpha 40 and outlined. A second line joins the box's
                // bottom to the marker button.
                g.DrawLine( pen, rect.X + ( rect.Width / 2 ), area.Rect.Y, rect.X + ( rect.Width / 2 ), rect.Y );
                using( SolidBrush brush = new SolidBrush( Color.FromArgb( 40, pattern.Color ) ) )
                {
                    g.FillRectangle( brush, rect );
                }
                g.DrawRectangle( pen, Rectangle.Round( rect ) );
                g.DrawLine( pen, rect.X + ( rect.Width / 2 ), rect.Y + rect.Height,
                    rect.X + ( rect.Width / 2 ), btnMatch.ActualRectangle().Y );
            }

            // draw text...
            StringFormat sf = new StringFormat( StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap );
           
            // The name is centred above the box. If that would put it above y = 15, it is moved to
            // 2 pixels below the box instead. For example, a box top of 20 and text 14 high gives
            // 6, so the text goes below.
            SizeF txtSize = TextUtils.MeasureString( g, btnMatch.GetPattern().Name, btnMatch.Font ,0,sf);

            PointF txtLoc = new PointF( rect.X + ( rect.Width / 2 ) - ( txtSize.Width / 2 ), rect.Y - txtSize.Height );

            if (txtLoc.Y < 15f)
            {
                txtLoc = new PointF(txtLoc.X, rect.Y + rect.Height + 2f);
            }
            using( SolidBrush brush = new SolidBrush( Main.CurrentTheme.Pattern_Match_TextColor ) )
            {
                g.DrawString( btnMatch.GetPattern().Name, btnMatch.Font, brush, txtLoc, sf );
            }
            return rect;
        }

        public void DrawCandleInfo( Graphics g, Pattern pattern, double date, double high, double low, double close, double open )
        {
            SortedList<double, string> tt = new SortedList<double, string>();
            tt.Add( high, "H:" );
            tt.Add( open, "O:" );
            tt.Add( close, "C:" );
            tt.Add( low, "L:" );
        }

        /// <summary>
        /// Pattern settings are read from XML entirely by PatternCollection.
        /// </summary>
        public void FromXml( string xml )
        {
            Patterns.FromXml( xml );
        }

        /// <summary>
        /// Produces the XML that FromXml reads back, through PatternCollection.
        /// </summary>
        public string ToXml()
        {
            return Patterns.ToXml();
        }
    }
}
