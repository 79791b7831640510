namespace ObtaRia
{
    /// <summary>
    /// The theme that the program paints with. SetTheme switches it; every themed control reads
    /// its colours, fonts and images from CurrentTheme when it paints or applies its theme.
    /// </summary>
    public static class Main
    {
        private static cls_Theme darkTheme;
        private static cls_Theme lightTheme;
        private static cls_Theme lightBlueTheme;
        private static cls_Theme currentTheme;
        private static ApplicationTheme currentThemeName;

        /// <summary>
        /// The short name of the interface language ("ar" or "en"), as the community portal's
        /// links carry it.
        /// </summary>
        public static string CurrentLanguageShortName
        {
            get { return Common.GlobalFlags.IsArabic ? "ar" : "en"; }
        }

        /// <summary>
        /// The dark theme, made once on first use.
        /// </summary>
        public static cls_Theme DarkTheme
        {
            get
            {
                if (darkTheme == null)
                {
                    darkTheme = new cls_Theme_Dark();
                }
                return darkTheme;
            }
        }

        /// <summary>
        /// The light theme, made once on first use.
        /// </summary>
        public static cls_Theme LightTheme
        {
            get
            {
                if (lightTheme == null)
                {
                    lightTheme = new cls_Theme_Light();
                }
                return lightTheme;
            }
        }

        /// <summary>
        /// The light-blue variant of the light theme, made once on first use.
        /// </summary>
        public static cls_Theme LightBlueTheme
        {
            get
            {
                if (lightBlueTheme == null)
                {
                    lightBlueTheme = new ChartApp.Themes.CustomLightTheme();
                }
                return lightBlueTheme;
            }
        }

        /// <summary>
        /// The theme set by the last SetTheme; null until the first.
        /// </summary>
        public static cls_Theme CurrentTheme
        {
            get { return currentTheme; }
        }

        public static ApplicationTheme CurrentThemeName
        {
            get { return currentThemeName; }
        }

        /// <summary>
        /// Sets the current theme where none is set yet, for a dialog built before the main window.
        /// </summary>
        public static void EnsureThemesSet()
        {
            if (currentTheme == null)
            {
                SetTheme(currentThemeName);
            }
        }

        /// <summary>
        /// Makes the given theme the current one. The white theme has no theme class of its own
        /// and paints with the light theme.
        /// </summary>
        public static void SetTheme(ApplicationTheme theme)
        {
            switch (theme)
            {
                case ApplicationTheme.DarkTheme:
                    currentTheme = DarkTheme;
                    break;
                case ApplicationTheme.LightBlueTheme:
                    currentTheme = LightBlueTheme;
                    break;
                default:
                    currentTheme = LightTheme;
                    break;
            }
            currentThemeName = theme;
        }
    }
}
