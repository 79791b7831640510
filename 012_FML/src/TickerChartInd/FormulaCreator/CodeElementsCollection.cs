/*
 * Holds code elements, each a name with a position and length, and joins their distinct text into
 * one separated string. Equality and hashing both compare ConversionUtils.ToString of the element,
 * so two elements at different positions with the same text count as equal.
 */
using System;
using System.Collections.Generic;
using TickerChartLib;
using Common;
namespace TickerChartInd.FormulaCreator
{
    public class CodeElementsCollection : List<CodeElementInfo>
    {
        public string Join(string seperator)
        {
            // An empty collection gives an empty string, not null.
            if (Count == 0)
            {
                return String.Empty;
            }

            // Keeps first-appearance order while dropping repeats; elements whose strings are A,
            // B, A joined with "," give "A,B".
            List<String> items = new List<String>();
            for (int i = 0; i < Count; i++)
            {
                if (!items.Contains(ConversionUtils.ToString(this[i])))
                {
                    items.Add(ConversionUtils.ToString(this[i]));
                }
            }
            return String.Join(seperator, items.ToArray());
        }
    }

    public class CodeElementInfo
    {
        public Int32 Index { get; set; }
        public Int32 Length { get; set; }

        public string Name { get; set; }
        public CodeElementInfo(string name, Int32 index, Int32 length)
        {
            Name = name;
            Index = index;
            Length = length;
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            return String.Equals(ConversionUtils.ToString(this), ConversionUtils.ToString(obj));
        }
        public override int GetHashCode()
        {
            return EqualityComparer<String>.Default.GetHashCode(ConversionUtils.ToString(this));
        }
        public override String ToString()
        {
            return Name;
        }
    }
}
