using System.Collections.Generic;

namespace TickerChartInd.FormulaCreator
{
    /// <summary>
    /// A node of a parsed formula: its text (Code), the start and end offsets passed in by the
    /// parser (for a function, of its '(' and ')' within Code), its parent and its children.
    /// </summary>
    public class CodeNode
    {
        public static readonly CodeNode Empty = new CodeNode(null, string.Empty, 0, 0);

        private readonly List<CodeNode> _SubNodes = new List<CodeNode>();

        public CodeNode Parent { get; set; }
        public string Code { get; set; }
        public int StartIndex { get; set; }
        public int EndIndex { get; set; }
        public string Name { get; set; }
        public string ID { get; set; }

        /// <summary>
        /// Set by the parser when the whole formula gives a number rather than a series.
        /// </summary>
        public bool IsArithamticFormula { get; set; }

        /// <summary>
        /// False for nodes the converter builds itself; they are written out as they stand.
        /// </summary>
        public bool ValidateOnConversion { get; set; }

        /// <summary>
        /// Set when the converter has put the formula inside a loop over the bars.
        /// </summary>
        public bool WrappedWithLoop { get; set; }

        /// <summary>
        /// A function of the formula class itself, written as "this.Name(...)".
        /// </summary>
        public bool ReferenceClassMember { get; set; }

        public CodeNode(CodeNode parent, string code, int startIndex, int endIndex)
        {
            Parent = parent;
            Code = code;
            StartIndex = startIndex;
            EndIndex = endIndex;
            Name = code;
            ValidateOnConversion = true;
        }

        protected CodeNode()
            : this(null, string.Empty, 0, 0)
        {
        }

        public List<CodeNode> SubNodes
        {
            get { return _SubNodes; }
        }

        public int NodesCount
        {
            get { return _SubNodes.Count; }
        }

        public bool IsLeaf
        {
            get { return _SubNodes.Count == 0; }
        }

        public CodeNode this[int index]
        {
            get { return _SubNodes[index]; }
        }

        public override string ToString()
        {
            return Code;
        }
    }
}
