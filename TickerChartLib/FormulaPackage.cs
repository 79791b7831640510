using System.Collections;
using System.Collections.Generic;

namespace TickerChartLib
{
    /// <summary>
    /// The lines that one run of a formula gives, in order, found by index or by name.
    /// </summary>
    public class FormulaPackage : CollectionBase, IEnumerable<FormulaData>
    {
        public string Name = "";

        public FormulaPackage()
        {
        }

        public FormulaPackage(FormulaData[] fds)
            : this(fds, "")
        {
        }

        public FormulaPackage(FormulaData[] fds, string Name)
        {
            this.Name = Name;
            foreach (FormulaData fd in fds)
                List.Add(fd);
        }

        /// <summary>A list of series (as an area's FormulaDataArray) read as one package.</summary>
        public static implicit operator FormulaPackage(System.Collections.Generic.List<FormulaData> list)
        {
            return new FormulaPackage(list.ToArray());
        }

        /// <summary>
        /// The id of the formula that gave this package (its first line's formula), or "" when empty.
        /// </summary>
        public string FormulaPackageID
        {
            get { return Count > 0 && this[0].ParentFormula != null ? this[0].ParentFormula.UniqueID : ""; }
        }

        public void Add(FormulaData fd)
        {
            List.Add(fd);
        }

        IEnumerator<FormulaData> IEnumerable<FormulaData>.GetEnumerator()
        {
            foreach (FormulaData fd in List)
                yield return fd;
        }

        public FormulaData this[int Index]
        {
            get { return (FormulaData)List[Index]; }
            set { List[Index] = value; }
        }

        /// <summary>
        /// The line of that name (in any case), or null.
        /// </summary>
        public FormulaData this[string Name]
        {
            get
            {
                foreach (FormulaData fd in List)
                    if (string.Equals(fd.Name, Name, System.StringComparison.OrdinalIgnoreCase))
                        return fd;
                return null;
            }
        }
    }
}
