/*
 * Static helpers that scan formula-like text one character at a time. They find identifiers and
 * their start indices, match parentheses and quotes, split argument lists at top-level separators,
 * locate keywords and operators outside parentheses, and split dotted topic strings. Most searches
 * signal "not found" with -1, an empty string or a (-1,-1) pair, so callers test that value before
 * slicing. The higher-level routines are built on the low-level ones: GetFunctionIfExist and
 * GetNextFunctionIndex combine GetVarName, GetIndexOfFirstCharAfter and GetCloseBraceIndex, while
 * SplitParams and LocateParameters walk separators through GetCodeSepratorIndex. The only shared
 * state is the mutable CaretPositionMarker, which GetVarName accepts inside a name.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Common
{
    public static class StringSearchUtil
    {
        #region public fields

        /// <summary>
        /// Mutable and shared by every caller. GetVarName accepts this character inside a name, so
        /// changing it changes which text counts as one identifier.
        /// </summary>
        public static char CaretPositionMarker = '#';

        /// <summary>
        /// The line break that the formula editor writes between lines.
        /// </summary>
        public const string NewLine = "\r\n";

        /// <summary>
        /// A single space, the text of a node that holds only white space.
        /// </summary>
        public const string SpaceChar = " ";

        #endregion

        #region public functions

        /// <summary>
        /// Returns the text from keyword_start through the matching ')' when the first non-blank
        /// character after the keyword is '('; otherwise returns an empty string. The keyword
        /// itself is not checked against the text at keyword_start. For example, text "x + max
        /// (a,b) * 2" with keyword "max" at 4 finds '(' at 8 and its partner at 12, and returns
        /// "max (a,b)".
        /// </summary>
        public static string GetFunctionIfExist(string text, string keyword, int keyword_start)
        {
            //////
            // There is no declaration
            if (GetFirstCharacterAfterIndex(keyword_start + keyword.Length - 1, text) != '(')
            {
                return string.Empty;
            }

            //////
            // Get the func args and embody them.
            int open_braces_index = GetIndexOfFirstCharAfter(keyword_start + keyword.Length - 1, text);
            // GetIndexOfFirstCharAfter returns the same position that GetFirstCharacterAfterIndex
            // just inspected, so open_braces_index is known to hold '('.
            int close_braces_index = GetCloseBraceIndex('(', open_braces_index, text);

            // -1 means the parentheses stay unbalanced up to the end of the text, so no call is
            // reported.
            if (close_braces_index == -1)
            {
                return string.Empty;
            }

            //////
            // Get the whole function to replace it with a variable
            return SubString(text, keyword_start, close_braces_index);
        }

        /// <summary>
        /// Records each run of name characters together with its start index. For example, "a1 +
        /// b_2" gives ("a1",0) and ("b_2",5). Digits may start a run, so numeric literals such as
        /// "12" are returned as names too. allowedChars adds characters that may both start and
        /// continue a run, and GetVarName also keeps '.', '$' and the caret marker inside a run.
        /// </summary>
        public static KeyValuePair<string, int>[] SearchTextForVariables(string text, char[] allowedChars = null)
        {
            List<KeyValuePair<string, int>> foundVariables = new List<KeyValuePair<string, int>>();

            for (int i = 0; i < text.Length; ++i)
            {
                if (text[i] == '{')
                {
                    // When a '{' is met and the searched string occurs at or after it, i moves to
                    // that occurrence, and the loop's ++i then steps past its first character, so
                    // the text in between is not scanned for names. If there is no occurrence, the
                    // '{' is passed like any other non-name character.
                    int indexOfMultiLineCommentEnd = text.IndexOf(l.ap.tE1kD1vbB(1214245027 << 2 ^
                                                                                  562013994), i,
                        StringComparison.InvariantCulture);
                    if (indexOfMultiLineCommentEnd != -1)
                    {
                        i = indexOfMultiLineCommentEnd;
                        continue;
                    }
                }
                if (char.IsLetter(text[i]) || char.IsDigit(text[i]) || '_' == text[i] ||
                    (allowedChars != null && Array.IndexOf(allowedChars, text[i]) != -1))
                {
                    string varName = GetVarName(text, i, allowedChars);
                    foundVariables.Add(new KeyValuePair<string, int>(varName, i));
                    // Moves i to the first character after the name. The loop's ++i then also
                    // steps over that character, which GetVarName has already found not to be a
                    // name character.
                    i += varName.Length;
                }
            }

            return foundVariables.ToArray();
        }

        /// <summary>
        /// Gets the next function positions
        /// </summary>
        /// <returns>Start, End</returns>
        public static KeyValuePair<int, int> GetNextFunctionIndex(string text, int start)
        {
            // Tries every letter or digit position from start as a possible name start, and
            // returns (name start, index of the matching ')') for the first name followed, after
            // blanks, by a balanced '(' group. A name that is not a call does not make the scan
            // skip ahead. So "ab(x)" scanned from 0 returns (0,4) for "ab", while scanned from 1
            // it returns (1,4) for "b".
            for (int i = start; i < text.Length; ++i)
            {
                if (char.IsLetter(text[i]) || char.IsDigit(text[i]))
                {
                    string varName = GetVarName(text, i);
                    int indexOfFirstCharAfterVar = GetIndexOfFirstCharAfter(i + varName.Length - 1, text);
                    if (indexOfFirstCharAfterVar != -1)
                    {
                        if (text[indexOfFirstCharAfterVar] == '(')
                        {
                            // An unbalanced '(' does not end the search; the scan moves on to the
                            // next position.
                            int closeBraceIndex = GetCloseBraceIndex('(', indexOfFirstCharAfterVar, text);
                            if (closeBraceIndex != -1)
                            {
                                return new KeyValuePair<int, int>(i, closeBraceIndex);
                            }
                        }
                    }
                }
            }

            return new KeyValuePair<int, int>(-1, -1);
        }

        /// <summary>
        /// Returns the inclusive start and end indices of the first name that begins with a letter
        /// at or after startIndex, or (-1,-1) when no letter follows. For example, "1 + ab.c" from
        /// 0 gives (4,7), because GetVarName keeps the '.'.
        /// </summary>
        public static KeyValuePair<int, int> GetNextVarIndex(string text, int startIndex)
        {
            for (int i = startIndex; i < text.Length; ++i)
            {
                if (char.IsLetter(text[i]))
                {
                    string varName = GetVarName(text, i);
                    return new KeyValuePair<int, int>(i, i + varName.Length - 1);
                }
            }

            return new KeyValuePair<int, int>(-1, -1);
        }

        /// <summary>
        /// Collects characters from startIndex while each one is a letter, digit, '_', '.', '$',
        /// the caret marker or one of allowedChars, and stops at the first other character. Nothing
        /// checks the first character, so the run may start with a digit. The result is empty when
        /// the character at startIndex already fails or when startIndex is at or past the end.
        /// </summary>
        public static string GetVarName(string text, int startIndex, char[] allowedChars = null)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = startIndex; i < text.Length; ++i)
            {
                if (char.IsLetter(text[i]) || char.IsDigit(text[i]) || '_' == text[i] || '.' == text[i] ||
                    '$' == text[i] || StringSearchUtil.CaretPositionMarker == text[i] ||
                    (allowedChars != null && Array.IndexOf(allowedChars, text[i]) != -1))
                {
                    sb.Append(text[i]);
                }
                else
                {
                    break;
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Counts the run of ' ' characters directly left of index, not counting index itself. A
        /// tab or line break ends the run. For example, "a  b" with index 3 gives 2.
        /// </summary>
        public static int CountSpacesBeforeIndex(string text, int index)
        {
            int nSpaces = 0;
            for (int i = index - 1; i > -1; --i)
            {
                if (text[i] != ' ')
                {
                    break;
                }

                nSpaces++;
            }

            return nSpaces;
        }

        /// <summary>
        /// Counts the run of ' ' characters directly right of index, the mirror of
        /// CountSpacesBeforeIndex.
        /// </summary>
        public static int CountSpacesAfterIndex(string text, int index)
        {
            int nSpaces = 0;
            for (int i = index + 1; i < text.Length; ++i)
            {
                if (text[i] != ' ')
                {
                    break;
                }

                nSpaces++;
            }

            return nSpaces;
        }

        /// <summary>
        /// Unlike string.Substring, takes an inclusive end index, not a length. The end is clamped
        /// to the last character, so an endIndex past the text is tolerated, and an endIndex below
        /// startIndex gives an empty string.
        /// </summary>
        public static string SubString(string text, int startIndex, int endIndex)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = startIndex; i <= Math.Min(endIndex, text.Length - 1); ++i)
            {
                sb.Append(text[i]);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns everything from start to the end of text. A start at or past the length gives an
        /// empty string.
        /// </summary>
        public static string SubString(string text, int start)
        {
            string strFormula = "";
            for (int col = start, end = text.Length - 1; col <= end; col++)
            {
                strFormula += text[col];
            }

            return strFormula;
        }

        /// <summary>
        /// Keeps only the characters that lie between an odd and the following even occurrence of
        /// either marker, and drops the markers themselves. For example, '[' and ']' on "a[bc]d[e]"
        /// give "bce". Because inString starts true, text before the first marker is discarded. The
        /// two markers are interchangeable, so "]x[" yields "x".
        /// </summary>
        public static string SubString(char startChar, char endChar, string text)
        {
            string strFormula = "";
            bool inString = true;

            for (int col = 0; col < text.Length; col++)
            {
                if (text[col] == startChar || text[col] == endChar)
                {
                    inString = !inString;
                }
                else
                {
                    if (!inString) strFormula += text[col];
                }
            }

            return strFormula;
        }

        /// <summary>
        /// Maps each of the three bracket kinds to its partner in both directions. Any other
        /// character yields a space, which GetCloseBraceIndex and GetOpenBraceIndex would then
        /// count as the partner.
        /// </summary>
        public static char GetBraceOpposite(char brace)
        {
            if (brace.Equals(')'))
            {
                return '(';
            }

            if (brace.Equals('('))
            {
                return ')';
            }

            if (brace.Equals('}'))
            {
                return '{';
            }

            if (brace.Equals('{'))
            {
                return '}';
            }

            if (brace.Equals(']'))
            {
                return '[';
            }

            if (brace.Equals('['))
            {
                return ']';
            }

            return ' ';
        }

        /// <summary>
        /// qoute is the index of the opening quote; whatever character stands there is the one
        /// looked for. Returns the next equal character that is not directly preceded by a
        /// backslash, or -1 when none exists. For the six characters quote, a, backslash, quote, b,
        /// quote, the escaped quote at 3 is skipped and 5 is returned.
        /// </summary>
        public static int GetQouteCloseIndex(int qoute, string text)
        {
            for (int i = qoute + 1; i < text.Length; i++)
            {
                if (text[i].Equals(text[qoute]))
                {
                    if (!text[i - 1].Equals('\\'))
                    {
                        return i;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Scans from the character after openBraceIndex. Each further occurrence of brace
        /// subtracts one and each partner adds one, and the first index where the count reaches 1
        /// is returned. For example, "f(a(b)c)" from 1 goes to -1 at 3, 0 at 5 and 1 at 7, so it
        /// returns 7. The character at openBraceIndex itself is never checked.
        /// </summary>
        public static int GetCloseBraceIndex(char brace, int openBraceIndex, string text)
        {
            int braceCount = 0;
            char oppositeBrace = GetBraceOpposite(brace);
            for (int i = openBraceIndex + 1; i < text.Length; ++i)
            {
                if (text[i] == brace)
                {
                    --braceCount;
                }
                else
                {
                    if (text[i] == oppositeBrace)
                    {
                        ++braceCount;
                    }
                }

                // -1 is returned when the count never reaches 1, that is, when the group is not
                // closed.
                if (1 == braceCount)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Mirror of GetCloseBraceIndex that scans leftward from closeBraceIndex - 1, so brace must
        /// be the closing kind. For example, ')' with "f(a(b)c)" and index 7 passes ')' at 5 and
        /// '(' at 3 and returns 1. GetOperatorOperands calls it this way.
        /// </summary>
        public static int GetOpenBraceIndex(char brace, int closeBraceIndex, string text)
        {
            int braceCount = 0;
            char oppositeBrace = GetBraceOpposite(brace);
            for (int i = closeBraceIndex - 1; i >= 0; --i)
            {
                if (text[i] == brace)
                {
                    --braceCount;
                }
                else
                {
                    if (text[i] == oppositeBrace)
                    {
                        ++braceCount;
                    }
                }

                if (1 == braceCount)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Walks left from endIndex over name characters: letters, digits, '_' and allowed, whose
        /// default 'a' is already a letter. Returns endIndex minus the length gathered, never below
        /// 0. For example, "x ab" with endIndex 3 gathers "ab" and returns 1, the index just before
        /// the name. "ab  )" with endIndex 4 gathers "b  " and then "a" (length 4) and returns 0.
        /// </summary>
        public static int GetKeywordIndexFromEnd(string text, int endIndex, char allowed = 'a')
        {
            StringBuilder sb = new StringBuilder();
            for (int i = endIndex; i >= 0; --i)
            {
                if (char.IsLetter(text[i]) || char.IsDigit(text[i]) || '_' == text[i] || allowed == text[i])
                {
                    // New pass we're getting various parts.
                    if (0 == sb.Length && (i != endIndex))
                    {
                        // Inserts in one step the name character at i together with the skipped
                        // characters up to, but not including, endIndex, so they count toward the
                        // length.
                        sb.Insert(0, text.Substring(i, endIndex - i));
                    }
                    else
                    {
                        // Append letters.
                        sb.Insert(0, text[i]);
                    }
                }
                else
                {
                    if (sb.Length > 0)
                    {
                        break;
                    }
                }
            }

            // The result goes below the run's start only when endIndex was a name character, as in
            // the examples above.
            return Math.Max(0, endIndex - sb.Length);
        }

        /// <summary>
        /// Like GetVarName, but it takes one extra allowed character in place of an array and does
        /// not accept '.', '$' or the caret marker. Returns an empty string when startIndex is not
        /// a name character or is past the end.
        /// </summary>
        public static string GetKeywordFromStartIndex(string text, int startIndex, char allowed = 'a')
        {
            StringBuilder sb = new StringBuilder();
            for (int i = startIndex; i < text.Length; ++i)
            {
                if (char.IsLetter(text[i]) || char.IsDigit(text[i]) || allowed == text[i] || '_' == text[i])
                {
                    sb.Append(text[i]);
                }
                else
                {
                    break;
                }
            }

            return sb.ToString();
        }

        // Should be used after removing double commas. We want to keep the structure.
        public static string[] SplitArguments(string args)
        {
            List<string> listArgs = new List<string>();

            // Splits at commas outside round parentheses, ignoring quotes and leaving pieces
            // untrimmed. For example, "a, f(b,c)" gives "a" and " f(b,c)". A trailing comma adds
            // no empty last piece, while a leading or doubled comma does produce an empty piece.
            int braceCount = 0;
            int lastCommaPosition = 0;
            for (int i = 0; i < args.Length; ++i)
            {
                if (args[i] == '(')
                {
                    ++braceCount;
                }
                else if (args[i] == ')')
                {
                    --braceCount;
                }
                else if (args[i] == ',' && braceCount == 0)
                {
                    listArgs.Add(args.Substring(lastCommaPosition, i - lastCommaPosition));
                    lastCommaPosition = i + 1;
                }
            }

            // Adds the text after the last top-level comma, if any remains.
            if (args.Length > lastCommaPosition)
            {
                listArgs.Add(args.Substring(lastCommaPosition, args.Length - lastCommaPosition));
            }

            return listArgs.ToArray();
        }

        /// <summary>
        /// Splits at the separators that GetCodeSepratorIndex finds outside parentheses and
        /// double-quoted runs. Only the whole string is trimmed, not the pieces. For example, the
        /// text f(a,b), "x,y" gives f(a,b) and the quoted part with its leading space.
        /// </summary>
        public static string[] SplitParams(string strparams, char seprator = ',', bool trim = true)
        {
            if (trim)
            {
                strparams = strparams.Trim();
            }
            List<string> nparams = new List<string>();
            int last_comma = 0;
            int next_comma = 0;

            // GetCodeSepratorIndex returns -1 at an unclosed '(' or quote, so everything from
            // there on ends up in the last piece.
            next_comma = GetCodeSepratorIndex(strparams, last_comma, strparams.Length - 1);
            while (next_comma != -1)
            {
                nparams.Add(SubString(strparams, last_comma, next_comma - 1));
                last_comma = next_comma + 1;
                next_comma = GetCodeSepratorIndex(strparams, next_comma + 1, strparams.Length - 1);
            }

            if (next_comma == -1)
            {
                if (last_comma < strparams.Length)
                {
                    nparams.Add(SubString(strparams, last_comma, strparams.Length - 1));
                }
            }

            // Input that is empty after trimming yields an empty array, and a trailing separator
            // adds no empty last piece.
            if (nparams.Count == 0 && !string.IsNullOrEmpty(strparams))
            {
                nparams.Add(strparams);
            }
            return nparams.ToArray();
        }

        // Same as SplitParams, but returns indices of sub strings in the text.
        public static int[][] LocateParameters(int braceStart, int braceEnd, string text, char seprator = ',')
        {
            List<int[]> locations = new List<int[]>();

            // Returns [start, end] index pairs for the arguments between the parentheses at
            // braceStart and braceEnd. Each pair runs from the character after the previous comma
            // to the character before the next non-blank one after the comma, so a pair includes
            // its comma and the blanks that follow it. For example, "f(a, bcd)" with 1 and 8 gives
            // [2,4] and [5,7].
            int lastComma = braceStart + 1;
            int braceEndInside = braceEnd - 1;
            int nextComma = GetCodeSepratorIndex(text, lastComma, braceEndInside);
            while (nextComma != -1 && nextComma <= braceEndInside)
            {
                // Widens the pair end so that it stops just before the next argument's first
                // non-blank character.
                int firstCharAfterComma = GetIndexOfFirstCharAfter(nextComma, text);
                if (firstCharAfterComma > 0 && firstCharAfterComma > nextComma)
                {
                    nextComma = firstCharAfterComma - 1;
                }
                locations.Add(new int[] { lastComma, nextComma });
                lastComma = Math.Min(nextComma + 1, text.Length - 1);
                nextComma = GetCodeSepratorIndex(text, lastComma, braceEndInside);
            }

            // The last argument is added only when it starts before braceEndInside - 1 and no
            // separator remains.
            if (nextComma == -1 && lastComma < (braceEndInside - 1))
            {
                locations.Add(new int[] { lastComma, braceEndInside });
            }

            // When nothing was located, the whole inside of the parentheses is returned as a
            // single pair.
            if (locations.Count == 0 && !string.IsNullOrEmpty(text))
            {
                locations.Add(new int[] { braceStart + 1, braceEnd - 1 });
            }

            return locations.ToArray();
        }

        /// <summary>
        /// Splits text at depth-0 words that equal one of operators, ignoring case, and puts each
        /// matched operator between the pieces. Candidates come from GetKeywordFromStartIndex, so
        /// only word-like operators match, and a candidate starts at every depth-0 position, so
        /// "band" matches "and" at index 1. For example, {"and"} on "a and b" gives "a ", "and",
        /// "b".
        /// </summary>
        public static string[] SplitOperators(string text, string[] operators)
        {
            List<string> splitted = new List<string>();

            int braceCount = 0;
            int last = 0;
            for (int i = 0; i < text.Length; ++i)
            {
                if (text[i] == '(')
                {
                    ++braceCount;
                }
                else if (text[i] == ')')
                {
                    --braceCount;
                }
                else if (braceCount == 0)
                {
                    string candidate = GetKeywordFromStartIndex(text, i);
                    if (Array.Exists(operators,
                        delegate (string s)
                        {
                            return string.Equals(s, candidate, StringComparison.OrdinalIgnoreCase);
                        }))
                    {
                        splitted.Add(text.Substring(last, i - last));
                        splitted.Add(candidate);
                        // Together with the loop's ++i, this skips the operator and the one
                        // character after it, and last starts the next piece just beyond both.
                        // That is why the example's last piece is "b" with no space.
                        i += candidate.Length;
                        last = i + 1;
                    }
                }
            }

            if (text.Length > last)
            {
                splitted.Add(text.Substring(last, text.Length - last));
            }

            return splitted.ToArray();
        }

        /// <summary>
        /// Returns the first seprator between start and end (inclusive) that lies outside
        /// parentheses and double-quoted runs. Each group is jumped over using GetCloseBraceIndex
        /// or GetQouteCloseIndex. A group that closes past end ends the search with -1. An unclosed
        /// group also returns -1 at once, the same result as having no separator.
        /// </summary>
        public static int GetCodeSepratorIndex(string code, int start, int end, char seprator = ',')
        {
            for (int i = start; i <= end; ++i)
            {
                if (code[i] == '(')
                {
                    int closeIndex = GetCloseBraceIndex('(', i, code);
                    if (closeIndex == -1)
                    {
                        return -1;
                    }

                    // The loop's ++i then resumes just after the closing character.
                    i = closeIndex;
                }
                else if (code[i] == '"')
                {
                    int qoute = GetQouteCloseIndex(i, code);
                    if (qoute == -1)
                    {
                        return -1;
                    }

                    i = qoute;
                }
                else if (code[i] == seprator)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Finds the first occurrence of function, searched from start, that begins before end, is
        /// preceded by a symbol or a space, and is followed after blanks by '('. An occurrence at
        /// index 0 is returned without the '(' check, and a null function gives -1. For example,
        /// "xif(a) + if (b)" with "if" rejects 1 because of the 'x' and returns 9.
        /// </summary>
        public static int GetFunctionIndex(string code, string function, int start, int end)
        {
            // string.IndexOf(string, int) compares using the current culture.
            int indexOfIf = function == null ? -1 : code.IndexOf(function, start);
            while (indexOfIf > -1 && indexOfIf < end)
            {
                if (indexOfIf > 0)
                {
                    // A preceding letter, digit or other non-symbol means the match is part of a
                    // longer name, so the search continues one character further on.
                    if (!StringSearchUtil.IsSymbol(code[indexOfIf - 1]) && !code[indexOfIf - 1].Equals(' '))
                    {
                        indexOfIf = code.IndexOf(function, indexOfIf + 1);
                        continue;
                    }

                    char operatorMatch = StringSearchUtil.GetFirstCharacterAfterIndex(indexOfIf + function.Length - 1, code);
                    if (operatorMatch.Equals('('))
                    {
                        return indexOfIf;
                    }

                    indexOfIf = code.IndexOf(function, indexOfIf + 1);
                }
                else
                {
                    return indexOfIf;
                }
            }

            return -1;
        }

        // IMPORTANT. Makes usage like so: string actualVariable = name.Substring(StringSearchUtil.GetIndexOfFirstCharAfter(fv[j].Key.Length, name));
        // ", 'test'" = "'test'".
        public static char GetFirstCharacterAfterIndex(int index, string line)
        {
            // The search starts after index. Spaces, carriage returns and line feeds are skipped,
            // but tabs are not. A space is returned when only blanks remain, which is also the
            // result when index is already the last character.
            ++index;
            for (int i = index; i < line.Length; ++i)
            {
                if (line[i] != ' ' && line[i] != '\r' && line[i] != '\n')
                {
                    return line[i];
                }
            }

            return ' ';
        }

        /// <summary>
        /// Index form of GetFirstCharacterAfterIndex with the same skipping rules, returning -1
        /// when nothing but blanks follows. For example, "a ,b" with index 0 gives 2.
        /// </summary>
        public static int GetIndexOfFirstCharAfter(int index, string line)
        {
            ++index;
            for (int i = index; i < line.Length; ++i)
            {
                if (line[i] != ' ' && line[i] != '\r' && line[i] != '\n')
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Walks left from index (inclusive) to the nearest symbol or space and returns that
        /// delimiter's own index, not the first identifier character. Returns 0 when no delimiter
        /// is found. For example, "ab+cd" from 4 gives 2, while "abcd" from 3 gives 0.
        /// </summary>
        public static int GetIdentifierStartIndex(int index, string line)
        {
            for (int i = index; i > -1; --i)
            {
                if (IsSymbol(line[i]) || (line[i].Equals(' ')))
                {
                    return i;
                }
            }

            return 0;
        }

        /// <summary>
        /// True for = * + - / &gt; &lt; and both quote characters, that is, the IsOperator set plus
        /// the two quotes.
        /// </summary>
        public static bool IsZenraNixOperator(char sym)
        {
            if (sym.Equals('='))
            {
                return true;
            }

            if (sym.Equals('*'))
            {
                return true;
            }

            if (sym.Equals('+'))
            {
                return true;
            }

            if (sym.Equals('-'))
            {
                return true;
            }

            if (sym.Equals('/'))
            {
                return true;
            }

            if (sym.Equals('>'))
            {
                return true;
            }

            if (sym.Equals('<'))
            {
                return true;
            }

            if (sym.Equals('"'))
            {
                return true;
            }

            if (sym.Equals('\''))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Replaces two fixed input strings with their mapped counterparts and returns any other
        /// input unchanged.
        /// </summary>
        public static string ZenraNixOperatorToCSharp(string sym)
        {
            if (sym == l.ap.tE1kD1vbB(1576631450 >> 4 ^
                                      98538085))
            {
                return l.ap.tE1kD1vbB(20027011 ^ -45226763 ^ -58951740);
            }

            if (sym == l.ap.tE1kD1vbB(896650702 ^
                                      896649332))
            {
                return l.ap.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424767841);
            }

            return sym;
        }

        /// <summary>
        /// Unlike GetFirstCharacterAfterIndex, only ' ' is skipped, so a line break before index is
        /// returned. A space means nothing else precedes index.
        /// </summary>
        public static char GetFirstCharacterBeforeIndex(int index, string line)
        {
            --index;
            for (int i = index; i > -1; --i)
            {
                if (line[i] != ' ')
                {
                    return line[i];
                }
            }

            return ' ';
        }

        /// <summary>
        /// True when text is not a valid name: null or empty, a first character that is neither a
        /// letter nor '_', or any later character that is not a letter, digit or '_'. char.IsLetter
        /// accepts non-ASCII letters, so "é1" counts as valid and gives false.
        /// </summary>
        public static bool IsInValidName(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return true;
            }

            if (!char.IsLetter(text[0]))
            {
                if (!text[0].Equals('_'))
                {
                    return true;
                }
            }

            for (int i = 1; i < text.Length; ++i)
            {
                if (!char.IsLetter(text[i]))
                {
                    if (!char.IsDigit(text[i]))
                    {
                        if (!text[i].Equals('_'))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// True when any character of text is in the IsSymbol set; an empty string gives false.
        /// </summary>
        public static bool ContainsSymbol(string text)
        {
            for (int i = 0; i < text.Length; ++i)
            {
                if (StringSearchUtil.IsSymbol(text[i]))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Lowercases name, keeps letters and digits, turns every other character into '_' and puts
        /// a '_' before a leading digit. It then returns a fixed prefix followed by
        /// CryptographyUtils.ComputeMD5 of that result. Inputs that normalize alike therefore give
        /// the same name; for example, "A-b" and "a_b" both become "a_b" before hashing.
        /// </summary>
        public static string FormatAsVariableName(string name)
        {
            name = name.ToLower();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < name.Length; ++i)
            {
                if (char.IsLetter(name[i]))
                {
                    sb.Append(name[i]);
                }
                else if (char.IsDigit(name[i]))
                {
                    // Only a digit at position 0 gets the extra '_', so "1a" becomes "_1a".
                    if (0 == i)
                    {
                        sb.Append('_');
                    }

                    sb.Append(name[i]);
                }
                else
                {
                    sb.Append('_');
                }
            }

            return l.ap.tE1kD1vbB(351238485 ^ 351239327) + CryptographyUtils.ComputeMD5(sb.ToString());
        }

        /// <summary>
        /// Loops while name contains any of four strings. Each pass applies four replacements:
        /// three remove their match and the fourth substitutes another string. Repeating until no
        /// check matches also cleans up matches that earlier removals created.
        /// </summary>
        public static string RefineComboOptionName(string name)
        {
            while (name.Contains(l.ap.tE1kD1vbB(-100347620 << 5 ^
                                                1083844176)) || name.Contains(
                                                l.ap.tE1kD1vbB(2086189940 ^
                                                               2086190754)) ||
                   name.Contains(l.ap.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^
                                                -768112426)) || name.Contains(
                                                l.ap.tE1kD1vbB(-1982731255 ^
                                                               -1982731797)))
            {
                name = name.Replace(l.ap.tE1kD1vbB(1190242219 ^
                                                   1190240891), "");
                name = name.Replace(l.ap.tE1kD1vbB(-340941255 ^
                                                   -340941841), "");
                name = name.Replace(l.ap.tE1kD1vbB(368756450 >> 3 ^
                                                   46095616), "");
                name = name.Replace(l.ap.tE1kD1vbB(-1547446362 ^
                                                   -1547447740),
                    l.ap.tE1kD1vbB(-513145369 >> 6 ^ -8016553));
            }

            return name;
        }

        /// <summary>
        /// Returns (index, matched text) for each keyword occurrence at parenthesis depth 0,
        /// compared case-insensitively. If the candidate span contains allowed, one more character
        /// is taken and allowed is removed before comparing; for example, with '_' the keyword "ab"
        /// matches "a_b" and reports "a_b". Unless isAttachable is set, the neighbours must be the
        /// text boundary or characters accepted by IsKeywordAttachableCharacter. Earlier keywords
        /// in the array win at a position.
        /// </summary>
        public static KeyValuePair<int, string>[] FindKeywords(string text, string[] keyword, bool isDigitesEnabled,
            bool isAttachable, char allowed)
        {
            int braceCount = 0;
            List<KeyValuePair<int, string>> foundKeywords = new List<KeyValuePair<int, string>>();
            for (int i = 0; i < text.Length; ++i)
            {
                if ('(' == text[i])
                {
                    ++braceCount;
                    continue;
                }
                else if (')' == text[i] && braceCount > 0)
                {
                    --braceCount;
                    continue;
                }
                else if (0 == braceCount)
                {
                    for (int k = 0; k < keyword.Length; ++k)
                    {
                        string keywordText = keyword[k].ToLower();
                        // The keyword's first character must match and the whole keyword must fit
                        // before the end of the text.
                        if (char.ToLower(text[i]) == keywordText[0] &&
                            (i + keywordText.Length - 1) < text.Length)
                        {
                            string actualWord = text.Substring(i, keywordText.Length);
                            int matchGap = keywordText.Length;
                            string matchSubStr = actualWord;

                            if (true == actualWord.Contains(ConversionUtils.ToString(allowed)))
                            {
                                // There must be room for the extra character, otherwise this
                                // keyword is skipped at this position.
                                if (i + matchGap + 1 >= text.Length)
                                {
                                    continue;
                                }

                                matchSubStr = text.Substring(i, matchGap + 1);
                                actualWord = matchSubStr.Replace(ConversionUtils.ToString(allowed), string.Empty);
                                matchGap += 1;
                            }

                            if (string.Equals(keywordText, actualWord, StringComparison.OrdinalIgnoreCase))
                            {
                                bool bPrevious = isAttachable || 0 == i ||
                                                 IsKeywordAttachableCharacter(text[i - 1], isDigitesEnabled);
                                bool bNext = isAttachable || (i + matchGap) == text.Length ||
                                             IsKeywordAttachableCharacter(text[i + matchGap], isDigitesEnabled);
                                if (bPrevious && bNext)
                                {
                                    foundKeywords.Add(new KeyValuePair<int, string>(i, matchSubStr));
                                    // Together with the loop's ++i, this resumes scanning at the
                                    // first character after the match, and break skips the
                                    // remaining keywords.
                                    i += (matchGap - 1);
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return foundKeywords.ToArray();
        }

        /// <summary>
        /// True when one of two fixed operator strings starts exactly at location. The first
        /// character is compared, then IndexOf searching from location - 1 must report location, so
        /// an occurrence that starts one character earlier makes the result false. location must be
        /// a valid index of code.
        /// </summary>
        public static bool HasLogicalOperandAt(string code, int location)
        {
            string[] conditionalOps = new string[] { l.ap.tE1kD1vbB(-572737316 << 4 ^ -573863894), l.ap.tE1kD1vbB(-1409005705 ^ -1409006969) };
            for (int i = 0; i < conditionalOps.Length; ++i)
            {
                if (code[location].Equals(conditionalOps[i][0]))
                {
                    if (code.IndexOf(conditionalOps[i], Math.Max(location - 1, 0)) == location)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Works on lowercased copies and returns [left, right] indices bounding the operands
        /// around op at index, or null when either side fails. Leftward, each non-blank character
        /// moves left further out, a parenthesised group is taken whole, and the scan stops at an
        /// unmatched '(' (left becomes the index after it) or where HasLogicalOperandAt is true.
        /// Rightward mirrors this with ')' and GetCloseBraceIndex, and reaching the text's edge
        /// leaves the last non-blank position.
        /// </summary>
        public static int[] GetOperatorOperands(string code, string op, int index)
        {
            code = code.ToLower();
            op = op.ToLower();

            // Now get left and rights.
            int left = -1;
            int right = -1;

            // Left
            for (int i = index - 1; i > -1; --i)
            {
                if (!code[i].Equals(' '))
                {
                    // Logical operands means a new sub-case, (val == val), left comes from the operand.
                    if (HasLogicalOperandAt(code, i))
                    {
                        // A match with a letter just before it, or a letter op.Length characters
                        // after it, is passed over and the scan goes on.
                        if ((i > 0 && char.IsLetter(code[i - 1])) || ((i + 1) < code.Length && char.IsLetter(code[i + op.Length])))
                        {
                            continue;
                        }
                        left = i + op.Length;
                        break;
                    }
                    else
                    {
                        if (code[i].Equals('('))
                        {
                            left = i + 1;
                            break;
                        }
                        else if (code[i].Equals(')'))
                        {
                            // Jumps to the matching '(' so a bracketed group counts as one operand
                            // piece. An unmatched ')' makes the whole result null.
                            int openIndex = GetOpenBraceIndex(')', i, code);
                            if (openIndex == -1)
                            {
                                left = -1;
                                break;
                            }
                            else
                            {
                                i = openIndex;
                                left = i;
                            }
                        }
                        else
                        {
                            left = i;
                        }
                    }
                }
            }

            if (left == -1)
            {
                return null;
            }

            // Right
            for (int i = index + op.Length; i < code.Length; ++i)
            {
                if (!code[i].Equals(' '))
                {
                    // Logical operands means a new sub-case, (val == val), right comes from the operand.
                    if (HasLogicalOperandAt(code, i))
                    {
                        if ((i > 0 && char.IsLetter(code[i - 1])) || ((i + 1) < code.Length && char.IsLetter(code[i + op.Length + 1])))
                        {
                            continue;
                        }
                        // The right operand ends just before a logical operator found to the
                        // right.
                        right = i - 1;
                        break;
                    }
                    else
                    {
                        if (code[i].Equals(')'))
                        {
                            right = i - 1;
                            break;
                        }
                        else if (code[i].Equals('('))
                        {
                            // Jumps over a whole parenthesised group to its ')'. An unclosed group
                            // makes the whole result null.
                            int closeIndex = GetCloseBraceIndex('(', i, code);
                            if (closeIndex == -1)
                            {
                                right = -1;
                                break;
                            }
                            else
                            {
                                i = closeIndex;
                                right = i;
                            }
                        }
                        else
                        {
                            right = i;
                        }
                    }
                }
            }

            if (right == -1)
            {
                return null;
            }

            return new int[] { left, right };
        }

        /// <summary>
        /// True for symbols and white space, and also for digits when digitesAttachable is set.
        /// FindKeywords uses it to check that a keyword is not joined to the text next to it.
        /// </summary>
        public static bool IsKeywordAttachableCharacter(char c, bool digitesAttachable = false)
        {
            bool bResult = StringSearchUtil.IsSymbol(c) || char.IsWhiteSpace(c);
            return true == digitesAttachable ? bResult || char.IsDigit(c) : bResult;
        }

        /// <summary>
        /// The single-character arithmetic and comparison operators * + - / &gt; &lt; =.
        /// </summary>
        public static bool IsOperator(char sym)
        {
            if (sym.Equals('*'))
            {
                return true;
            }

            if (sym.Equals('+'))
            {
                return true;
            }

            if (sym.Equals('-'))
            {
                return true;
            }

            if (sym.Equals('/'))
            {
                return true;
            }

            if (sym.Equals('>'))
            {
                return true;
            }

            if (sym.Equals('<'))
            {
                return true;
            }

            if (sym.Equals('='))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True when sym equals one of thirteen fixed strings, ignoring case; any other input gives
        /// false.
        /// </summary>
        public static bool IsValidZenraNixSymbol(string sym)
        {
            if (string.Equals(sym, l.ap.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^
                                                  913001959), StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (string.Equals(sym, l.ap.tE1kD1vbB(-340941255 ^ -340942791),
                StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (string.Equals(sym, l.ap.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^
                                                  -457590220), StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (string.Equals(sym, l.ap.tE1kD1vbB(1503303668 ^ 1503302138),
                StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (string.Equals(sym, l.ap.tE1kD1vbB(-655458288 ^ -655457092),
                StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (string.Equals(sym, l.ap.tE1kD1vbB(unchecked(-(-1494326397)) ^
                                                  1494325865), StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (string.Equals(sym, l.ap.tE1kD1vbB(-1460172869 << 3 ^
                                                  1203517556), StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (string.Equals(sym, l.ap.tE1kD1vbB(unchecked(470801473 + 1990329690) ^
                                                  -1833834623), StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (string.Equals(sym, l.ap.tE1kD1vbB(1714229692 ^
                                                  1714231196), StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (string.Equals(sym, l.ap.tE1kD1vbB(unchecked(-(473256990)) ^
                                                  -473256508), StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (string.Equals(sym, l.ap.tE1kD1vbB(757968624 ^
                                                  757967070), StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (string.Equals(sym, l.ap.tE1kD1vbB(112865589 << 1 ^
                                                  225732560), StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (string.Equals(sym, l.ap.tE1kD1vbB(1826026672 ^
                                                  1826025842), StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Rejects the single quote, both square brackets, '!', '@', '#' and '.', and accepts every
        /// other character, including letters and spaces. '#' is also the default
        /// CaretPositionMarker.
        /// </summary>
        public static bool IsValidZenraNixSymbol(char sym)
        {
            if (sym.Equals('\''))
            {
                return false;
            }

            if (sym.Equals(']'))
            {
                return false;
            }

            if (sym.Equals('['))
            {
                return false;
            }

            if (sym.Equals('!'))
            {
                return false;
            }

            if (sym.Equals('@'))
            {
                return false;
            }

            if (sym.Equals('#'))
            {
                return false;
            }

            if (sym.Equals('.'))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Punctuation used for identifier-boundary checks: all three bracket kinds, '.', the
        /// arithmetic and comparison operators, both quotes, and &amp; ! # ^ @ ~ % $ =. Comma, ';',
        /// ':', '?' and '|' are not in the set, while '.' and '$' are, even though GetVarName
        /// accepts them inside names.
        /// </summary>
        public static bool IsSymbol(char sym)
        {
            if (sym.Equals('['))
            {
                return true;
            }

            if (sym.Equals(']'))
            {
                return true;
            }

            if (sym.Equals('('))
            {
                return true;
            }

            if (sym.Equals(')'))
            {
                return true;
            }

            if (sym.Equals('}'))
            {
                return true;
            }

            if (sym.Equals('{'))
            {
                return true;
            }

            if (sym.Equals('.'))
            {
                return true;
            }

            if (sym.Equals('*'))
            {
                return true;
            }

            if (sym.Equals('+'))
            {
                return true;
            }

            if (sym.Equals('-'))
            {
                return true;
            }

            if (sym.Equals('/'))
            {
                return true;
            }

            if (sym.Equals('&'))
            {
                return true;
            }

            if (sym.Equals('!'))
            {
                return true;
            }

            if (sym.Equals('#'))
            {
                return true;
            }

            if (sym.Equals('^'))
            {
                return true;
            }

            if (sym.Equals('@'))
            {
                return true;
            }

            if (sym.Equals('~'))
            {
                return true;
            }

            if (sym.Equals('%'))
            {
                return true;
            }

            if (sym.Equals('>'))
            {
                return true;
            }

            if (sym.Equals('<'))
            {
                return true;
            }

            if (sym.Equals('"'))
            {
                return true;
            }

            if (sym.Equals('\''))
            {
                return true;
            }

            if (sym.Equals('$'))
            {
                return true;
            }

            if (sym.Equals('='))
            {
                return true;
            }

            return false;
        }

        #endregion

        #region Utility for topic/symbol parts

        /// <summary>
        /// Returns the text after the last '.', for example "ab.cd" gives "cd". The result is an
        /// empty string when there is no '.', when the '.' is the last character, or when symbol is
        /// null or empty.
        /// </summary>
        public static string GetMarketAbrvFromSymbol(string symbol)
        {
            string[] splittedAbrv = SplitTextOnLastOccurrenceOfDelimiter(symbol, '.');
            return (null == splittedAbrv) ? string.Empty : splittedAbrv[1];
        }

        /// <summary>
        /// Returns the text before the last '.', for example "a.b.c" gives "a.b", with the same
        /// empty-string cases as GetMarketAbrvFromSymbol.
        /// </summary>
        public static string TrimAbbreviation(string symbol)
        {
            string[] splittedAbrv = SplitTextOnLastOccurrenceOfDelimiter(symbol, '.');
            return (null == splittedAbrv) ? string.Empty : splittedAbrv[0];
        }

        /// <summary>
        /// Splits at the first '.' into a head and a rest, then splits the rest at its last '.'.
        /// For example, "x.y.z.w" gives "x", "y.z", "w". Returns null for null or empty input, a
        /// missing '.', an empty side of the first '.', or a rest that has no '.' followed by more
        /// text.
        /// </summary>
        public static string[] GetTopicSplittedParts(string topic)
        {
            if (!string.IsNullOrEmpty(topic))
            {
                int indexOfFirstDelimiter = topic.IndexOf('.');
                if (-1 == indexOfFirstDelimiter)
                {
                    return null;
                }

                string exchange = topic.Substring(0, indexOfFirstDelimiter);
                string symbolAbbreviation = topic.Substring(indexOfFirstDelimiter + 1);
                if (string.IsNullOrEmpty(exchange) || string.IsNullOrEmpty(symbolAbbreviation))
                {
                    return null;
                }

                string[] splittedAbrv = SplitTextOnLastOccurrenceOfDelimiter(symbolAbbreviation, '.');
                if (null == splittedAbrv)
                {
                    return null;
                }

                return new string[] { exchange, splittedAbrv[0], splittedAbrv[1] };
            }

            return null;
        }

        /// <summary>
        /// Splits at the last delimiter into the parts before and after it. Returns null when text
        /// is null or empty, lacks the delimiter, or ends with it. The part before may be empty, as
        /// ".x" gives "" and "x".
        /// </summary>
        private static string[] SplitTextOnLastOccurrenceOfDelimiter(string text, char delimiter)
        {
            if (!string.IsNullOrEmpty(text))
            {
                int indexOfLastDelimiter = text.LastIndexOf(delimiter);
                if ((-1 != indexOfLastDelimiter) && (indexOfLastDelimiter + 1) < text.Length)
                {
                    string preDelimiterText = text.Substring(0, indexOfLastDelimiter);
                    string postDelmiterText = text.Substring(indexOfLastDelimiter + 1);

                    return new string[] { preDelimiterText, postDelmiterText };
                }
            }

            return null;
        }

        #endregion

        #region Subsequence search utilities

        /// <summary>
        /// Case-insensitive test that the characters of searchFor appear in searchIn in order, not
        /// necessarily next to each other. For example, "ace" in "AbCdE" is true and "ea" is false.
        /// An empty searchFor is always true, and a searchFor longer than searchIn is false at
        /// once.
        /// </summary>
        public static bool CheckIfSubsequenceExists(string searchFor, string searchIn)
        {
            if (string.IsNullOrEmpty(searchFor))
            {
                return true;
            }

            if (searchIn.Length < searchFor.Length)
            {
                return false;
            }

            int searchForIndex = 0;
            string searchForInsensitive = searchFor.ToLower();
            string searchInInsensitive = searchIn.ToLower();
            for (int searchInIndex = 0; searchInIndex < searchInInsensitive.Length; ++searchInIndex)
            {
                // Taking the earliest match for each character never loses a subsequence that
                // exists, so one pass is enough.
                if (searchInInsensitive[searchInIndex] == searchForInsensitive[searchForIndex])
                {
                    ++searchForIndex;
                }

                if (searchForIndex == searchForInsensitive.Length)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion
    }
}
