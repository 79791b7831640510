/*
 * Implements an editable, monospaced text control whose characters can carry styles. The text
 * lives in one StringBuilder with a parallel per-character style list. Every edit goes through
 * InsertText, which replaces the selection, keeps both lists in step, updates the scroll area, and
 * raises TextChanging and TextChanged. Positions are offsets into the text and Places are
 * char/line pairs; the conversions re-split or re-scan the text on each call. Key and mouse
 * handlers turn input into selection changes and InsertText calls, offering keys to an attached
 * AutocompleteMenu first, and OnPaint draws in layers from the background up to the caret.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace FenvoVo.TickerChartTextBox
{
    /// <summary>
    /// Code editor: monospaced text drawn cell by cell, where each character carries the styles
    /// set on it through Range.SetStyle; the first text style registered wins a character.
    /// </summary>
    public class TickerChartTextBox : UserControl
    {
        /// <summary>
        /// Lines are separated by '\n' only; InsertText turns every other line break into it.
        /// </summary>
        private readonly StringBuilder text = new StringBuilder();
        /// <summary>
        /// Holds one style list per character, index for index with text; the style and paint code
        /// rely on both having the same length.
        /// </summary>
        private readonly List<List<Style>> charStyles = new List<List<Style>>();
        /// <summary>
        /// Styles are kept in the order AddStyle first saw them, and that order decides which text
        /// style draws a character and which style paints first. RemoveStyles leaves entries here.
        /// </summary>
        private readonly List<Style> styles = new List<Style>();
        private readonly List<KeyValuePair<Range, string>> hints = new List<KeyValuePair<Range, string>>();
        /// <summary>
        /// The selection is always [selectionStart, selectionStart + selectionLength), and
        /// selectionLength is never negative.
        /// </summary>
        private int selectionStart;
        private int selectionLength;
        private bool showScrollBars;
        /// <summary>
        /// While this is true, left-button drags do not change the selection; OnMouseUp clears it.
        /// </summary>
        protected bool ignoreMouseClick;
        /// <summary>
        /// The AutocompleteMenu constructor sets this; OnKeyDown offers keys to it first.
        /// </summary>
        internal AutocompleteMenu autocompleteMenu;

        public TickerChartTextBox()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            base.Font = new Font("Courier New", 9.75f);
            // The cell size is fixed here rather than measured from the font, and all positions
            // and drawing use it.
            CharWidth = 8;
            CharHeight = 14;
            ReservedCountOfLineNumberChars = 1;
            CaretColor = Color.Black;
            CurrentLineColor = Color.Transparent;
            IndentBackColor = Color.White;
            LeftBracket = '\x0';
            RightBracket = '\x0';
            Zoom = 100;
            Multiline = true;
        }

        public new event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<TextChangingEventArgs> TextChanging;
        /// <summary>
        /// Raised before a typed character is handled; a handler may set Handled to drop it.
        /// </summary>
        public event KeyPressEventHandler KeyPressing;
        /// <summary>
        /// Raised after a typed character (or Enter) is handled.
        /// </summary>
        public event KeyPressEventHandler KeyPressed;

        /// <summary>
        /// Raised after the scroll range has been set anew for the text.
        /// </summary>
        public event EventHandler ScrollbarsUpdated;

        #region PROPERTIES
        public int CharWidth { get; set; }
        public int CharHeight { get; set; }
        /// <summary>
        /// LineInterval and ExtraCharHeight are one value; TextStyle moves text down by half of it.
        /// </summary>
        public int LineInterval { get { return ExtraCharHeight; } set { ExtraCharHeight = value; } }
        public int ExtraCharHeight { get; set; }
        public bool ReadOnly { get; set; }
        public bool AutoIndent { get; set; }
        public Padding Paddings { get; set; }
        /// <summary>
        /// Back colour painted while the box is disabled.
        /// </summary>
        public Color DisabledColor { get; set; }
        public int ReservedCountOfLineNumberChars { get; set; }
        public bool SetCartLocationOnRightClick { get; set; }
        public Brush BackBrush { get; set; }
        public Color IndentBackColor { get; set; }
        public Color CurrentLineColor { get; set; }
        public Color CaretColor { get; set; }
        public bool IsReplaceMode { get; set; }
        public bool ShowLineNumbers { get; set; }
        public int Zoom { get; set; }
        public bool AllowSeveralTextStyleDrawing { get; set; }
        public bool WordWrap { get; set; }
        public WordWrapMode WordWrapMode { get; set; }
        public bool Multiline { get; set; }
        public HighlightingRangeType HighlightingRangeType { get; set; }
        public Language Language { get; set; }
        public char LeftBracket { get; set; }
        public char RightBracket { get; set; }

        public bool ShowScrollBars
        {
            get { return showScrollBars; }
            set
            {
                showScrollBars = value;
                AutoScroll = value;
                UpdateScrollbars();
            }
        }

        /// <summary>
        /// X where the text area starts, right of the line-number margin.
        /// </summary>
        public int LeftIndentLine
        {
            // Margin width is the larger of ReservedCountOfLineNumberChars and the digit count of
            // the line count, plus one spare char: 123 lines at CharWidth 8 give (3 + 1) * 8 = 32
            // px.
            get { return ShowLineNumbers ? (Math.Max(ReservedCountOfLineNumberChars, LinesCount.ToString().Length) + 1) * CharWidth : 0; }
        }

        private int LeftIndent
        {
            // Text starts half a char right of the margin, 32 + 4 = 36 px in the example above.
            get { return LeftIndentLine + CharWidth / 2; }
        }

        public int LinesCount
        {
            // Splitting on '\n' gives one line for empty text and an extra empty line after a
            // trailing break.
            get { return Text.Split('\n').Length; }
        }

        public string[] Lines
        {
            get { return Text.Split('\n'); }
        }

        /// <summary>
        /// The range of the line's characters, from its start to its end (the line break left out).
        /// </summary>
        public Range GetLine(int iLine)
        {
            return new Range(this, new Place(0, iLine), new Place(GetLineLength(iLine), iLine));
        }

        public int GetLineLength(int iLine)
        {
            // An iLine outside the lines throws from the array index.
            return Lines[iLine].Length;
        }

        public Range Range
        {
            get { return new Range(this, new Place(0, 0), PositionToPlace(text.Length)); }
        }

        public override string Text
        {
            get { return text.ToString(); }
            set
            {
                // Setting Text selects everything and replaces it through InsertText. So a
                // ReadOnly box ignores it, TextChanging handlers may alter or cancel it, every
                // character starts with no styles, and the caret ends after the new text.
                selectionStart = 0;
                selectionLength = text.Length;
                InsertText(value ?? "");
            }
        }

        public int SelectionStart
        {
            get { return selectionStart; }
            set
            {
                // The value is clamped into the text, and any selection collapses, so set
                // SelectionLength after this, never before.
                selectionStart = Math.Max(0, Math.Min(value, text.Length));
                selectionLength = 0;
                Invalidate();
            }
        }

        public int SelectionLength
        {
            get { return selectionLength; }
            set
            {
                // The length is clamped to the characters after selectionStart: with 10 chars and
                // start 7, asking for 5 gives 3.
                selectionLength = Math.Max(0, Math.Min(value, text.Length - selectionStart));
                Invalidate();
            }
        }

        public string SelectedText
        {
            get { return text.ToString(selectionStart, selectionLength); }
            set { InsertText(value); }
        }
        #endregion PROPERTIES

        #region TEXT
        public void InsertText(string insertedText)
        {
            InsertText(insertedText, true);
        }

        /// <summary>
        /// Replaces the selection with the text and puts the caret after it; the caret is kept in
        /// view when jumpToCaret is set.
        /// </summary>
        public void InsertText(string insertedText, bool jumpToCaret)
        {
            // A ReadOnly box drops edits silently, including those from the Text setter and Paste.
            if (ReadOnly) { return; }
            TextChangingEventArgs changing = new TextChangingEventArgs { InsertingText = insertedText };
            if (TextChanging != null) { TextChanging(this, changing); }
            if (changing.Cancel) { return; }
            // A handler that sets InsertingText to null turns the edit into a deletion of the
            // selection.
            insertedText = changing.InsertingText ?? "";
            // Single-line boxes strip every CR and LF, so pasted lines run together.
            if (!Multiline) { insertedText = insertedText.Replace("\r", "").Replace("\n", ""); }
            // "\r\n" is replaced before a lone "\r", so a Windows break becomes one '\n', not two:
            // "a\r\nb\rc" becomes "a\nb\nc".
            insertedText = insertedText.Replace("\r\n", "\n").Replace("\r", "\n");

            int start = selectionStart;
            text.Remove(start, selectionLength);
            // charStyles is cut and grown at the same index, so it stays as long as text. Inserted
            // characters get empty style lists and pick up no neighbour's styles.
            charStyles.RemoveRange(start, selectionLength);
            text.Insert(start, insertedText);
            for (int i = 0; i < insertedText.Length; i++)
            {
                charStyles.Insert(start + i, new List<Style>());
            }
            selectionStart = start + insertedText.Length;
            selectionLength = 0;
            // The scroll area is updated before DoCaretVisible, which scrolls within it.
            UpdateScrollbars();
            if (jumpToCaret) { DoCaretVisible(); }
            // The range covers only the inserted text; a pure deletion reports an empty range at
            // the deletion point.
            OnTextChanged(new TextChangedEventArgs(new Range(this, PositionToPlace(start), PositionToPlace(start + insertedText.Length))));
            Invalidate();
        }

        protected virtual void OnTextChanged(TextChangedEventArgs args)
        {
            if (TextChanged != null) { TextChanged(this, args); }
            // Control.TextChanged is raised too, with empty args, after the typed event.
            base.OnTextChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Removes the selected text.
        /// </summary>
        /// <summary>
        /// Puts the selected text on the clipboard; with nothing selected the clipboard stays as
        /// it is.
        /// </summary>
        public void Copy()
        {
            // The guard also keeps an empty string away from Clipboard.SetText, which rejects it.
            if (selectionLength > 0)
                Clipboard.SetText(SelectedText);
        }

        public void SelectAll()
        {
            // The start is set first, because the SelectionStart setter resets the length.
            SelectionStart = 0;
            SelectionLength = text.Length;
        }

        public void ClearSelected()
        {
            // Deletion goes through InsertText, so TextChanging and TextChanged are raised as for
            // typing.
            if (selectionLength > 0) { InsertText(""); }
        }

        /// <summary>
        /// Inserts the clipboard text in place of the selection.
        /// </summary>
        public virtual void Paste()
        {
            if (Clipboard.ContainsText()) { InsertText(Clipboard.GetText()); }
        }

        internal void AddStyle(Style style, int from, int to)
        {
            // The first AddStyle for a style fixes its rank in styles.
            if (!styles.Contains(style)) { styles.Add(style); }
            // Bounds are clamped to the text, and a style already on a character is not added
            // twice. Nothing is repainted here; callers invalidate.
            for (int i = Math.Max(0, from); i < Math.Min(to, charStyles.Count); i++)
            {
                if (!charStyles[i].Contains(style)) { charStyles[i].Add(style); }
            }
        }

        internal void RemoveStyles(List<Style> removed, int from, int to)
        {
            for (int i = Math.Max(0, from); i < Math.Min(to, charStyles.Count); i++)
            {
                // Each listed style is dropped from each char in the span, while styles keeps the
                // style and its rank.
                charStyles[i].RemoveAll(removed.Contains);
            }
        }

        /// <summary>
        /// The styles set on the character at the position.
        /// </summary>
        public List<Style> GetStyles(int position)
        {
            // This returns a copy, so changing it leaves the character's styles alone; position
            // must be below the text length.
            return new List<Style>(charStyles[position]);
        }
        #endregion TEXT

        #region PLACES
        public int PlaceToPosition(Place place)
        {
            string[] lines = Text.Split('\n');
            int position = 0;
            for (int i = 0; i < place.iLine && i < lines.Length; i++)
            {
                position += lines[i].Length + 1;
            }
            int line = Math.Min(place.iLine, lines.Length - 1);
            // Line and char are clamped: in "ab\ncde", Place(5, 1) gives 3 + 3 = 6, and Place(1,
            // 9) gives 7 + 1 = 8, cut to the text end 6.
            return Math.Min(position + Math.Min(place.iChar, lines[line].Length), text.Length);
        }

        public Place PositionToPlace(int position)
        {
            position = Math.Max(0, Math.Min(position, text.Length));
            int line = 0;
            int lineStart = 0;
            for (int i = 0; i < position; i++)
            {
                // Only breaks before the position are counted, so a position right after '\n' is
                // char 0 of the next line: in "ab\ncde", 4 gives (1, 1).
                if (text[i] == '\n')
                {
                    line++;
                    lineStart = i + 1;
                }
            }
            return new Place(position - lineStart, line);
        }

        /// <summary>
        /// Top-left point of the character cell on the control.
        /// </summary>
        public Point PlaceToPoint(Place place)
        {
            // Scroll offsets are negative once scrolled, which moves the point up and left;
            // Paddings.Top shifts every line down.
            return new Point(LeftIndent + place.iChar * CharWidth + AutoScrollPosition.X, Paddings.Top + place.iLine * CharHeight + AutoScrollPosition.Y);
        }

        public int PointToPosition(Point point)
        {
            int line = Math.Max(0, (point.Y - Paddings.Top - AutoScrollPosition.Y) / CharHeight);
            // The column is rounded to the nearest char boundary, so a click on a char's right
            // half puts the caret after it: x = 17 with LeftIndent 4 and CharWidth 8 gives 13 / 8
            // = 1.6, rounded to 2.
            int iChar = Math.Max(0, (int)Math.Round((point.X - LeftIndent - AutoScrollPosition.X) / (double)CharWidth));
            // A point below the last line maps to the text end.
            if (line >= LinesCount) { return text.Length; }
            return PlaceToPosition(new Place(iChar, line));
        }
        #endregion PLACES

        #region HINTS
        public void AddHint(Range range, string innerText, bool scrollToHint, bool inline, bool dock)
        {
            // Hints are kept until ClearHints, and every repaint draws them all.
            hints.Add(new KeyValuePair<Range, string>(range, innerText));
            Invalidate();
        }

        public void ClearHints()
        {
            hints.Clear();
            Invalidate();
        }
        #endregion HINTS

        #region SCROLL
        public void UpdateScrollbars()
        {
            int longest = 0;
            foreach (string line in Text.Split('\n'))
            {
                longest = Math.Max(longest, line.Length);
            }
            // One spare column and row are added: 10 lines with a longest line of 40 chars and no
            // line numbers give 4 + 41 * 8 = 332 by 11 * 14 = 154 px.
            AutoScrollMinSize = new Size(LeftIndent + (longest + 1) * CharWidth, (LinesCount + 1) * CharHeight);
            Invalidate();
            if (ScrollbarsUpdated != null)
                ScrollbarsUpdated(this, EventArgs.Empty);
        }

        public void DoCaretVisible()
        {
            // Nothing scrolls while AutoScroll is off; ShowScrollBars sets it.
            if (!AutoScroll) { return; }
            Point caret = PlaceToPoint(PositionToPlace(selectionStart));
            // The current offsets are taken as positive numbers, and only what puts the caret cell
            // in view is added.
            int x = -AutoScrollPosition.X;
            int y = -AutoScrollPosition.Y;
            if (caret.Y < 0) { y += caret.Y; }
            // A caret at y = 95 in a 100 px high client area with CharHeight 14 scrolls down by 95
            // + 14 - 100 = 9 px.
            if (caret.Y + CharHeight > ClientSize.Height) { y += caret.Y + CharHeight - ClientSize.Height; }
            if (caret.X < LeftIndent) { x += caret.X - LeftIndent; }
            if (caret.X > ClientSize.Width) { x += caret.X - ClientSize.Width + CharWidth; }
            AutoScrollPosition = new Point(Math.Max(0, x), Math.Max(0, y));
        }
        #endregion SCROLL

        #region KEYS
        protected override bool IsInputKey(Keys keyData)
        {
            // Arrow keys, Tab and Enter are claimed as input keys so they reach OnKeyDown rather
            // than moving focus or pressing dialog buttons.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                case Keys.Tab:
                case Keys.Enter:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // KeyDown handlers run first and may set Handled to stop the default handling.
            base.OnKeyDown(e);
            if (e.Handled) { return; }
            // An open autocomplete menu takes navigation keys, Escape, Enter and Tab before the
            // box does.
            if (autocompleteMenu != null && autocompleteMenu.ProcessKey(e.KeyCode))
            {
                e.Handled = true;
                return;
            }
            switch (e.KeyCode)
            {
                case Keys.Left:
                    BeforeSelectionMoveToLeft();
                    // The setter clamps at the text edges and collapses any selection.
                    SelectionStart = selectionStart - 1;
                    break;
                case Keys.Right:
                    BeforeSelectionMoveToRight();
                    SelectionStart = selectionStart + 1;
                    break;
                case Keys.Up:
                case Keys.Down:
                    Place place = PositionToPlace(selectionStart);
                    int line = place.iLine + (e.KeyCode == Keys.Up ? -1 : 1);
                    // The column is kept; PlaceToPosition clamps it to a shorter target line.
                    if (line >= 0 && line < LinesCount) { SelectionStart = PlaceToPosition(new Place(place.iChar, line)); }
                    break;
                case Keys.Home:
                    SelectionStart = PlaceToPosition(new Place(0, PositionToPlace(selectionStart).iLine));
                    break;
                case Keys.End:
                    // int.MaxValue is clamped to the line's length, which gives its end.
                    SelectionStart = PlaceToPosition(new Place(int.MaxValue, PositionToPlace(selectionStart).iLine));
                    break;
                case Keys.Back:
                    PerformDelete(true);
                    break;
                case Keys.Delete:
                    PerformDelete(false);
                    break;
                case Keys.Tab:
                    OnTabPressed();
                    break;
                case Keys.Enter:
                    if (OnNewLineRequested())
                    {
                        // The indent is read from the caret's line before the break goes in.
                        InsertText("\n" + (AutoIndent ? CurrentLineIndent() : ""));
                        // Enter's own KeyPress char '\r' is a control char that OnKeyPress skips,
                        // so KeyPressed is raised here instead.
                        if (KeyPressed != null) { KeyPressed(this, new KeyPressEventArgs('\r')); }
                    }
                    break;
                case Keys.V:
                    if (e.Control) { Paste(); }
                    // Letter keys return without Handled, so their character still reaches
                    // OnKeyPress; with Ctrl held, that character is a control char, which
                    // OnKeyPress skips.
                    return;
                case Keys.A:
                    if (e.Control)
                    {
                        // The field is set directly, then SelectionLength clamps against the whole
                        // text and repaints, the same result as SelectAll.
                        selectionStart = 0;
                        SelectionLength = text.Length;
                    }
                    return;
                default:
                    // Unlisted keys leave Handled false and skip DoCaretVisible.
                    return;
            }
            e.Handled = true;
            DoCaretVisible();
        }

        /// <summary>
        /// A selection set by the Before hook is removed as a whole; a selection the hook already
        /// removed is not followed by a further character.
        /// </summary>
        private void PerformDelete(bool backspace)
        {
            // This is read before the hook runs, because the hook may change the selection.
            bool hadSelection = selectionLength > 0;
            if (backspace) { BeforeBackSpacePerformed(); }
            else { BeforeDeleteCharPerformed(); }
            if (selectionLength > 0)
            {
                ClearSelected();
            }
            else if (!hadSelection)
            {
                // With the caret at 5 and nothing selected, Backspace selects char 4 and deletes
                // it, leaving the caret at 4. At the text start, Backspace removes nothing, and at
                // the text end, Delete removes nothing; a deleted '\n' joins two lines.
                if (backspace && selectionStart > 0)
                {
                    selectionStart--;
                    selectionLength = 1;
                    ClearSelected();
                }
                else if (!backspace && selectionStart < text.Length)
                {
                    selectionLength = 1;
                    ClearSelected();
                }
            }
        }

        /// <summary>
        /// The leading blanks of the caret's line, repeated on a new line when AutoIndent is set.
        /// </summary>
        private string CurrentLineIndent()
        {
            string line = Text.Split('\n')[PositionToPlace(selectionStart).iLine];
            // Keeps the leading spaces and tabs: "    foo" gives four spaces, and a line of only
            // blanks gives all of it.
            return line.Substring(0, line.Length - line.TrimStart(' ', '\t').Length);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // KeyPressing runs after the base KeyPress event and before any insertion.
            if (KeyPressing != null) { KeyPressing(this, e); }
            // Control chars such as '\b', '\t' and '\r' are left to OnKeyDown.
            if (e.Handled || char.IsControl(e.KeyChar)) { return; }
            // Replace mode overwrites the char under the caret, except at a line end or the text
            // end, where the char is inserted.
            if (IsReplaceMode && selectionLength == 0 && selectionStart < text.Length && text[selectionStart] != '\n')
            {
                selectionLength = 1;
            }
            InsertText(e.KeyChar.ToString());
            e.Handled = true;
            if (KeyPressed != null) { KeyPressed(this, e); }
        }

        protected virtual void OnTabPressed()
        {
            InsertText("    ");
        }

        /// <summary>
        /// Returns whether Enter inserts a new line.
        /// </summary>
        protected virtual bool OnNewLineRequested()
        {
            // A single-line box ignores Enter.
            return Multiline;
        }

        /// <summary>
        /// These hooks run before the caret moves or text is deleted; an override may change the
        /// selection, which PerformDelete then follows.
        /// </summary>
        protected virtual void BeforeSelectionMoveToLeft()
        {
        }

        protected virtual void BeforeSelectionMoveToRight()
        {
        }

        protected virtual void BeforeBackSpacePerformed()
        {
        }

        protected virtual void BeforeDeleteCharPerformed()
        {
        }
        #endregion KEYS

        #region MOUSE
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Focus comes first, because the caret and the current-line highlight are drawn only
            // while focused.
            Focus();
            if (e.Button == MouseButtons.Left || SetCartLocationOnRightClick)
            {
                // Any click that sets the caret also drops the selection.
                SelectionStart = PointToPosition(e.Location);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left && !ignoreMouseClick)
            {
                int position = PointToPosition(e.Location);
                int anchor = selectionLength > 0 && position < selectionStart ? selectionStart + selectionLength : selectionStart;
                // The field is written directly because the SelectionStart setter would zero the
                // length; SelectionLength then clamps and repaints.
                selectionStart = Math.Min(anchor, position);
                SelectionLength = Math.Abs(position - anchor);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            ignoreMouseClick = false;
        }
        #endregion MOUSE

        #region PAINT
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (BackBrush != null) { g.FillRectangle(BackBrush, ClientRectangle); }
            // The disabled colour is painted over BackBrush.
            if (!Enabled && DisabledColor != Color.Empty)
            {
                using (SolidBrush brush = new SolidBrush(DisabledColor))
                {
                    g.FillRectangle(brush, ClientRectangle);
                }
            }
            string[] lines = Text.Split('\n');
            Place caret = PositionToPlace(selectionStart);
            Point caretPoint = PlaceToPoint(caret);
            // CurrentLineColor defaults to Transparent, which turns the highlight off.
            if (Focused && CurrentLineColor != Color.Transparent)
            {
                using (SolidBrush brush = new SolidBrush(CurrentLineColor))
                {
                    g.FillRectangle(brush, LeftIndentLine, caretPoint.Y, ClientSize.Width, CharHeight);
                }
            }
            // The selection is painted before the text, so the glyphs are drawn over it.
            DrawSelection(g);

            // This style draws the characters no registered text style claims, in ForeColor.
            TextStyle defaultStyle = new TextStyle(new SolidBrush(ForeColor), null, FontStyle.Regular);
            int lineStart = 0;
            for (int line = 0; line < lines.Length; line++)
            {
                int y = Paddings.Top + line * CharHeight + AutoScrollPosition.Y;
                // Lines wholly outside the client area are not drawn, but lineStart still advances
                // so charStyles offsets stay right.
                if (y + CharHeight >= 0 && y <= ClientSize.Height)
                {
                    DrawLine(g, line, lineStart, lines[line].Length, defaultStyle);
                }
                lineStart += lines[line].Length + 1;
            }
            defaultStyle.Dispose();

            // The margin is filled after the text, covering any text scrolled left under it.
            if (ShowLineNumbers)
            {
                using (SolidBrush brush = new SolidBrush(IndentBackColor))
                {
                    g.FillRectangle(brush, 0, 0, LeftIndentLine, ClientSize.Height);
                }
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(150, ForeColor)))
                {
                    for (int line = 0; line < lines.Length; line++)
                    {
                        // Numbers are drawn in partly transparent ForeColor and move with the
                        // vertical scroll.
                        g.DrawString((line + 1).ToString(), Font, brush, 0, Paddings.Top + line * CharHeight + AutoScrollPosition.Y);
                    }
                }
            }

            DrawClickableArea(g);
            DrawHints(g);

            // The caret is drawn last, at the selection start, only when the box is focused and
            // nothing is selected.
            if (Focused && selectionLength == 0)
            {
                using (Pen pen = new Pen(CaretColor))
                {
                    g.DrawLine(pen, caretPoint.X, caretPoint.Y, caretPoint.X, caretPoint.Y + CharHeight);
                }
            }
            base.OnPaint(e);
        }

        /// <summary>
        /// Draws one line as runs of characters sharing a style; without AllowSeveralTextStyleDrawing
        /// a character is drawn only by the first registered text style set on it.
        /// </summary>
        private void DrawLine(Graphics g, int line, int lineStart, int length, TextStyle defaultStyle)
        {
            // Each registered style, then the default, walks the line once; styles registered
            // earlier paint first, and later ones lie over them.
            List<Style> order = new List<Style>(styles);
            order.Add(defaultStyle);
            foreach (Style style in order)
            {
                int runStart = -1;
                // Running i up to length closes a run that reaches the line end: for "abcde" with
                // a style on b, c and d, one Draw call gets the range from char 1 to char 4.
                for (int i = 0; i <= length; i++)
                {
                    bool draws = i < length && DrawsChar(style, charStyles[lineStart + i], defaultStyle);
                    if (draws && runStart < 0) { runStart = i; }
                    if (!draws && runStart >= 0)
                    {
                        Range run = new Range(this, new Place(runStart, line), new Place(i, line));
                        style.Draw(g, PlaceToPoint(run.Start), run);
                        runStart = -1;
                    }
                }
            }
        }

        private bool DrawsChar(Style style, List<Style> onChar, TextStyle defaultStyle)
        {
            // Non-text styles, such as WavyLineStyle, draw wherever they are set, besides the
            // text.
            if (!(style is TextStyle)) { return onChar.Contains(style); }
            TextStyle first = null;
            foreach (Style registered in styles)
            {
                if (registered is TextStyle && onChar.Contains(registered))
                {
                    if (AllowSeveralTextStyleDrawing && registered == style) { return true; }
                    if (first == null) { first = (TextStyle)registered; }
                }
            }
            // Without AllowSeveralTextStyleDrawing, the first registered text style on the char
            // wins: with keyword then string registered and both on a char, only keyword draws it.
            // A char with no text style is drawn by the default.
            return (first ?? defaultStyle) == style;
        }

        private void DrawSelection(Graphics g)
        {
            if (selectionLength == 0) { return; }
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(60, SystemColors.Highlight)))
            {
                // One cell is filled per selected char, a '\n' included, so a selection across a
                // line end shows a cell past that line's last char.
                for (int i = selectionStart; i < selectionStart + selectionLength; i++)
                {
                    Point point = PlaceToPoint(PositionToPlace(i));
                    g.FillRectangle(brush, point.X, point.Y, CharWidth, CharHeight);
                }
            }
        }

        private void DrawHints(Graphics g)
        {
            foreach (KeyValuePair<Range, string> hint in hints)
            {
                Point point = PlaceToPoint(hint.Key.Start);
                SizeF size = g.MeasureString(hint.Value, Font);
                // The box sits 2 px below the line of the hinted range's start and is sized to the
                // measured text with a small margin.
                RectangleF rect = new RectangleF(point.X, point.Y + CharHeight + 2, size.Width + 4, size.Height + 2);
                g.FillRectangle(SystemBrushes.Info, rect);
                g.DrawRectangle(SystemPens.ControlDark, rect.X, rect.Y, rect.Width, rect.Height);
                g.DrawString(hint.Value, Font, SystemBrushes.InfoText, rect.X + 2, rect.Y + 1);
            }
        }

        /// <summary>
        /// Called after the text is drawn, so overrides paint on top of it.
        /// </summary>
        protected virtual void DrawClickableArea(Graphics g)
        {
        }
        #endregion PAINT
    }
}
