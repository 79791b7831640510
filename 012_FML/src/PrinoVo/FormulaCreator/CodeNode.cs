/*
 * Six node kinds are defined here, each a subclass of CodeNode. None adds fields, properties or
 * logic of its own, so each one differs from the base and from the others only by its runtime
 * type. Code that walks a tree of nodes can therefore tell them apart with type checks.
 */
using System;

namespace TickerChartInd.FormulaCreator
{
    public class Function : CodeNode
    {
        /// <summary>
        /// Each constructor forwards the parent node, the code string and the start and end indexes
        /// to the base constructor unchanged; the other five kinds do the same.
        /// </summary>
        public Function(CodeNode parent, string code, int startIndex, int endIndex)
            : base(parent, code, startIndex, endIndex)
        {

        }
    }

    public class Predicate : CodeNode
    {
        public Predicate(CodeNode parent, string code, int startIndex, int endIndex)
            : base(parent, code, startIndex, endIndex)
        {

        }
    }


    public class Digit : CodeNode
    {
        public Digit(CodeNode parent, string code, int startIndex, int endIndex)
            : base(parent, code, startIndex, endIndex)
        {

        }
    }

    public class Operator : CodeNode
    {
        public Operator(CodeNode parent, string code, int startIndex, int endIndex)
            : base(parent, code, startIndex, endIndex)
        {

        }
    }

    public class Parameter : CodeNode
    {
        public Parameter(CodeNode parent, string code, int startIndex, int endIndex)
            : base(parent, code, startIndex, endIndex)
        {

        }
    }

    public class Quote : CodeNode
    {
        public Quote(CodeNode parent, string code, int startIndex, int endIndex)
            : base(parent, code, startIndex, endIndex)
        {

        }
    }
}
