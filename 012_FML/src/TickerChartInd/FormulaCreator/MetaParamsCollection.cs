/*
 * Parameter collection that adds name lookups that ignore case, plus a snapshot of the parameter
 * names in collection order.
 */
using System;
using TickerChartLib;

namespace TickerChartInd.FormulaCreator
{
    public class MetaParamsCollection : ParamCollection
    {
        /// <summary>
        /// The parameters' names, in order.
        /// </summary>
        public string[] GetParamList()
        {
            string[] names = new string[Count];
            for (int i = 0; i < names.Length; i++)
                names[i] = this[i].Name;
            return names;
        }

        /// <summary>
        /// Compares with OrdinalIgnoreCase, so "Period" finds a parameter named "PERIOD"; a null
        /// argument matches only a parameter whose name is null.
        /// </summary>
        public bool Contains(string param)
        {
            foreach (FormulaParam formulaParam in this)
            {
                if(String.Equals(param, formulaParam.Name, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Hides the base indexer; it returns the first parameter whose name matches ignoring case,
        /// or null when none does, rather than throwing.
        /// </summary>
        public new FormulaParam this[string name]
        {
            get
            {
                foreach (FormulaParam formulaParam in this)
                {
                    if (String.Equals(name, formulaParam.Name, StringComparison.OrdinalIgnoreCase))
                    {
                        return formulaParam;
                    }
                }
                return null;
            }
        }
    }
}
