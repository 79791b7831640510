/*
 * Holds one symbol's note (its text, colors and font size), and Clone produces an independent
 * copy, which NotesService hands out so that stored notes are not edited in place.
 */
using Common;
using System;
using System.Drawing;

namespace TickerChartLive.Services.Notes
{
    public class cls_NoteInfo: ICloneable
    {
        private string _symbol;
        private string _noteText;
        /// <summary>
        /// Both colors start as Color.Empty and the size as 0 until they are set; a size of 0
        /// cannot be drawn as a font.
        /// </summary>
        private Color _foreColor = Color.Empty;
        private Color _backColor = Color.Empty;
        private int _textSize = 0;
        #region Properties

        public string Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        public string NoteText
        {
            get { return _noteText; }
            set { _noteText = value; }
        }

        public Color ForeColor
        {
            get { return _foreColor; }
            set { _foreColor = value; }
        }

        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; }
        }

        public int TextSize
        {
            get { return _textSize; }
            set { _textSize = value; }
        }

        #endregion

        public cls_NoteInfo(string symbole, string noteText, Color foreColor, Color backColor, int textSize)
        {
            Symbol = symbole;
            NoteText = noteText;
            ForeColor = foreColor;
            BackColor = backColor;
            TextSize = textSize;
        }
        /// <summary>
        /// Sets only the symbol. The file reader uses this constructor and fills the other fields
        /// as it meets their elements.
        /// </summary>
        public cls_NoteInfo(string symbole)
        {
            Symbol = symbole;
        }

        public cls_NoteInfo()
        {

        }

        #region ICloneable Members

        /// <summary>
        /// Copies all five fields into a new object. Strings and Color values cannot be changed in
        /// place, so the copy shares nothing that could alter the original.
        /// </summary>
        public object Clone()
        {
            return new cls_NoteInfo(Symbol, NoteText, ForeColor, BackColor, TextSize);
        }

        #endregion
    }
}
