using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using TickerChartLib;

namespace TickerChartInd.FormulaCreator
{
    /// <summary>
    /// The names a script may use, read from the formula classes: the functions and data arrays
    /// of ZenraNixFormulaBase (with the engine's own, FormulaBase), and the formulas of FML. Names
    /// are matched without regard to case and given back as the classes write them.
    /// </summary>
    public static class PredefinedManager
    {
        private const BindingFlags PublicMembers = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;

        private static MethodInfo[] _Methods;
        private static PropertyInfo[] _Properties;

        private static IEnumerable<MethodInfo> Methods
        {
            get
            {
                if (_Methods == null)
                    _Methods = typeof(ZenraNixFormulaBase).GetMethods(PublicMembers)
                        .Where(m => !m.IsSpecialName && typeof(FormulaBase).IsAssignableFrom(m.DeclaringType) && !m.Name.StartsWith("__")).ToArray();
                return _Methods;
            }
        }

        private static IEnumerable<PropertyInfo> Properties
        {
            get
            {
                if (_Properties == null)
                    _Properties = typeof(ZenraNixFormulaBase).GetProperties(PublicMembers)
                        .Where(p => p.PropertyType == typeof(FormulaData) || p.PropertyType == typeof(double)).ToArray();
                return _Properties;
            }
        }

        private static bool IsListed(MemberInfo member)
        {
            if (member.GetCustomAttributes(typeof(IgnoreZenraNixBuilder), false).Length > 0)
                return false;
            object[] category = member.GetCustomAttributes(typeof(CategoryAttribute), false);
            return category.Length > 0 && !string.IsNullOrEmpty(((CategoryAttribute)category[0]).Category);
        }

        /// <summary>
        /// The formulas of FML (class names), which a script may use as data arrays.
        /// </summary>
        public static List<string> PreDefinedFormulas
        {
            get
            {
                return typeof(ZenraNixFormulaBase).Assembly.GetTypes()
                    .Where(t => t.Namespace == "FML" && t.IsSubclassOf(typeof(FormulaBase)) && !t.IsAbstract)
                    .Select(t => t.Name).OrderBy(n => n).ToList();
            }
        }

        public static List<string> PreDefinedStaticFunctions
        {
            get { return Methods.Where(m => m.IsStatic && IsListed(m)).Select(m => m.Name).Distinct().ToList(); }
        }

        public static List<string> PreDefinedInstanceFunctions
        {
            get { return Methods.Where(m => !m.IsStatic && IsListed(m)).Select(m => m.Name).Distinct().ToList(); }
        }

        /// <summary>
        /// The functions listed for the formula builder.
        /// </summary>
        public static string[] AllFunctions()
        {
            return Methods.Where(IsListed).Select(m => m.Name).Distinct().OrderBy(n => n).ToArray();
        }

        /// <summary>
        /// The data arrays (series such as CLOSE) listed for the formula builder.
        /// </summary>
        public static string[] CommonDataArrays()
        {
            return Properties.Where(IsListed).Select(p => p.Name).Distinct().OrderBy(n => n).ToArray();
        }

        public static MethodInfo[] FindStaticOverloads(string name)
        {
            return Methods.Where(m => m.IsStatic && string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase)).ToArray();
        }

        public static MethodInfo[] FindInstanceOverloads(string name)
        {
            return Methods.Where(m => !m.IsStatic && string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase)).ToArray();
        }

        public static string MapAsStaticFunction(string name)
        {
            MethodInfo[] found = FindStaticOverloads(name);
            return found.Length == 0 ? null : found[0].Name;
        }

        public static string MapAsInstanceFunction(string name)
        {
            MethodInfo[] found = FindInstanceOverloads(name);
            return found.Length == 0 ? null : found[0].Name;
        }

        /// <summary>
        /// A data array of the formula class (C, CLOSE, VOLUME, PREV ...), as written there.
        /// </summary>
        public static string MapAsVariable(string name)
        {
            PropertyInfo found = Properties.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
            return found == null ? null : found.Name;
        }

        /// <summary>
        /// An FML formula used by name: the code that runs it.
        /// </summary>
        public static string MapAsFormula(string name)
        {
            string found = PreDefinedFormulas.FirstOrDefault(f => string.Equals(f, name, StringComparison.OrdinalIgnoreCase));
            return found == null ? null : "FML(\"" + found + "\")";
        }

        /// <summary>
        /// Whether the name is taken by a function, a data array or a formula, so that a script
        /// may not assign it.
        /// </summary>
        public static bool IsDefinededKeyWord(string name)
        {
            return !string.IsNullOrEmpty(MapAsVariable(name)) || !string.IsNullOrEmpty(MapAsStaticFunction(name))
                || !string.IsNullOrEmpty(MapAsInstanceFunction(name)) || !string.IsNullOrEmpty(MapAsFormula(name));
        }
    }
}
