/*
 * Holds one parsed statement as a tree node, together with its source text, its generated C# and
 * the flags the parser sets.
 */
namespace TickerChartInd.FormulaCreator
{
    public class ZenraNixEquation : CodeNode
    {
        private string _VarName;

        public string VarName
        {
            // Falls back to Name when no variable name was set, so an empty _VarName reports Name.
            get { return !string.IsNullOrEmpty(this._VarName) ? this._VarName : this.Name; }
            set { this._VarName = value; }
        }

        public string MetaCode { get; set; }

        public string CSharpCode { get; set; }

        public bool Visible { get; set; }

        public bool IsVoidFormula { get; set; }

        public bool IsPrinted { get; set; }

        public bool IsVariableDefinistion { get; set; }

        public bool HasPrevUsage { get; set; }

        public ZenraNixEquation(CodeNode parent, string code, int start, int end) : base(parent, code, start, end)
        {
            // MetaCode starts out as the statement text given to the node.
            this.MetaCode = code;
        }

        protected ZenraNixEquation() { }
    }
}
