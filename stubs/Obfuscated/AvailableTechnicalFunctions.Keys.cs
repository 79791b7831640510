// Stand-in for an obfuscated part of the program that is not in the first commit: Keys.Init(), an
// integrity call that the technical functions' catalogue makes first in its constructor. It does
// nothing. It is nested in the catalogue's class, so that the name Keys means it only there.
namespace TickerChartLive.Services.TechnicalStrategy_CustomColumn
{
    public partial class AvailableTechnicalFunctions
    {
        private static class Keys
        {
            public static void Init()
            {
            }
        }
    }
}
