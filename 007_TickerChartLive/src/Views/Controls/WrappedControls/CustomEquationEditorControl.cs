/*
 * Edits a formula in a scripting text box, turning it from the translated display form to the
 * compiler's form and back through the injected compiler, and reformatting and checking it as the
 * user works. Formatting keeps the caret by placing a marker at the caret before formatting and
 * finding it afterwards. Each format ends with SetClickableItems, which is also posted from
 * TextChanged after user edits. It marks valid fields and functions as clickable spans and bad
 * names with error styles, compiles the rest with NCalc and reports through ValidatingFormula.
 * _IsFormatingCode stops TextChanged from posting validation during programmatic edits, and
 * _IsFormatting makes validation skip mid-format.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using FenvoVo.TickerChartTextBox;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using NCalc;
using ChartControl4.FormulaBuilder;
using Common;
using ChartControl4.GaldaTix.Coding;
using Common.ServerLogger;

namespace TickerChartLive.Views.Controls.WrappedControls
{
    public class CustomEquationEditorControl : MetaScriptingTextBox
    {
        public delegate void ValidatingFormulaEventHandler(object sender, ValidatingFormulaEventArgs e);

        /// <summary>
        /// Raised through OnValidatingFormula, so handlers run on the box's thread; one pass can
        /// raise it several times, once for each unknown string found in the text.
        /// </summary>
        public event ValidatingFormulaEventHandler ValidatingFormula;
        public String FormulaText
        {
            get
            {
                // Formatting also revalidates, so _IsValid below reflects the current text rather
                // than an older pass.
                FormatCode();

                // SetClickableItems leaves _IsValid true for empty text, a read-only box or a
                // missing compiler, so those cases still return the restored text.
                if (_IsValid)
                    return _Compiler.RestoreTranslatedFormula(this.Text);
                else
                    return String.Empty;
            }
            set
            {
                // While set, the TextChanged raised by the next assignments only restyles and
                // posts no validation.
                _IsFormatingCode = true;
                this.Text = _Compiler.TranslateFormula(value, GlobalFlags.IsArabic);

                // The extra server-to-client conversion runs only for users authorized for this
                // feature.
                if (AuthorizationService.Instance.IsAuthorized(FeatureType.TechnicalCustomColumnOptimization))
                {
                    this.Text = AvailableBackTestingFields.Instance.ConvertServerToClientFormat(this.Text);
                }

                // Cleared before FormatCode, so the Text assignment inside it fires TextChanged
                // normally and can post one more validation besides the one FormatCode runs.
                _IsFormatingCode = false;

                FormatCode();

                this.SelectionStart = this.Text.Length;
                this.Focus();
            }
        }
        /// <summary>
        /// Supplies translation, the function, field and keyword lists for styling, and the
        /// validity checks used by SearchForKeywords.
        /// </summary>
        private IEditorCompilar _Compiler;
        /// <summary>
        /// Set around programmatic edits; TextChanged then restyles but does not post
        /// SetClickableItems.
        /// </summary>
        private bool _IsFormatingCode = false;
        /// <summary>
        /// True only while FormatCode runs; SetClickableItems returns early during that window.
        /// </summary>
        private bool _IsFormatting = false;
        /// <summary>
        /// Created on first TextChanged and reused for every BeginInvoke afterwards.
        /// </summary>
        private SetClickableItemsHandler _SetClickables;
        public CustomEquationEditorControl(IEditorCompilar compiler) : base(null)
        {
            _Compiler = compiler;
            InitFormulaEditor();
        }

        /// <summary>
        /// Empty override, so whatever the base version sets up is not done for this editor.
        /// </summary>
        protected override void SetAutoCompleteMenu()
        {
        }

        private void InitFormulaEditor()
        {
            this.AllowSeveralTextStyleDrawing = false;
            this.WordWrap = false;
            this.WordWrapMode = WordWrapMode.Default;
            this.Multiline = true;
            this.HighlightingRangeType = HighlightingRangeType.AllTextRange;
            this.ReservedCountOfLineNumberChars = 3;
            this.AutoIndent = false;
            this.ShowLineNumbers = true;
            // Extra line spacing is a third of the font height, e.g. 15 gives 5 (integer
            // division).
            this.ExtraCharHeight = this.FontHeight / 3;
            this.Paddings = new Padding(0, 10, 0, 0);
            this.KeyPressed += CustomEquationEditor_KeyPressed;
            this.KeyPressing += CustomEquationEditor_KeyPressing;
            TextChanged += CustomEquationEditor_TextChanged;
        }

        private void CustomEquationEditor_KeyPressing(object sender, KeyPressEventArgs e)
        {
            // Only backspace triggers the base hook; other keys pass through untouched.
            if (e.KeyChar == (char)ConsoleKey.Backspace)
                BeforeBackSpacePerformed();
        }

        private void CustomEquationEditor_KeyPressed(object sender, KeyPressEventArgs e)
        {
            // Formatting runs only after a closing bracket, brace, space or Enter, so it doesn't
            // restyle on every keystroke.
            if (Object.Equals(e.KeyChar, ')') ||
                Object.Equals(e.KeyChar, ' ') ||
                Object.Equals(e.KeyChar, '}') ||
                e.KeyChar == (char)ConsoleKey.Enter)
            {
                FormatCode();
                this.DoCaretVisible();
            }
        }

        private void CustomEquationEditor_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Styling runs on every change, programmatic ones included, before the flag check.
            this.ApplyCodeElementsStyle(_Compiler.ListFunctions(), _Compiler.ListFields(), null, _Compiler.PreDefinedKeywords());
            if (_IsFormatingCode)
                return;

            if (_SetClickables == null)
            {
                _SetClickables = new SetClickableItemsHandler(SetClickableItems);
            }
            // Validation is posted to the box's own thread so typing is not blocked (from a
            // thread-pool thread it styled and repainted the box off its thread, which under Mono
            // corrupted the heap and ended the program).
            if (IsHandleCreated)
                BeginInvoke(_SetClickables, this.Text);
        }

        /// <summary>
        /// Result of the latest SetClickableItems pass; FormulaText returns empty text while it is
        /// false.
        /// </summary>
        bool _IsValid;
        public override void Paste()
        {
            try
            {
                // The paste's own TextChanged posts no validation; FormatCode validates once after
                // formatting. Paste or format exceptions are logged and the flag is reset either
                // way.
                _IsFormatingCode = true;
                base.Paste();
                FormatCode();
            }
            catch (Exception ex)
            { ServerLogger.Instance.LogError(ex); }
            _IsFormatingCode = false;
        }

        private void FormatCode()
        {
            try
            {
                _IsFormatting = true;

                // Paired with endUpdate in the finally, so redraw resumes even when formatting
                // throws.
                DrawingUtils.beginUpdate(this);
                int vscroll = VerticalScroll.Value;
                string code = this.Text;
                // Any leftover markers are removed first, so exactly one marker exists when the
                // caret's is inserted.
                code = code.Replace(ConversionUtils.ToString(StringSearchUtil.CaretPositionMarker), "");

                // Empty text is not formatted, but the finally block still validates it.
                if (!string.IsNullOrEmpty(code))
                {
                    code = code.Insert(SelectionStart, ConversionUtils.ToString(StringSearchUtil.CaretPositionMarker));

                    string formated_code = CodeFormatter.GetFormatedCode(code);

                    // The marker's index in the formatted text becomes the new caret; if the
                    // formatter moved the marker to index 5, the caret lands at 5.
                    int caret_position = formated_code.IndexOf(ConversionUtils.ToString(StringSearchUtil.CaretPositionMarker), StringComparison.OrdinalIgnoreCase);

                    // If the marker is missing, IndexOf gives -1, Remove throws, and the text
                    // stays unformatted with the error logged.
                    formated_code = formated_code.Remove(caret_position, 1);

                    this.Text = formated_code;

                    // The scroll offset is restored and an EndScroll raised because replacing Text
                    // would otherwise move the view.
                    this.VerticalScroll.Value = vscroll;
                    this.OnScroll(new ScrollEventArgs(ScrollEventType.EndScroll, 0));

                    this.SelectionStart = caret_position;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                DrawingUtils.endUpdate(this);
                _IsFormatting = false;
                // Validation runs after every format attempt, successful or not, now that
                // _IsFormatting is false.
                SetClickableItems(Text);
            }
        }
        private delegate void SetClickableItemsHandler(string text);

        private void SetClickableItems(String text)
        {
            // Set before the early returns, so those paths count as valid.
            _IsValid = true;

            if (_IsFormatting)
                return;

            if (this.ReadOnly)
                return;

            if (_Compiler == null)
                return;

            List<ClickableKeyword> keys = new List<ClickableKeyword>();
            List<FenvoVo.TickerChartTextBox.Range> errorRanges = new List<FenvoVo.TickerChartTextBox.Range>();

            // Old clickables are cleared before any new ones are set, so a failing pass leaves
            // none.
            ClearClickables();

            if (text == null || string.IsNullOrEmpty(text.Trim()))
            {
                OnValidatingFormula(false, ValidatingFormulaEventArgs.ValidatingMessageType.EmptyFormula);
                return;
            }

            SearchForKeywords(text, keys, errorRanges);

            // Returns only when no handle exists yet and the box isn't disposed, because Invoke
            // needs a handle.
            if (!IsHandleCreated && !IsDisposed)
                return;
            this.Invoke(new MethodInvoker(() => 
            {
                SetClickables(keys.ToArray());   
            }));

            bool is_unknown_string = false;
            // Each unknown string from the last format is found case-insensitively; only its first
            // occurrence in the text gets the error style.
            if (CodeFormatter.UnknownStrings.Count > 0)
            {
                foreach (var item in CodeFormatter.UnknownStrings)
                {
                    var temp = item.Replace(ConversionUtils.ToString(StringSearchUtil.CaretPositionMarker), "").Trim();
                    var index = text.IndexOf(temp, StringComparison.OrdinalIgnoreCase);
                    if (index != -1)
                    {
                        OnValidatingFormula(false, ValidatingFormulaEventArgs.ValidatingMessageType.UnknwonString);
                        ApplyErrorsStyle(CreateRange(index, temp.Length));
                        is_unknown_string = true;
                    }
                }
            }

            // Stays false unless no unknown strings and no error ranges were found and the
            // expression compiles.
            _IsValid = false;
            if (!is_unknown_string)
            {
                if (errorRanges.Count > 0)
                {
                    foreach (var range in errorRanges)
                    {
                        ApplyErrorsStyle(range);
                    }

                    OnValidatingFormula(false, ValidatingFormulaEventArgs.ValidatingMessageType.InvalidVariableName);
                }
                else if (IsValidMathLogic(text))
                {
                    _IsValid = true;
                    OnValidatingFormula(true, ValidatingFormulaEventArgs.ValidatingMessageType.CorrectFormula);
                }
                else
                    OnValidatingFormula(false, ValidatingFormulaEventArgs.ValidatingMessageType.InvalidMathLogic);
            }
        }

        /// <summary>
        /// Fills keys with clickable spans for valid functions and fields, and errorRanges with
        /// spans of unknown names; numbers, math functions and five reserved words are skipped.
        /// </summary>
        private void SearchForKeywords(string text, List<ClickableKeyword> keys, List<FenvoVo.TickerChartTextBox.Range> errorRanges)
        {
            if (this.ReadOnly)
                return;

            if (_Compiler == null)
                return;

            var parts = StringSearchUtil.SearchTextForVariables(text, null);

            // Parts that start inside a function already accepted are skipped, because their index
            // is below this value.
            int last_found_index = 0;
            foreach (var item in parts)
            {
                if (item.Value >= last_found_index && !IsPredefinedKeyword(item.Key))
                {
                    string function_name = StringSearchUtil.GetFunctionIfExist(text, item.Key, item.Value);

                    if (!AvailableTechnicalFunctions.Instance.IsMathFunction(function_name))
                    {
                        if (!string.IsNullOrEmpty(function_name))
                        {
                            if (_Compiler.IsValidFunction(function_name) || _Compiler.IsValidField(function_name))
                            {
                                // The span covers two characters on each side of the name: "Close"
                                // at index 10 gives start 8, length 9.
                                keys.Add(new ClickableKeyword("("
                                                                + function_name
                                                                + ")", item.Value - 2, function_name.Length + 4, "Function"));
                                last_found_index = item.Value + function_name.Length;
                            }
                            else
                            {
                                // An unknown function name is flagged over its own length only,
                                // starting at the part's index.
                                errorRanges.Add(CreateRange(item.Value, function_name.Length));
                            }
                        }
                        else
                        {
                            if (!ConversionUtils.IsNumeric(item.Key))
                            {
                                if (_Compiler.IsValidField(item.Key))
                                {
                                    if (item.Value >= 2 && text.Substring(item.Value - 2, 2) == "(" && text.Substring(item.Value + item.Key.Length).StartsWith(")"))
                                        keys.Add(new ClickableKeyword("("
                                                                            + item.Key
                                                                            + ")", item.Value - 2, item.Key.Length + 4, "Function"));
                                }
                                else
                                {
                                    // A non-numeric name that is no valid field is flagged as an
                                    // error.
                                    errorRanges.Add(CreateRange(item.Value, item.Key.Length));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks that the formula parses as an NCalc expression once clickable names are replaced
        /// by a placeholder; empty text counts as valid and any exception means invalid.
        /// </summary>
        private bool IsValidMathLogic(string text)
        {
            try
            {
                string temp = text;
                if (string.IsNullOrEmpty(temp))
                    return true;

                if (_ClickableKeywords != null)
                {
                    // Working from the last keyword back keeps earlier StartIndex values valid
                    // while later spans change length, given keywords in text order.
                    for (int i = _ClickableKeywords.Length - 1; i >= 0; --i)
                    {
                        ClickableKeyword key = _ClickableKeywords[i];
                        // With start 8, length 9, five characters at index 10 are replaced by
                        // "!F", leaving the two characters on each side.
                        temp = temp.Remove(key.StartIndex + 2, key.Length - 4);
                        temp = temp.Insert(key.StartIndex + 2, "!F");
                    }
                }

                // Matches of rgxNote are removed before compiling, so they cannot cause a parse
                // failure.
                temp = CodeFormatter.rgxNote.Replace(temp, "");

                Expression.Compile(temp.ToLower(), true);
                return true;
            }
            catch (Exception) { return false; }
        }

        private bool IsPredefinedKeyword(string keyword)
        {
            // Case-insensitive after trimming; "MaxBars " counts as reserved.
            keyword = keyword.ToLower().Trim();

            return (keyword.Equals("maxbars") ||
                    keyword.Equals("option") ||
                    keyword.Equals("explicit") ||
                        keyword.Equals("true") ||
                        keyword.Equals("false"));
        }

        private void OnValidatingFormula(bool isValid, ValidatingFormulaEventArgs.ValidatingMessageType message)
        {
            if (!IsHandleCreated && !IsDisposed)
                return;

            // Invoke marshals the raise onto the box's thread and waits for the handlers to
            // finish.
            this.Invoke(new MethodInvoker(() => 
            {
                if (this.ValidatingFormula != null)
                    this.ValidatingFormula(this, new ValidatingFormulaEventArgs(isValid, message));
            }));
        }

        public void AppendText(string newText)
        {
            _IsFormatingCode = true;
            try
            {
                // Line breaks around the text put it on its own line; the trailing space precedes
                // the final break.
                newText = "\r\n" + newText + " \r\n";
                // The flag set above keeps this insert's TextChanged from posting validation;
                // FormatCode validates instead.
                this.InsertText(newText);
                FormatCode();
                this.Focus();
            }
            finally
            {
                _IsFormatingCode = false;
            }
        }

        public void AddFunction(string functionFormula)
        {
            AppendText(functionFormula);
        }

        public void AddIfTemplate()
        {
            IfStatementCodeTemplate template = new IfStatementCodeTemplate();

            // The caret before and after appending brackets the inserted, formatted template text,
            // so hint offsets can be resolved against it.
            var old_caret_index = this.SelectionStart;
            AppendText(template.Code);
            var new_caret_index = this.SelectionStart;

            var inerted_text = this.Text.Substring(old_caret_index, new_caret_index - old_caret_index);
            var hints = template.BuildHints(inerted_text, old_caret_index);
            for (int index = 0; index < hints.Length; index++ )
            {
                // Hint locations are character offsets; PositionToPlace converts them to editor
                // places for each hot mark.
                var start_place = PositionToPlace(hints[index].Location);
                var end_place = PositionToPlace(hints[index].Location + hints[index].Length);

                var hit_range = new HotMarkRange(this, start_place, end_place, hints[index].Hint);
                this.HotMarks.Add(hit_range);
            }

            // Activates the first hot mark, which moves the user into the template's first hint.
            this.SetHotMarkActive(0);
        }

        public void ChangeClickableText(int index, string old_text, string new_text)
        {
            _IsFormatingCode = true;
            try
            {
                // Selecting the old text's span at index lets InsertText put the new text in its
                // place; formatting and validation then run once.
                this.SelectionStart = index;
                this.SelectionLength = old_text.Length;
                this.InsertText(new_text);
                FormatCode();
            }
            finally
            {
                _IsFormatingCode = false;
            }
        }
    }
}
