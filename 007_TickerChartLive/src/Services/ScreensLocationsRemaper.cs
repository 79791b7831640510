using System.Collections.Generic;
using TickerChartLive.Services.Screens;

namespace TickerChartLive.Services
{
    /// <summary>
    /// Gives the caption a screen is opened under (as in the menu item that opens it), by the
    /// screen's key; an unknown key is given back as it stands.
    /// </summary>
    public class ScreensLocationsRemaper
    {
        private static readonly ScreensLocationsRemaper instance = new ScreensLocationsRemaper();

        private readonly Dictionary<string, string> locations = new Dictionary<string, string>
        {
            { ScreensController.ColumnsPropertiesScreenLocationXml, "Edit Columns" }
        };

        public static ScreensLocationsRemaper Instance
        {
            get { return instance; }
        }

        public string GetLocation(string screenKey)
        {
            string location;
            return locations.TryGetValue(screenKey, out location) ? location : screenKey;
        }
    }
}
