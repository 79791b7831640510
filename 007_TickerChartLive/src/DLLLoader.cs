using System.Runtime.CompilerServices;

namespace TickerChartLive
{
    /// <summary>
    /// Makes sure the controls library is loaded before a dialog built from its controls is
    /// created. The library builds into this assembly, so there is nothing to load from disk:
    /// running the type initializer of one of its controls is all it takes.
    /// </summary>
    public static class DLLLoader
    {
        public static void LoadFenvoVoDLL()
        {
            RuntimeHelpers.RunClassConstructor(typeof(FenvoVo.CustomControls.CustomLabel).TypeHandle);
        }
    }
}
