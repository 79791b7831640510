/*
 * Lists static and instance function names, and returns the ZenraNix functions found for a name.
 */
using TickerChartInd.FormulaCreator;

namespace ChartControl4.FormulaBuilder
{
    public interface CodeElementsProvider
    {
        ZenraNixFunction[] GetFunction(string name);
        string[] GetStaticFunctions();
        string[] GetInstanceFunctions();
    }
}
