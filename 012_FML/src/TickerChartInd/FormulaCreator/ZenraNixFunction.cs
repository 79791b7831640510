/*
 * Describes one callable function or property of the formula language: its internal name, display
 * name, description, category, return type and parameter type names. Reflection parameter info and
 * a static flag are filled only through their setters, since no constructor takes them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace TickerChartInd.FormulaCreator
{
    public class ZenraNixFunction
    {
        public string DisplayName { get; set; }
        public string Name { get; set; }
        public string Desctiption { get; set; }
        public string Category { get; set; }
        public string ReturnType { get; set; }
        public string[] ParamsDataType { get; set; }
        public ParameterInfo[] ParamsInfo { get; set; }
        public bool IsProperty { get; set; }
        public bool IsStatic { get; set; } 
        public ZenraNixFunction()
        {
        }
        public ZenraNixFunction(string name, string desctiption, string category)
        {
            Name = name;
            Desctiption = desctiption;
            Category = category;
        }
        /// <summary>
        /// Used for full entries; isproperty defaults to false, so an entry counts as a function
        /// unless marked otherwise.
        /// </summary>
        public ZenraNixFunction(string name,string displayName,string desctiption, string category, string returnType, string[] paramsDataType, bool isproperty = false)
        {
            Name = name;
            DisplayName = displayName;
            Desctiption = desctiption;
            Category = category;
            ReturnType = returnType;
            ParamsDataType = paramsDataType;
            IsProperty = isproperty;
        }
        /// <summary>
        /// Equality uses only Name, compared ordinally ignoring case. Null or any other type gives
        /// false because the is test fails first.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is ZenraNixFunction))
                return false;
            if (obj == null) return false;
            return string.Equals((obj as ZenraNixFunction).Name, Name, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// The hash ignores case, matching Equals, so names that differ only in case
        /// hash to the same value and are treated as the same key in a dictionary or set.
        /// </summary>
        public override int GetHashCode()
        {
            return Name == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(Name);
        }
    }
}
