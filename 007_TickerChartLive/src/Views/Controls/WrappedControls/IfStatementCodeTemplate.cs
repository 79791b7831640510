/*
 * Holds an 'if X then Y else Z' formula template whose three slots are StatementParam objects,
 * each with a code and a translated hint. Code fills the slots by text replacement. BuildHints
 * finds the three parts again in formatted text and stores their positions and lengths in those
 * same objects.
 */
using System.Text.RegularExpressions;

using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services;

namespace TickerChartLive.Views.Controls.WrappedControls
{
    public class IfStatementCodeTemplate
    {
        string strIfStatementTemplate;

        public StatementParam CondStatement;
        public StatementParam TrueStatement;
        public StatementParam FalseStatement;

        public IfStatementCodeTemplate()
        {
            strIfStatementTemplate = "if X then Y else Z";
            // X, Y and Z serve both as the template placeholders and as each slot's initial code,
            // so Code first returns the bare template.
            CondStatement = new StatementParam("X", TcTextTranslation.ArabizingFormText("condition", 19));
            TrueStatement = new StatementParam("Y", TcTextTranslation.ArabizingFormText("trueStatement", 20));
            FalseStatement = new StatementParam("Z", TcTextTranslation.ArabizingFormText("falseStatement", 21));
        }

        string ExtractCode()
        {
            return strIfStatementTemplate
                             .Replace("X", CondStatement.Code)
                             .Replace("Y", TrueStatement.Code)
                             .Replace("Z", FalseStatement.Code);
        }

        public string Code
        {
            get
            {
                return ExtractCode();
            }
        }

        public StatementParam[] BuildHints(string formattedCode, int startLocation)
        {

            // Greedy groups with Singleline let each part span lines and push the boundaries to
            // the last matching 'then' and 'else'. E.g. 'if a > 1 then b else c' with
            // startLocation 10 gives the condition at 13 with length 5, the true part at 24 and
            // the false part at 31, each of length 1.
            var match = Regex.Match(formattedCode, @"if\s+(.*)\s+then\s+(.*)\s+else\s+(.*)", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            // When nothing matches, the slots keep their earlier positions.
            if (!match.Success) return null;

            CondStatement.Location = match.Groups[1].Index + startLocation;
            CondStatement.Length = match.Groups[1].Value.Length;

            TrueStatement.Location = match.Groups[2].Index + startLocation;
            TrueStatement.Length = match.Groups[2].Value.Length;

            FalseStatement.Location = match.Groups[3].Index + startLocation;
            FalseStatement.Length = match.Groups[3].Value.Length;

            return new StatementParam[] { CondStatement, TrueStatement, FalseStatement };
        }
    }

    public class StatementParam
    {
        string strCode;
        public string Code
        {
            get { return strCode; }
            set { strCode = value; }
        }
        string strHint;
        public string Hint
        {
            get { return strHint; }
            set { strHint = value; }
        }
        int iLocation;
        public int Location
        {
            get { return iLocation; }
            set { iLocation = value; }
        }
        int iLength;
        public int Length
        {
            get { return iLength; }
            set { iLength = value; }
        }

        public StatementParam(string code, string hint = "")
        {
            Code = code;
            Hint = hint;
        }
    }
}
