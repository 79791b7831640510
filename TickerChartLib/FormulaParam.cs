using System.Collections;

namespace TickerChartLib
{
    /// <summary>
    /// One parameter of a formula: its name, default, range, and the value it has now (as text).
    /// </summary>
    public class FormulaParam
    {
        public string Name;
        public string DefaultValue;
        public string MinValue;
        public string MaxValue;
        public string Description;
        public FormulaParamType ParamType;
        public string Value;

        public FormulaParam(string Name, string DefaultValue, string MinValue, string MaxValue, FormulaParamType ParamType)
            : this(Name, DefaultValue, MinValue, MaxValue, "", ParamType)
        {
        }

        public FormulaParam(string Name, string DefaultValue, string MinValue, string MaxValue, string Description, FormulaParamType ParamType)
        {
            this.Name = Name;
            this.DefaultValue = DefaultValue;
            this.MinValue = MinValue;
            this.MaxValue = MaxValue;
            this.Description = Description;
            this.ParamType = ParamType;
            this.Value = DefaultValue;
        }

        public bool IsNumeric
        {
            get
            {
                switch (ParamType)
                {
                    case FormulaParamType.Double:
                    case FormulaParamType.Numeric:
                    case FormulaParamType.ShortText:
                    case FormulaParamType.LONGTIME:
                        return true;
                    default:
                        return false;
                }
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class ParamCollection : CollectionBase
    {
        public void Add(FormulaParam fp)
        {
            List.Add(fp);
        }

        public FormulaParam this[int Index]
        {
            get { return (FormulaParam)List[Index]; }
        }

        public FormulaParam this[string Name]
        {
            get
            {
                foreach (FormulaParam fp in List)
                    if (fp.Name == Name)
                        return fp;
                return null;
            }
        }
    }
}
