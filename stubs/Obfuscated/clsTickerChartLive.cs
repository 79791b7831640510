// Stand-in for an obfuscated part of the program that is not in the first commit:
// TickerChartLive.clsTickerChartLive.dlOEd9EEV2rub91aAMU, which hides the broker requests' keys. It
// decodes nothing: it gives back the text it was handed, as it stands.
namespace TickerChartLive
{
    public static class clsTickerChartLive
    {
        public static string dlOEd9EEV2rub91aAMU(string hidden)
        {
            return hidden;
        }
    }
}
