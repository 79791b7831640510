/*
 * Wraps a private List of ZenraNixEquation and forwards most list operations to it unchanged, so
 * indexes, searching and sorting behave as they do for List<T>. On top of that it adds
 * case-insensitive lookups by variable name, formula name and ID. It also offers a filtered view
 * of the equations marked as printed, and can turn equations into an array of their variable
 * names. The lookups scan in list order and return the first match, so when several equations
 * share a name or ID the earliest one wins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections;

namespace TickerChartInd.FormulaCreator
{
    public class ZenraNixEquationCollection
    {
        /// <summary>
        /// Backing store for every member below; insertion order is the order the name and ID
        /// lookups scan in.
        /// </summary>
        private List<ZenraNixEquation> _ZenraNixEquations = new List<ZenraNixEquation>();
        public ZenraNixEquationCollection()
        {
        }
        public void Add(ZenraNixEquation item)
        {
            _ZenraNixEquations.Add(item);
        }
        public ReadOnlyCollection<ZenraNixEquation> AsReadOnly()
        {
            return _ZenraNixEquations.AsReadOnly();
        }
        /// <summary>
        /// The BinarySearch overloads give meaningful results only when the list is already sorted
        /// by the same ordering; the overload without a comparer uses the default comparer for
        /// ZenraNixEquation.
        /// </summary>
        public int BinarySearch(int index, int count, ZenraNixEquation item, IComparer<ZenraNixEquation> comparer)
        {
            return _ZenraNixEquations.BinarySearch(index, count, item, comparer);
        }
        public int BinarySearch(ZenraNixEquation item)
        {
            return _ZenraNixEquations.BinarySearch(item);
        }
        public int BinarySearch(ZenraNixEquation item, IComparer<ZenraNixEquation> comparer)
        {
            return _ZenraNixEquations.BinarySearch(item, comparer);
        }
        public void Clear()
        {
            _ZenraNixEquations.Clear();
        }
        /// <summary>
        /// True if any equation's VarName matches with an ordinal, case-insensitive comparison, so
        /// "Rsi" and "RSI" count as the same variable; an empty collection gives false.
        /// </summary>
        public bool ContainsVar(string varname)
        {
            foreach (ZenraNixEquation equation in _ZenraNixEquations)
                if (string.Equals(equation.VarName, varname, StringComparison.OrdinalIgnoreCase))
                    return true;
            return false;
        }
        /// <summary>
        /// Matches on Name rather than VarName, ignoring case, and returns the first match or null
        /// when none matches.
        /// </summary>
        public ZenraNixEquation GetFormulaNameCaseIgnored(string formulaName)
        {
            foreach (ZenraNixEquation equation in _ZenraNixEquations)
                if (string.Equals(equation.Name, formulaName, StringComparison.OrdinalIgnoreCase))
                    return equation;
            return null;
        }
        /// <summary>
        /// Same scan as ContainsVar, but it returns the first matching equation or null, so one
        /// call both checks and fetches.
        /// </summary>
        public ZenraNixEquation GetVarCaseIgnored(string varname)
        {
            foreach (ZenraNixEquation equation in _ZenraNixEquations)
                if (string.Equals(equation.VarName, varname, StringComparison.OrdinalIgnoreCase))
                    return equation;
            return null;
        }
        /// <summary>
        /// Builds a new array on every get, holding only equations whose IsPrinted is set, in list
        /// order. For example, with A (printed), B and C (printed) it returns [A, C]. Changing that
        /// array leaves the collection untouched.
        /// </summary>
        public ZenraNixEquation[] PrintedEquations
        {
            get 
            {
                List<ZenraNixEquation> printedEquations = new List<ZenraNixEquation>();
                foreach (ZenraNixEquation equation in _ZenraNixEquations)
                    if (equation.IsPrinted)
                        printedEquations.Add( equation);
                return printedEquations.ToArray();
            }
        }
        public List<TOutput> ConvertAll<TOutput>(Converter<ZenraNixEquation, TOutput> converter)
        {
            return _ZenraNixEquations.ConvertAll<TOutput>(converter);
        }
        public void CopyTo(ZenraNixEquation[] array)
        {
            _ZenraNixEquations.CopyTo(array);
        }
        public void CopyTo(int index, ZenraNixEquation[] array, int arrayIndex, int count)
        {
            _ZenraNixEquations.CopyTo(index, array, arrayIndex, count);
        }
        public void CopyTo(ZenraNixEquation[] array, int arrayIndex)
        {
            _ZenraNixEquations.CopyTo(array,arrayIndex);
        }
        public bool Exists(Predicate<ZenraNixEquation> match)
        {
            return _ZenraNixEquations.Exists(match);
        }
        public ZenraNixEquation Find(Predicate<ZenraNixEquation> match)
        {
            return _ZenraNixEquations.Find(match);
        }
        public List<ZenraNixEquation> FindAll(Predicate<ZenraNixEquation> match)
        {
            return _ZenraNixEquations.FindAll(match);
        }
        public int FindIndex(Predicate<ZenraNixEquation> match)
        {
            return _ZenraNixEquations.FindIndex(match);
        }
        public int FindIndex(int startIndex, Predicate<ZenraNixEquation> match)
        {
            return _ZenraNixEquations.FindIndex(startIndex,match);
        }
        public int FindIndex(int startIndex, int count, Predicate<ZenraNixEquation> match)
        {
            return _ZenraNixEquations.FindIndex(startIndex, count, match);
        }
        public ZenraNixEquation FindLast(Predicate<ZenraNixEquation> match)
        {
            return _ZenraNixEquations.FindLast(match);
        }
        public int FindLastIndex(Predicate<ZenraNixEquation> match)
        {
            return _ZenraNixEquations.FindLastIndex(match);
        }
        public int FindLastIndex(int startIndex, Predicate<ZenraNixEquation> match)
        {
            return _ZenraNixEquations.FindLastIndex(startIndex,match);
        }
        public int FindLastIndex(int startIndex, int count, Predicate<ZenraNixEquation> match)
        {
            return _ZenraNixEquations.FindLastIndex(startIndex, count, match);
        }
        public void ForEach(Action<ZenraNixEquation> action)
        {
            _ZenraNixEquations.ForEach(action);
        }
        public List<ZenraNixEquation> GetRange(int index, int count)
        {
            return _ZenraNixEquations.GetRange(index, count);
        }
        public int IndexOf(ZenraNixEquation item)
        {
            return _ZenraNixEquations.IndexOf(item);
        }
        public int IndexOf(ZenraNixEquation item, int index)
        {
            return _ZenraNixEquations.IndexOf(item,index);
        }
        public int IndexOf(ZenraNixEquation item, int index, int count)
        {
            return _ZenraNixEquations.IndexOf(item, index, count);
        }
        public void Insert(int index, ZenraNixEquation item)
        {
            _ZenraNixEquations.Insert(index,item);
        }
        public void InsertRange(int index, IEnumerable<ZenraNixEquation> collection)
        {
            _ZenraNixEquations.InsertRange(index, collection);
        }
        public int LastIndexOf(ZenraNixEquation item)
        {
            return _ZenraNixEquations.LastIndexOf(item);
        }
        public int LastIndexOf(ZenraNixEquation item, int index)
        {
            return _ZenraNixEquations.LastIndexOf(item, index);
        }
        public int LastIndexOf(ZenraNixEquation item, int index, int count)
        {
            return _ZenraNixEquations.LastIndexOf(item, index, count);
        }
        public bool Remove(ZenraNixEquation item)
        {
            return _ZenraNixEquations.Remove(item);
        }
        public int RemoveAll(Predicate<ZenraNixEquation> match)
        {
            return _ZenraNixEquations.RemoveAll(match);
        }
        public void RemoveAt(int index)
        {
            _ZenraNixEquations.RemoveAt(index);
        }
        public void RemoveRange(int index, int count)
        {
            _ZenraNixEquations.RemoveRange(index, count);
        }
        public void Reverse()
        {
            _ZenraNixEquations.Reverse();
        }
        public void Reverse(int index, int count)
        {
            _ZenraNixEquations.Reverse(index, count);
        }
        public void Sort()
        {
            _ZenraNixEquations.Sort();
        }
        public void Sort(IComparer<ZenraNixEquation> comparer)
        {
            _ZenraNixEquations.Sort(comparer);
        }
        public void Sort(int index, int count, IComparer<ZenraNixEquation> comparer)
        {
            _ZenraNixEquations.Sort(index, count, comparer);
        }
        public void Sort(Comparison<ZenraNixEquation> comparison)
        {
            _ZenraNixEquations.Sort(comparison);
        }
        public ZenraNixEquation[] ToArray()
        {
            return _ZenraNixEquations.ToArray();
        }
        /// <summary>
        /// Returns each equation's VarName in list order; an empty collection gives an empty array.
        /// </summary>
        public string[] ToStringArray()
        {
            string[] varNames = new string[_ZenraNixEquations.Count];
            for (int i = 0; i < varNames.Length; i++)
                varNames[i] = _ZenraNixEquations[i].VarName;
            return varNames;
        }
        /// <summary>
        /// Does not read the collection at all: it maps the given array to its VarNames, so source
        /// must not be null or contain null entries.
        /// </summary>
        public string[] ToStringArray(ZenraNixEquation[] source)
        {
            string[] varNames = new string[source.Length];
            for (int i = 0; i < varNames.Length; i++)
                varNames[i] = source[i].VarName;
            return varNames;
        }
        public void TrimExcess()
        {
            _ZenraNixEquations.TrimExcess();
        }
        public bool TrueForAll(Predicate<ZenraNixEquation> match)
        {
            return _ZenraNixEquations.TrueForAll(match);
        }
        /// <summary>
        /// Passes through to the list's Capacity; setting it below Count throws
        /// ArgumentOutOfRangeException, as List&lt;T&gt; does.
        /// </summary>
        public int Capacity
        {
            set { _ZenraNixEquations.Capacity = value; }
            get { return _ZenraNixEquations.Capacity; }
        }
        public int Count
        {
            get { return _ZenraNixEquations.Count; }
        }
        /// <summary>
        /// Reads or replaces by position; an out-of-range index throws as it does for
        /// List&lt;T&gt;.
        /// </summary>
        public ZenraNixEquation this[int index]
        {
            set { _ZenraNixEquations[index]= value; }
            get { return _ZenraNixEquations[index]; }
        }
        /// <summary>
        /// Compares IDs with invariant-culture, case-insensitive matching, unlike the ordinal
        /// comparisons used for names, and returns the first match or null.
        /// </summary>
        private ZenraNixEquation GetFormulaByID(string formulaID)
        {
            foreach (ZenraNixEquation equation in _ZenraNixEquations) 
                if (string.Equals(equation.ID, formulaID, StringComparison.InvariantCultureIgnoreCase))
                    return equation;
            return null;
        }

        /// <summary>
        /// Gets the equation with the given unique id
        /// </summary>
        /// <param name="equationID">Id of formula</param>
        /// <returns></returns>
        public ZenraNixEquation this[string equationID]
        {
            // An unknown ID yields null rather than throwing, so callers must check the result.
            get { return GetFormulaByID(equationID); }
        }
        /// <summary>
        /// Hands out the list's own enumerator, so adding or removing equations during a foreach
        /// over this collection throws InvalidOperationException.
        /// </summary>
        public IEnumerator<ZenraNixEquation> GetEnumerator()
        {
            return _ZenraNixEquations.GetEnumerator();
        }
    }
}
