/*
 * Registers every type in the executing assembly whose namespace is exactly "FML" by passing it to
 * FormulaBase.RegType.
 */
using System;
using TickerChartLib;

namespace TickerChartInd
{
    public static class Main
    {
        public static void LoadFormulas()
        {

            var types = System.Reflection.Assembly.GetExecutingAssembly().GetTypes();
            foreach (var type in types)
            {
                // Types in the global namespace have a null Namespace, and the exact match skips
                // sub-namespaces such as FML.Extra.
                if (type.Namespace != null && type.Namespace.Equals("FML"))
                {
                    FormulaBase.RegType(type);
                }
            }

        }

    }

}
