using Common;

namespace TickerChartLive.Services
{
    /// <summary>
    /// The fonts of the current theme, under the names the dialogs ask for.
    /// </summary>
    public class ThemesFontsManager
    {
        private static readonly ThemesFontsManager instance = new ThemesFontsManager();

        public static ThemesFontsManager Instance
        {
            get { return instance; }
        }

        public FontMapper NormalFont
        {
            get { return ObtaRia.Main.CurrentTheme.NormalFont; }
        }

        /// <summary>
        /// The largest bold font of the theme.
        /// </summary>
        public FontMapper SuperLargeBoldFont
        {
            get { return ObtaRia.Main.CurrentTheme.Header1BoldFont; }
        }
    }
}
