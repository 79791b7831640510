// Part of the small replacement for the outside TA-Lib code (see Core.cs): the series names under
// which a bar data provider is read, as ReplayBarsInitialData reads them through TA_Lib_Core.
namespace TA_Lib_Core
{
    public static class VariableNames_C
    {
        public const string Open = "Open";
        public const string High = "High";
        public const string Low = "Low";
        public const string Close = "Close";
        public const string Volume = "Volume";
    }
}
