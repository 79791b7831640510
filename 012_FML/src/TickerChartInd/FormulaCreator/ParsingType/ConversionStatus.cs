/*
 * Wraps conversion results in typed holders: an empty base type and two subclasses. One subclass
 * keeps a function node, and the other keeps a parameter together with its function and index.
 * Each holder only stores the values passed to its constructor and exposes them through read-only
 * properties.
 */
using System;

namespace TickerChartInd.FormulaCreator.ParsingType
{
    public class ConversionStatus
    {
    }

    public class FunctionConversion : ConversionStatus
    {
        public Function _node;

        public Function Node { get { return this._node; } }

        public FunctionConversion(Function node)
        {
            this._node = node;
        }
    }

    public class FunctionParameterConversion : ConversionStatus
    {
        private Parameter _parameter;
        private Function _function;
        private int _index;

        public Parameter Parameter { get { return this._parameter; } }

        public Function Function { get { return this._function; } }

        public int Index { get { return this._index; } }

        public FunctionParameterConversion(Parameter parameter, Function function, int index)
        {
            this._parameter = parameter;
            this._function = function;
            this._index = index;
        }
    }
}
