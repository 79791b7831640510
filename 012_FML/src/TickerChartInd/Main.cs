/*
 * Registers with FormulaBase every type in the executing assembly whose namespace is exactly FML.
 */
using System;
using TickerChartLib;

namespace TickerChartInd
{
    public static class Main
    {
        public static void LoadFormulas()
        {

            var objs = System.Reflection.Assembly.GetExecutingAssembly().GetTypes();
            foreach (var obj in objs)
            {
                // The comparison is ordinal and exact, so nested namespaces such as "FML.X" are
                // skipped.
                if (obj.Namespace != null && obj.Namespace.Equals("FML"))
                {
                    FormulaBase.RegType(obj);
                }
            }

        }

    }

}
