/*
 * Lists the installed font families and finds which of four basic styles a given family can draw,
 * checking each style with FontFamily.IsStyleAvailable.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;

namespace Common
{
    public static class FontUtils
    {
        /// <summary>
        /// The output keeps this order, with each available style given once: regular, bold,
        /// italic, bold italic.
        /// </summary>
        private static readonly FontStyle[] Styles = { FontStyle.Regular, FontStyle.Bold, FontStyle.Italic, FontStyle.Bold | FontStyle.Italic };

        public static FontFamily[] GetAllInstalledFonts()
        {
            using (InstalledFontCollection installedFonts = new InstalledFontCollection())
            {
                return installedFonts.Families;
            }
        }

        /// <summary>
        /// The styles, of regular, bold, italic and bold italic, that the family can draw.
        /// </summary>
        public static FontStyle[] GetAllSupportedStyles(FontFamily fontFamily)
        {
            List<FontStyle> supportedStyles = new List<FontStyle>();
            foreach (FontStyle style in Styles)
            {
                if (fontFamily.IsStyleAvailable(style))
                {
                    supportedStyles.Add(style);
                }
            }
            return supportedStyles.ToArray();
        }
    }
}
