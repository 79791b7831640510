/*
 * Formula editor control that colours its text with regular expressions and theme colours, offers
 * an autocomplete menu of formulas, parameters and functions, and turns a chosen function's
 * argument list into hot marks that Tab and Shift+Tab step through. After every edit,
 * OnMyTextChanged restyles the text, notifies TextChanged subscribers, then SetupHotSpots
 * re-measures the marks against the brace stored in _activeFunctionBraceStartIndex or drops them.
 * SetClickables separately turns keyword spans into clickable ranges, which are boxed on paint,
 * raise ClickableClicked on mouse down and are removed whole by Backspace or Delete. The
 * constructor must build the styles and the autocomplete menu before SetAutoCompleteItems is
 * called, because that method uses the menu list directly.
 */
using Common;
using Common.Interfaces;
using Common.ServerLogger;
using ChartControl4.GaldaTix.Coding;
using FenvoVo.TickerChartTextBox;
using TickerChartInd.FormulaCreator;
using ObtaRia;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ChartControl4.FormulaBuilder {
    /// <summary>
    /// Extends the base text box with syntax styling, parameter hot marks and clickable keyword
    /// ranges, and also acts as a shortcut filter through Process.
    /// </summary>
    public class MetaScriptingTextBox : TickerChartTextBox, IShortcutFilter {
        /// <summary>
        /// Matches a run of digits with an optional decimal point and exponent, e.g. "12", "3.5" or
        /// "1e-3".
        /// </summary>
        private Regex rxNumbers;
        /// <summary>
        /// Matches from '#' to the end of its line; Multiline makes '$' stop at each line end
        /// rather than at the end of the text.
        /// </summary>
        private Regex rxComments;
        /// <summary>
        /// Lazy match, so each quoted span ends at the next quote; Singleline lets a quoted span
        /// run across line breaks.
        /// </summary>
        private Regex rxQoutes;
        private Regex rxOperators;
        /// <summary>
        /// Alternation of listed names with no word boundaries, so a listed name is also matched
        /// where it sits inside a longer word.
        /// </summary>
        private Regex rxLogicOperators;
        private Regex rxSpecialChars;
        /// <summary>
        /// One style per StyleName value, built by InitStyles; fstError is the only one made in the
        /// constructor.
        /// </summary>
        private Style fstPerdefinedFormulas;
        private Style fstFunctions;
        private Style fstUserFormulas;
        private Style fstUserInput;
        private Style fstComments;
        private Style fstNumbers;
        private Style fstOperators;
        private Style fstLogicOperators;
        private Style fstSpecialChar;
        private Style fstQoutes;
        private Style fstError;
        private FormulaKeywordsMenuList _keywordsMenuList;
        /// <summary>
        /// Index into _hotMarks of the selected mark; OnTabPressed moves it with wrap-around.
        /// </summary>
        private int _hotMarkActiveIndex;
        private HotMarkRange _activeHotMarker;
        /// <summary>
        /// One mark per parameter of the active function, kept in argument order; SetupHotSpots
        /// rewrites their Start and End after each edit.
        /// </summary>
        private List<HotMarkRange> _hotMarks;
        /// <summary>
        /// Rect and DeleteImageRect of each range are set while painting, so mouse hit tests use
        /// the geometry of the last paint.
        /// </summary>
        private List<ClickableRange> _clickables;
        private CodeElementsProvider _provider;
        /// <summary>
        /// Backing field for the TextChanged event declared below, which hides the base event; it
        /// is raised from OnMyTextChanged after restyling.
        /// </summary>
        private EventHandler<TextChangedEventArgs> textChangedDelegate;
        private EventHandler<ClickableEventArgs> clickableClicked;
        /// <summary>
        /// Text position of the '(' whose arguments carry hot marks, or -1 when no function is
        /// active.
        /// </summary>
        protected int _activeFunctionBraceStartIndex;
        /// <summary>
        /// Point.Empty until the first mouse move; DrawClickableArea tests it to decide which
        /// clickable is hovered.
        /// </summary>
        private Point last_mouse_point;
        /// <summary>
        /// Clickable under the mouse at the last move; a change triggers a repaint so hover drawing
        /// follows the pointer.
        /// </summary>
        private ClickableRange activeClickableRange;
        /// <summary>
        /// Last array passed to SetClickables.
        /// </summary>
        protected ClickableKeyword[] _ClickableKeywords;
        #region PROPERTIES
        /// <summary>
        /// Returns the live list, so callers that change it change the marks this control draws and
        /// cycles.
        /// </summary>
        public List<HotMarkRange> HotMarks { get { return _hotMarks; } }
        protected List<ClickableRange> Clickables { get { return _clickables; } }
        #endregion PROPERTIES
        #region EVENTS
        /// <summary>
        /// Hides the base TextChanged, so handlers added here fire only after ApplyStyling has run
        /// for the edit.
        /// </summary>
        public event EventHandler<TextChangedEventArgs> TextChanged {
            // Combines the handler onto a snapshot and publishes it with CompareExchange only if
            // the field still holds that snapshot; otherwise it retries with the newer value, so
            // concurrent adds and removes do not drop handlers.
            add {
                EventHandler<TextChangedEventArgs> existing;
                EventHandler<TextChangedEventArgs> changed = textChangedDelegate;
                do {
                    existing = changed;
                    EventHandler<TextChangedEventArgs> newMethod = (EventHandler<TextChangedEventArgs>)Delegate.Combine(existing, value);
                    changed = System.Threading.Interlocked.CompareExchange(ref textChangedDelegate, newMethod, existing);
                }
                while (changed != existing);
            }

            // Same compare-and-retry loop as add, using Delegate.Remove.
            remove {
                EventHandler<TextChangedEventArgs> existing;
                EventHandler<TextChangedEventArgs> changed = textChangedDelegate;
                do {
                    existing = changed;
                    EventHandler<TextChangedEventArgs> newMethod = (EventHandler<TextChangedEventArgs>)Delegate.Remove(existing, value);
                    changed = System.Threading.Interlocked.CompareExchange(ref textChangedDelegate, newMethod, existing);
                }
                while (changed != existing);
            }
        }
        /// <summary>
        /// Raised by OnClickableClicked when the mouse goes down on a clickable range; uses the
        /// same compare-and-retry accessors as TextChanged.
        /// </summary>
        public event EventHandler<ClickableEventArgs> ClickableClicked {
            add {
                EventHandler<ClickableEventArgs> existing;
                EventHandler<ClickableEventArgs> changed = clickableClicked;
                do {
                    existing = changed;
                    EventHandler<ClickableEventArgs> newMethod = (EventHandler<ClickableEventArgs>)Delegate.Combine(existing, value);
                    changed = System.Threading.Interlocked.CompareExchange(ref clickableClicked, newMethod, existing);
                }
                while (changed != existing);
            }

            remove {
                EventHandler<ClickableEventArgs> existing;
                EventHandler<ClickableEventArgs> changed = clickableClicked;
                do {
                    existing = changed;
                    EventHandler<ClickableEventArgs> newMethod = (EventHandler<ClickableEventArgs>)Delegate.Remove(existing, value);
                    changed = System.Threading.Interlocked.CompareExchange(ref clickableClicked, newMethod, existing);
                }
                while (changed != existing);
            }
        }
        #endregion EVENTS
		/// <summary>
		/// The provider may be null; MenuOnSelected and SetAutoCompleteItems check it and fall back
		/// or return early.
		/// </summary>
		public MetaScriptingTextBox(CodeElementsProvider provider) {
            #region REGEX
            rxNumbers = new Regex(@"\b\d+[\.]?\d*([eE]\-?\d+)?\b", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            rxComments = new Regex(@"\#.*$", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            rxQoutes = new Regex(@""".*?""", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            rxOperators = new Regex(@"\+|-|=|&lt;|<|&gt;|>|\*|/", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            rxLogicOperators = new Regex(@"ANS|AVG|CCI|CDL2CROWS|CDL3BLACKCROWS|CDL3INSIDE|CDL3LINESTRIKE|CDL3OUTSIDE|CDL3STARSINSOUTH|CDL3WHITESOLDIERS|CDLABANDONEDBABY|CDLADVANCEBLOCK|CDLBELTHOLD|CDLBREAKAWAY|CDLCLOSINGMARUBOZU|CDLCONCEALBABYSWALL|CDLCOUNTERATTACK|CDLDARKCLOUDCOVER|CDLDOJI|CDLDOJISTAR|CDLDRAGONFLYDOJI|CDLENGULFING|CDLEVENINGDOJISTAR|CDLEVENINGSTAR|CDLGAPSIDESIDEWHITE|CDLGRAVESTONEDOJI|CDLHAMMER|CDLHANGINGMAN|CDLHARAMI|CDLHARAMICROSS|CDLHIGHWAVE|CDLHIKKAKE|CDLHIKKAKEMOD|CDLHOMINGPIGEON|CDLIDENTICAL3CROWS|CDLINNECK|CDLINVERTEDHAMMER|CDLKICKING|CDLKICKINGBYLENGTH|CDLLADDERBOTTOM|CDLLONGLEGGEDDOJI|CDLLONGLINE|CDLMARUBOZU|CDLMATCHINGLOW|CDLMATHOLD|CDLMORNINGDOJISTAR|CDLMORNINGSTAR|CDLONNECK|CDLPIERCING|CDLRICKSHAWMAN|CDLRISEFALL3METHODS|CDLSEPARATINGLINES|CDLSHOOTINGSTAR|CDLSHORTLINE|CDLSPINNINGTOP|CDLSTALLEDPATTERN|CDLSTICKSANDWICH|CDLTAKURI|CDLTASUKIGAP|CDLTHRUSTING|CDLTRISTAR|CDLUNIQUE3RIVER|CDLUPSIDEGAP2CROWS|CDLXSIDEGAP3METHODS|COS|COSH|MAX|MAXINDEX|MIN|MININDEX|MINMAX|NOT|OBV|PI|POWER|PPO|RAND|REF|RMA|ROC|ROCP|ROCR|ROCR100|RSI|SAR|SMA|STDDEV", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            rxSpecialChars = new Regex(@"\(|\)", RegexOptions.IgnoreCase | RegexOptions.Singleline);

            // The error style is a wavy-line style built here, so it does not go through the
            // virtual CreateTextStyle.
            fstError = new WavyLineStyle(255, ObtaRia.Main.CurrentTheme.IndicatorBuilder_Editor_ErrorsColor);
            #endregion REGEX
            _hotMarks = new List<HotMarkRange>();
            _clickables = new List<ClickableRange>();
            // -1 marks that no function's arguments are being edited, which SetupHotSpots checks
            // first.
            _activeFunctionBraceStartIndex = -1;
            last_mouse_point = Point.Empty;
            InitStyles();
            _provider = provider;
            ReservedCountOfLineNumberChars = 2;
            SetCartLocationOnRightClick = true;
            this.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
            this.BackBrush = null;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.CharHeight = 14;
            this.CharWidth = 11;
            this.Cursor = Cursors.IBeam;
            this.IndentBackColor = Color.Transparent;
            this.IsReplaceMode = false;
            this.Name = "MetaScriptingTextBox";
            
            this.ShowLineNumbers = true;
            this.ShowScrollBars = true;
            this.TabIndex = 0;
            this.Zoom = 100;
            // Must subscribe through base because this class's own TextChanged hides the base
            // event and only stores handlers in textChangedDelegate.
            base.TextChanged += new EventHandler<TextChangedEventArgs>(OnMyTextChanged);
            this.TextChanging += new EventHandler<TextChangingEventArgs>(OnMyTextChanging);
            // Runs last so the theme colours, wrapping and menu it sets are applied after the
            // general properties above.
            InitFormulaEditor();
        }
        /// <summary>
        /// Builds ten text styles through the virtual CreateTextStyle; operators and logic
        /// operators share a colour but are separate styles so ApplyStyling can clear and set each
        /// on its own. Because it runs from the constructor, a derived override of CreateTextStyle
        /// runs before the derived constructor body.
        /// </summary>
        protected void InitStyles() {
            fstPerdefinedFormulas = CreateTextStyle(StyleName.PerdefinedFormulas, new SolidBrush(ObtaRia.Main.CurrentTheme.IndicatorBuilder_Editor_PredfinedDataArraysColor), null, FontStyle.Regular);
            fstFunctions = CreateTextStyle(StyleName.Functions, new SolidBrush(ObtaRia.Main.CurrentTheme.IndicatorBuilder_Editor_FunctionsColor), null, FontStyle.Regular);
            fstUserFormulas = CreateTextStyle(StyleName.UserFormulas, new SolidBrush(ObtaRia.Main.CurrentTheme.IndicatorBuilder_Editor_UserFomrulasColor), null, FontStyle.Regular);
            fstUserInput = CreateTextStyle(StyleName.UserInput, new SolidBrush(ObtaRia.Main.CurrentTheme.IndicatorBuilder_Editor_TextColor), null, FontStyle.Regular);
            fstComments = CreateTextStyle(StyleName.Comment, new SolidBrush(ObtaRia.Main.CurrentTheme.IndicatorBuilder_Editor_CommentsColor), null, FontStyle.Regular);
            fstNumbers = CreateTextStyle(StyleName.Numbers, new SolidBrush(ObtaRia.Main.CurrentTheme.IndicatorBuilder_Editor_NumbersColor), null, FontStyle.Regular);
            fstOperators = CreateTextStyle(StyleName.Operators, new SolidBrush(ObtaRia.Main.CurrentTheme.IndicatorBuilder_Editor_OperatorsColor), null, FontStyle.Regular);
            fstLogicOperators = CreateTextStyle(StyleName.LogicOperators, new SolidBrush(ObtaRia.Main.CurrentTheme.IndicatorBuilder_Editor_OperatorsColor), null, FontStyle.Regular);
            fstSpecialChar = CreateTextStyle(StyleName.SpecialChar, new SolidBrush(ObtaRia.Main.CurrentTheme.IndicatorBuilder_Editor_SpecialCharsColor), null, FontStyle.Regular);
            fstQoutes = CreateTextStyle(StyleName.Qoutes, new SolidBrush(ObtaRia.Main.CurrentTheme.IndicatorBuilder_Editor_QuotesColor), null, FontStyle.Regular);
        }
        /// <summary>
        /// The default ignores name; a derived class can use it to choose or record the style it
        /// returns.
        /// </summary>
        protected virtual TextStyle CreateTextStyle(StyleName name, Brush textColor, Brush backBrush, FontStyle style) {
            return new TextStyle(textColor, backBrush, style);
        }
        /// <summary>
        /// Clears each syntax style from the whole text and sets it again from its regex; the
        /// code-element, user-input and error styles are only cleared here, so
        /// ApplyCodeElementsStyle and ApplyErrorsStyle must be called after it to show them again.
        /// </summary>
        public void ApplyStyling() {
            /// General Ranges
            this.Font = new Font("Courier New", (11), FontStyle.Regular);
            this.Range.ClearStyle(new Style[] { fstComments });
            this.Range.SetStyle(fstComments, rxComments);
            this.Range.ClearStyle(new Style[] { fstQoutes });
            this.Range.SetStyle(fstQoutes, rxQoutes);
            this.Range.ClearStyle(new Style[] { fstSpecialChar });
            this.Range.SetStyle(fstSpecialChar, rxSpecialChars);
            this.Range.ClearStyle(new Style[] { fstOperators });
            this.Range.SetStyle(fstOperators, rxOperators);
            this.Range.ClearStyle(new Style[] { fstLogicOperators });
            this.Range.SetStyle(fstLogicOperators, rxLogicOperators);
            this.Range.ClearStyle(new Style[] { fstNumbers });
            this.Range.SetStyle(fstNumbers, rxNumbers);

            /// CodeElements Ranges
            this.Range.ClearStyle(new Style[] { fstPerdefinedFormulas });
            this.Range.ClearStyle(new Style[] { fstFunctions });
            this.Range.ClearStyle(new Style[] { fstUserFormulas });
            this.Range.ClearStyle(new Style[] { fstUserInput });

            //Error Ranges
            this.Range.ClearStyle(new Style[] { fstError });

        }
        /// <summary>
        /// Builds one alternation per array, e.g. predefineds {"CLOSE","OPEN"} gives
        /// \bCLOSE\b|\bOPEN\b, and also gives parentheses each style in turn. Names are joined into
        /// the pattern unescaped, so regex syntax in a name acts as pattern syntax, and
        /// IgnorePatternWhitespace drops spaces in a name. Only parameters may be null; a null in
        /// the other three makes string.Join throw.
        /// </summary>
        public void ApplyCodeElementsStyle(string[] functions, string[] formulas, string[] parameters, string[] predefineds) {
            Range.SetStyle(fstPerdefinedFormulas, new Regex(@"\b" + string.Join(@"\b|\b", predefineds) + @"\b", RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace));
            Range.SetStyle(fstPerdefinedFormulas, new Regex(@"\(|\)", RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace));

            Range.SetStyle(fstFunctions, new Regex(@"\b" + @"\b" + string.Join(@"\b|\b", functions) + @"\b" + @"\b", RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace));
            Range.SetStyle(fstFunctions, new Regex(@"\(|\)", RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace));

            Range.SetStyle(fstUserFormulas, new Regex(@"\b" + string.Join(@"\b|\b", formulas) + @"\b", RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace));
            Range.SetStyle(fstUserFormulas, new Regex(@"\(|\)", RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace));

            if (parameters != null) {
                Range.SetStyle(fstUserInput, new Regex(@"\b" + string.Join(@"\b|\b", parameters) + @"\b", RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace));
            }
            Range.SetStyle(fstUserInput, new Regex(@"\(|\)", RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace));
        }
        /// <summary>
        /// Puts the wavy error style on the given range, e.g. one made by CreateRange(index,
        /// length).
        /// </summary>
        public void ApplyErrorsStyle(FenvoVo.TickerChartTextBox.Range rng) {
            rng.SetStyle(fstError);
        }
        /// <summary>
        /// Any exception is logged and swallowed so construction still finishes; in that case
        /// _keywordsMenuList may stay null.
        /// </summary>
        private void InitFormulaEditor() {
            try {
                this.ForeColor = ObtaRia.Main.CurrentTheme.IndicatorBuilder_Editor_TextColor;
                this.AllowSeveralTextStyleDrawing = false;
                this.WordWrap = true;
                this.CurrentLineColor = ObtaRia.Main.CurrentTheme.IndicatorBuilder_Editor_CurrentLineBack;
                this.WordWrapMode = WordWrapMode.WordWrapControlWidth;
                this.Multiline = true;
                this.HighlightingRangeType = HighlightingRangeType.AllTextRange;
                // Bracket pair the base control uses for bracket matching.
                this.LeftBracket = '(';
                this.RightBracket = ')';

                this.CaretColor = ObtaRia.Main.CurrentTheme.CustomColumn_FormulaBody_CaretColor;
                SetAutoCompleteMenu();
            }
            catch (Exception ex) {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Seeds the menu with the predefined formulas; SetAutoCompleteItems later adds formulas,
        /// parameters and functions to the same list.
        /// </summary>
        protected virtual void SetAutoCompleteMenu() {
            var menu = new AutocompleteMenu(this);
            _keywordsMenuList = new FormulaKeywordsMenuList(menu);
            _keywordsMenuList.Indicators = PredefinedManager.PreDefinedFormulas;
            _keywordsMenuList.UpdateList();
            menu.Selected += MenuOnSelected;
        }
        /// <summary>
        /// After a menu pick, looks up the function by the picked text and uses only its first
        /// entry; properties get no brackets. For ParamsDataType {"Source;a","Period;b"} it inserts
        /// "()", steps back inside, inserts "Source,Period" and marks both names, taking the name
        /// from the part before the first ';'.
        /// </summary>
        private void MenuOnSelected(object sender, SelectedEventArgs selectedEventArgs) {
            if (_provider == null) {
                return;
            }
            var func = _provider.GetFunction(selectedEventArgs.Item.Text);
            if (func == null || func.Length == 0) { return; }
            if (func[0].IsProperty) { return; }
            InsertText("()");
            // Puts the caret between the two brackets so the argument list is inserted inside
            // them.
            SelectionStart -= 1;

            // Position of the first argument character, before the list is inserted;
            // SetActiveFunction takes the brace to be one before it.
            int start = SelectionStart;
            string[] names = new string[func[0].ParamsDataType.Length];
            Type[] types = new Type[func[0].ParamsDataType.Length];
            for (int i = 0; i < names.Length; i++) {
                names[i] = func[0].ParamsDataType[i].Split(new char[] { ';' })[0];
                types[i] = func[0].ParamsInfo[i].ParameterType;
            }
            InsertText(string.Join(",", names));

            //Create Hotspots
            SetActiveFunction(func[0].Name, start, names, types);
        }
        #region EVENTS
        /// <summary>
        /// Order matters: styling first, then subscribers, then hot-mark re-measuring, so
        /// subscribers see the marks as they were before this edit.
        /// </summary>
        protected virtual void OnMyTextChanged(object sender, TextChangedEventArgs e) {
            ApplyStyling();
            if (textChangedDelegate != null) { textChangedDelegate.Invoke(this, e); }
            SetupHotSpots();
        }
        protected virtual void OnMyTextChanging(object sender, TextChangingEventArgs e) {
        }
        #endregion EVENTS
        #region HOTSPOTS
        /// <summary>
        /// Keeps hot marks aligned with the text while the caret stays inside the function's
        /// brackets. With "SMA(Source,Period)" and '(' at 3, the parameters split to "Source" and
        /// "Period", start begins at 4, mark 0 covers 4 to 10, start becomes 11, and mark 1 covers
        /// 11 to 17. Moving the caret outside the brackets or changing the number of parameters
        /// drops every mark.
        /// </summary>
        protected virtual void SetupHotSpots() {
            if (_activeFunctionBraceStartIndex != -1 && HotMarks.Count > 0 && _activeFunctionBraceStartIndex < Text.Length) {
                //Check boundaries
                int finalIndex = Common.StringSearchUtil.GetCloseBraceIndex('(', _activeFunctionBraceStartIndex, Text);
                // The caret has left the argument list, so argument editing ends.
                if (SelectionStart > finalIndex || SelectionStart < _activeFunctionBraceStartIndex) {
                    _activeFunctionBraceStartIndex = -1;
                    ClearHotMarks();
                }
                else {
                    //Check if we need to clear
                    var str = Common.StringSearchUtil.SubString(Text, _activeFunctionBraceStartIndex + 1, finalIndex - 1);
                    var parameters = Common.StringSearchUtil.SplitParams(str, ',', false);
                    int start = _activeFunctionBraceStartIndex + 1;
                    // A mismatch means a comma was added or removed, so marks can no longer be
                    // paired with parameters.
                    if (parameters.Length != HotMarks.Count) {
                        _activeFunctionBraceStartIndex = -1;
                        ClearHotMarks();
                    }
                    else {
                        for (int i = 0; i < parameters.Length; i++) {
                            Place[] places = AdjustParameterMarkerLocation(i, start, parameters[i]);
                            _hotMarks[i].Start = places[0];
                            _hotMarks[i].End = places[1];
                            // Assumes a one-character separator; spaces around a comma count as
                            // part of the neighbouring parameter's text.
                            start += parameters[i].Length + 1;   //include the comma
                        }
                    }
                }
            }
            else {
                if (_hotMarks.Count > 0) {
                    ClearHotMarks();
                }
            }
        }
        /// <summary>
        /// By default a mark covers the whole parameter text, spaces included; derived classes can
        /// narrow it.
        /// </summary>
        protected virtual Place[] AdjustParameterMarkerLocation(int index, int start, string param_text) {
            return new Place[] { PositionToPlace(start), PositionToPlace(start + param_text.Length) };
        }
        #endregion HOTSPOTS
        #region FUNCTIONS
        //handles the setting of formula meta-suggenstions
        public void SetAutoCompleteItems(string[] formulas, string[] parameters) {
            _keywordsMenuList.Formulas = new List<string>(formulas);
            _keywordsMenuList.Parameters = new List<string>(parameters);
            _keywordsMenuList.StaticFunctions = _provider != null ? new List<string>(_provider.GetStaticFunctions()) : PredefinedManager.PreDefinedStaticFunctions;
            _keywordsMenuList.InstanceFunctions = _provider != null ? new List<string>(_provider.GetInstanceFunctions()) : PredefinedManager.PreDefinedInstanceFunctions;
            _keywordsMenuList.UpdateList();
        }
        //handles the marker-hotspots per function
        public void SetActiveFunction(string function, int functionIndex, string[] names, Type[] paramTypes) {
            ClearHotMarks();
            _activeFunctionBraceStartIndex = functionIndex - 1;
            List<HotMarkRange> markers = new List<HotMarkRange>();
            int markerStart = functionIndex;
            for (int i = 0; i < names.Length; i++) {
                markers.Add(new HotMarkRange(
                    this,
                    PositionToPlace(markerStart),
                    PositionToPlace(markerStart + names[i].Length),
                    SyntaxTreeAnalyzier.FormatDataType(paramTypes[i].Name)
                    ));
                // Steps past one comma only, which fits the comma-joined text from MenuOnSelected
                // and SetActiveFunction(ZenraNixFunction).
                markerStart += names[i].Length + 1;  //add one for the comma
            }
            _hotMarks.AddRange(markers);
            SetHotMarkActive(0);
        }
        /// <summary>
        /// Inserts a property as "[Name]" and a function as "Name()". When there are parameters it
        /// steps back over the closing bracket, inserts the comma-joined names, returns the caret
        /// to their start and creates hot marks; otherwise the caret stays after the inserted text.
        /// Focus is given back to the editor either way.
        /// </summary>
        public void SetActiveFunction(ZenraNixFunction func) {
            var function = func.IsProperty ? "[" + func.Name + "]" : func.Name + "()";
            if (string.IsNullOrEmpty(function)) { return; }
            // Collapses any selection so only the caret position matters for the insert.
            SelectionLength = 0;
            InsertText(function.Trim(), true);

            if (func.ParamsDataType != null && func.ParamsDataType.Length != 0) {
                SelectionStart -= 1;

                string[] names = new string[func.ParamsDataType.Length];
                Type[] types = new Type[func.ParamsDataType.Length];
                for (int i = 0; i < names.Length; i++) {
                    names[i] = func.ParamsDataType[i].Split(new char[] { ';' })[0];
                    types[i] = func.ParamsInfo[i].ParameterType;
                }
                string signature = string.Join(",", names);
                //Insert the parameters of the function
                int start = SelectionStart;
                InsertText(signature, true);
                // Puts the caret back at the first argument, where the new hot marks begin.
                SelectionStart = start;
                //Create Hotspots
                SetActiveFunction(function, start, names, types);

            }
            Focus();
        }
        #endregion FUNCTIONS
        #region MOUSE_EVENTS
        /// <summary>
        /// A click outside every hot mark ends argument editing; bounds are inclusive, so a click
        /// just after a mark's last character still counts as inside.
        /// </summary>
        protected override void OnMouseClick(System.Windows.Forms.MouseEventArgs e) {
            base.OnMouseClick(e);
            //Clear hotmarkers when the mouse is clicked outside
            if (_hotMarks.Count > 0) {
                int mousePos = PointToPosition(e.Location);
                HotMarkRange inHotRange = null;
                for (int i = 0; i < _hotMarks.Count; i++) {
                    if (PlaceToPosition(_hotMarks[i].Start) <= mousePos && mousePos <= PlaceToPosition(_hotMarks[i].End)) {
                        inHotRange = _hotMarks[i];
                        break;
                    }
                }
                if (inHotRange == null) {
                    ClearHotMarks();
                }
            }
        }
        /// <summary>
        /// Hit-tests against the rectangles from the last paint and takes the first match in list
        /// order. toggle is true when the press lands on the close image, whose rectangle is set
        /// only when the range was painted hovered. The base handler is skipped on a hit, so the
        /// caret does not move.
        /// </summary>
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e) {
            bool mouseInClickable = false;
            if (_clickables.Count > 0) {
                ClickableRange clickable = null;
                for (int i = 0; i < _clickables.Count; i++) {
                    if (_clickables[i].Rect.Contains(e.Location)) {
                        clickable = _clickables[i];
                        break;
                    }
                }
                if (clickable != null) {
                    mouseInClickable = true;
                    bool toggle = clickable.DeleteImageRect.Contains(e.Location);
                    OnClickableClicked(new ClickableEventArgs(clickable.Keyword, PlaceToPosition(clickable.Start),
                        clickable.Tag, toggle));
                }
            }
            if (!mouseInClickable) {
                base.OnMouseDown(e);
            }
            else {
                ignoreMouseClick = true; // make the small caret disappear.
            }
        }

        /// <summary>
        /// Repaints only when the hovered clickable changes, since DrawClickableArea decides
        /// hovering from last_mouse_point; with no clickables, activeClickableRange is left as it
        /// was.
        /// </summary>
        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e) {
            base.OnMouseMove(e);
            last_mouse_point = e.Location;
            if (_clickables.Count > 0) {
                ClickableRange clickable = null;
                for (int i = 0; i < _clickables.Count; i++) {
                    if (clickable == null) {
                        if (_clickables[i].Rect.Contains(e.Location)) {
                            clickable = _clickables[i];
                            break;
                        }
                    }
                }


                if (clickable != activeClickableRange) {
                    Invalidate();
                }
                activeClickableRange = clickable;
            }
        }
        /// <summary>
        /// Invokes the stored handlers with this control as sender; does nothing when none are
        /// attached.
        /// </summary>
        protected virtual void OnClickableClicked(ClickableEventArgs e) {
            if (clickableClicked != null) { clickableClicked.Invoke(this, e); }
        }
        #endregion MOUSE_EVENTS
        /// <summary>
        /// Tab steps forward and Shift+Tab back, both wrapping. With 3 marks at index 2, Tab sets
        /// -1 then 0; at index 0, Shift+Tab sets 3 then 2. The test needs exactly Shift held, so
        /// Ctrl+Shift+Tab steps forward.
        /// </summary>
        protected override void OnTabPressed() {
            if (_hotMarks.Count > 0) {
                if (ModifierKeys == Keys.Shift) {
                    if (_hotMarkActiveIndex - 1 < 0) {
                        _hotMarkActiveIndex = _hotMarks.Count;
                    }
                    _hotMarkActiveIndex--;
                    SetHotMarkActive(_hotMarkActiveIndex);
                }
                else {
                    if ((_hotMarkActiveIndex + 1) >= _hotMarks.Count) {
                        _hotMarkActiveIndex = -1;
                    }
                    _hotMarkActiveIndex++;
                    SetHotMarkActive(_hotMarkActiveIndex);
                }
            }
            else {
                // With no marks Tab keeps its normal behaviour and the remembered active mark is
                // cleared.
                base.OnTabPressed();
                _activeHotMarker = null;
            }
        }
        /// <summary>
        /// An index out of range is ignored. The mark's text is selected so typing replaces it, and
        /// when the mark has a hint it replaces all shown hints.
        /// </summary>
        public void SetHotMarkActive(int index) {
            if (index > -1 && index < _hotMarks.Count) {
                _hotMarkActiveIndex = index;
                _activeHotMarker = _hotMarks[_hotMarkActiveIndex];
                SelectionStart = PlaceToPosition(_hotMarks[_hotMarkActiveIndex].Start);
                SelectionLength = PlaceToPosition(_hotMarks[_hotMarkActiveIndex].End)
                    - PlaceToPosition(_hotMarks[_hotMarkActiveIndex].Start);
                if (!string.IsNullOrEmpty(_activeHotMarker.Hint)) {
                    ClearHints();
                    AddHint(_activeHotMarker, _activeHotMarker.Hint, true, false, false);
                }
            }
        }
        /// <summary>
        /// Enter while marks exist ends argument editing instead of inserting a line break: the
        /// selection collapses, the marks are dropped and false is returned.
        /// </summary>
        protected override bool OnNewLineRequested() {
            if (_hotMarks.Count > 0) {
                SelectionLength = 0;
                _hotMarks.Clear();
                Invalidate();
                return false;
            }
            return base.OnNewLineRequested();
        }
        /// <summary>
        /// When the character left of the caret lies in a clickable (bounds inclusive), the caret
        /// is set one past that range's start. For a clickable covering 10 to 15 with the caret at
        /// 13, the caret becomes 11. At positions 0 and 1 nothing changes.
        /// </summary>
        protected override void BeforeSelectionMoveToLeft() {
            base.BeforeSelectionMoveToLeft();
            if (SelectionStart - 1 <= 0) { return; }
            for (int i = 0; i < _clickables.Count; i++) {
                ClickableRange clickable = _clickables[i];
                int startIndex = PlaceToPosition(clickable.Start);
                int endIndex = PlaceToPosition(clickable.End);
                int checkPosition = SelectionStart - 1;
                if (checkPosition >= startIndex && checkPosition <= endIndex) {
                    SelectionStart = startIndex + 1;
                    return;
                }
            }
        }
        /// <summary>
        /// Checks the position one right of the caret and, when it lies in a clickable, sets the
        /// caret one before that range's end; for 10 to 15 with the caret at 9, the caret becomes
        /// 14.
        /// </summary>
        protected override void BeforeSelectionMoveToRight() {
            base.BeforeSelectionMoveToRight();
            if (SelectionStart - 1 <= 0) { return; }
            for (int i = 0; i < _clickables.Count; i++) {
                ClickableRange clickable = _clickables[i];
                int startIndex = PlaceToPosition(clickable.Start);
                int endIndex = PlaceToPosition(clickable.End);
                int checkPosition = SelectionStart + 1;
                if (checkPosition >= startIndex && checkPosition <= endIndex) {
                    SelectionStart = endIndex - 1;
                    return;
                }
            }

        }
        /// <summary>
        /// Backspace inside or at the end of a clickable selects the whole keyword for removal and
        /// forgets its range.
        /// </summary>
        protected override void BeforeBackSpacePerformed() {
            // An existing selection is simply removed, with no clickable check.
            if (this.SelectionLength > 0) {
                ClearSelected();
                return;
            }
            else {
                ClickableRange toRemove = null;

                foreach (var item in Clickables) {
                    int startIndex = PlaceToPosition(item.Start);
                    int endIndex = PlaceToPosition(item.End);
                    int checkPosition = this.SelectionStart;
                    // The caret must be after the start and no further than the end, so a caret
                    // exactly at a clickable's start does not select it.
                    if (checkPosition <= endIndex && checkPosition > startIndex) {
                        SelectionStart = startIndex;
                        SelectionLength = endIndex - startIndex;
                        toRemove = item;
                        break;
                    }
                }

                // Removed after the loop because changing the list inside foreach would make the
                // enumerator throw.
                if (toRemove != null) {
                    Clickables.Remove(toRemove);
                }
            }

        }

        /// <summary>
        /// Like Backspace but looks one character right: for a clickable covering 10 to 15, any
        /// caret from 9 to 14 selects the whole range and drops it from the list.
        /// </summary>
        protected override void BeforeDeleteCharPerformed() {
            if (this.SelectionLength > 0) {
                ClearSelected();
                return;
            }
            else {
                ClickableRange toRemove = null;

                foreach (var item in Clickables) {
                    int startIndex = PlaceToPosition(item.Start);
                    int endIndex = PlaceToPosition(item.End);
                    int checkPosition = this.SelectionStart + 1;
                    if (checkPosition <= endIndex && checkPosition >= startIndex) {
                        SelectionStart = startIndex;
                        SelectionLength = endIndex - startIndex;
                        toRemove = item;
                        break;
                    }
                }

                if (toRemove != null) {
                    Clickables.Remove(toRemove);
                }
            }

        }
        /// <summary>
        /// Hot marks are outlined without clipping; clickables are clipped to the text area right
        /// of LeftIndentLine. Each clickable's Rect and IsHovering are rewritten on every paint,
        /// starting one pixel above the line. The cursor becomes a hand when the mouse is over any
        /// clickable and an I-beam otherwise.
        /// </summary>
        protected override void DrawClickableArea(System.Drawing.Graphics g) {
            base.DrawClickableArea(g);

            //hotspots drawn first
            for (int i = 0; i < _hotMarks.Count; i++) {
                HotMarkRange hot = _hotMarks[i];
                Point start = PlaceToPoint(hot.Start);
                Point end = PlaceToPoint(hot.End);
                Rectangle rect = new Rectangle(start.X, start.Y, end.X - start.X, CharHeight);
                OnHotMarkPaint(g, hot, rect);
            }

            Cursor c = Cursors.IBeam;
            Rectangle crt = new Rectangle(LeftIndentLine, 0, Width - LeftIndentLine, Height);
            g.SetClip(crt);
            for (int i = 0; i < _clickables.Count; i++) {
                ClickableRange clickable = _clickables[i];
                Point start_point = PlaceToPoint(clickable.Start);
                Point end_point = PlaceToPoint(clickable.End);
                int startY = start_point.Y - 1;
                var rect = new Rectangle(start_point.X, startY, end_point.X - start_point.X, (CharHeight - ExtraCharHeight) + 3);
                rect.Inflate(0, 0);
                _clickables[i].Rect = rect;
                _clickables[i].IsHovering = false;
                if (rect.Contains(last_mouse_point)) {
                    _clickables[i].IsHovering = true;
                    _clickables[i].Rect = rect;
                    c = Cursors.Hand;
                    OnHoverClickablePaint(g, clickable);
                }
                else {
                    OnIdleClickablePaint(g, clickable);
                }
            }

            g.ResetClip();
            this.Cursor = c;
        }
        /// <summary>
        /// Draws a near-opaque outline in the text colour around a hot mark; overridable for other
        /// looks.
        /// </summary>
        public virtual void OnHotMarkPaint(Graphics g, HotMarkRange clickable, Rectangle rect) {
            using (Pen p = new Pen(Color.FromArgb(200, this.ForeColor))) {
                g.DrawRectangle(p, rect);
            }
        }
        /// <summary>
        /// Hovered look: translucent fill, dashed border and a close image at the right edge,
        /// vertically centred. For a rect 17 high and an image 10 high, the image top is Top + (8 -
        /// 5) = Top + 3 with integer division. DeleteImageRect is set only here, which is what lets
        /// OnMouseDown detect a press on the image.
        /// </summary>
        public virtual void OnHoverClickablePaint(Graphics g, ClickableRange clickable) {
            using (var brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(75, ObtaRia.Main.CurrentTheme.IndicatorBuilder_Editor_RectHighlightColor))) {
                g.FillRectangle(brush, clickable.Rect);
            }
            using (var pen = new Pen(System.Drawing.Color.FromArgb(200, ObtaRia.Main.CurrentTheme.IndicatorBuilder_Editor_RectHighlightColor))) {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                g.DrawRectangle(pen, clickable.Rect);
            }

            var closeImage = ObtaRia.Main.CurrentTheme.Chart_Mini_Toolbar_Close_Image;
            clickable.DeleteImageRect = new Rectangle(
                clickable.Rect.Right - closeImage.Width - 1,
                clickable.Rect.Top + (clickable.Rect.Height / 2 - closeImage.Height / 2),
                closeImage.Width, closeImage.Height);
            g.DrawImageUnscaledAndClipped(closeImage, clickable.DeleteImageRect);
        }
        /// <summary>
        /// Idle look: a faint dashed border in the text colour.
        /// </summary>
        public virtual void OnIdleClickablePaint(Graphics g, ClickableRange clickable) {
            using (var pen = new Pen(Color.FromArgb(50, this.ForeColor))) {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                g.DrawRectangle(pen, clickable.Rect);
            }
        }
        #region HOTSPOTS

        /// <summary>
        /// Also clears hints; the brace index is left as it is, but SetupHotSpots ignores it while
        /// the list is empty.
        /// </summary>
        public void ClearHotMarks() {
            _hotMarks.Clear();
            ClearHints();
            Invalidate();
        }

        #endregion HOTSPOTS
        #region CLICKABLES

        public void ClearClickables() {
            _clickables.Clear();
            Invalidate();
        }
        /// <summary>
        /// Replaces all ranges with ones built from character indices and remembers the source
        /// array. Rect stays unset until the repaint that Invalidate requests.
        /// </summary>
        public void SetClickables(ClickableKeyword[] clickables) {
            _ClickableKeywords = clickables;
            _clickables.Clear();
            foreach (var word in clickables) {
                ClickableRange clickable = new ClickableRange(this, PositionToPlace(word.StartIndex),
                    PositionToPlace(word.StartIndex + word.Length));
                clickable.Tag = word.Tag;
                clickable.Keyword = word.Keyword;
                _clickables.Add(clickable);
            }
            Invalidate();
        }
        /// <summary>
        /// Turns a character index and length into a range, e.g. for ApplyErrorsStyle.
        /// </summary>
        public FenvoVo.TickerChartTextBox.Range CreateRange(int index, int length) {
            return new FenvoVo.TickerChartTextBox.Range(this, PositionToPlace(index), PositionToPlace(index + length));
        }
        #endregion CLICKABLES
        #region SCROLLABLE WRAPPER
        /// <summary>
        /// Returns null without a parent. Otherwise it swaps this control out of the parent for a
        /// Panel that takes its size, location, dock and anchor, and places the text box at the
        /// panel's origin anchored on all sides next to a scroll wrapper. The panel is added at the
        /// end of the parent's Controls collection.
        /// </summary>
        public TCScrollableTextBox CreateScrollWrapper(Control parent = null, int hpadding = 0, RightToLeft rightToLeft = RightToLeft.No) {
            if (parent == null) { return null; }
            Panel box = new Panel();
            box.Size = this.Size;
            box.Location = this.Location;
            box.Dock = this.Dock;
            box.Anchor = this.Anchor;
            box.BackColor = Color.Red;

            parent.Controls.Remove(this);
            //first change his size
            this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Location = new Point(0, 0);
            this.Dock = DockStyle.None;
            box.Controls.Add(this);
            TCScrollableTextBox scroller = new TCScrollableTextBox(this);
            scroller.HeightPadding = hpadding;
            box.Controls.Add(scroller);
            box.RightToLeft = rightToLeft;
            parent.Controls.Add(box);
            return scroller;
        }
        #endregion SCROLLABLE WRAPPER
        #region ShotrtCuts

        /// <summary>
        /// Passed to CreateTextStyle; there is one value for each style InitStyles builds and none
        /// for the error style.
        /// </summary>
        public enum StyleName {
            Comment,
            Numbers,
            Qoutes,
            Operators,
            LogicOperators,
            SpecialChar,
            PerdefinedFormulas,
            Functions,
            UserInput,
            UserFormulas
        }

        public bool Process(HashSet<Keys> keys) {
            List<Keys> hold_back = new List<Keys>();
            if (hold_back.Count < 1) return false;
            if (hold_back[0] == Keys.S && ModifierKeys == Keys.Control)
                    return true;
            return false;

        }

        #endregion ShotrtCuts
    }
}
