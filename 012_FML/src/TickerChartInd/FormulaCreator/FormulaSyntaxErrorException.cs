/*
 * Carries the details of a formula syntax error so the caller can find it in the source: a
 * FormulaParsingError code, the line, and the start index and length of the faulty span. The
 * message constructor keeps text. The two code constructors pass an empty message. A value of -1
 * means the index or length is unknown.
 */
using System;

namespace TickerChartInd.FormulaCreator
{
    public class FormulaSyntaxErrorException : Exception
    {
        public FormulaParsingError ParsingError { get; set; }
        public int ErrorIndex { get; set; }
        public int ErrorLength { get; set; }
        public string Phrase { get; set; }
        public string Line { get; set; }
        
        public FormulaSyntaxErrorException(string message,string line = "" ,int errorIndex = -1, int errorLength = -1)
            : base(message)
        {
            ErrorIndex = errorIndex;
            ErrorLength = errorLength;
            Line = line;
        }
        public FormulaSyntaxErrorException(FormulaParsingError code, string line = "", int errorIndex = -1, int errorLength = -1)
            : base("")
        {
            ErrorIndex = errorIndex;
            ErrorLength = errorLength;
            Phrase = string.Empty;
            Line = line;
            ParsingError = code;
        }
        public FormulaSyntaxErrorException(FormulaParsingError code, string line = "", int errorIndex = -1, string phrase = "")
            : base("")
        {
            ErrorIndex = errorIndex;
            // The length comes from the phrase, so phrase must not be null; the default empty
            // phrase gives a length of 0.
            ErrorLength = phrase.Length;
            Phrase = phrase;
            Line = line;
            ParsingError = code;
        }
    }
}
