/*
 * An unchangeable set of a font family, a style and a whole-number size adjustment. When
 * FontMapper holds one, it uses this family and style instead of its selected FontInfo, and adds
 * the adjustment to every pixel size it builds.
 */
using System.Drawing;

namespace Common
{
    /// <summary>
    /// Used to store additional user settings
    /// </summary>
    public class CustomFontInfo
    {
        public string FontFamily { get { return fontFamily; } }
        public FontStyle FontStyle { get { return fontStyle; } }
        public int FontAdjustment { get { return fontAdjustment; } }

        private readonly string fontFamily;
        private readonly FontStyle fontStyle;
        private readonly int fontAdjustment;

        /// <summary>
        /// With no arguments the family is empty, the style is regular and the adjustment is zero.
        /// </summary>
        public CustomFontInfo()
        {
            n.bh.vp();

            fontFamily = string.Empty;
            fontStyle = FontStyle.Regular;
            fontAdjustment = 0;
        }

        public CustomFontInfo(string fontFamily, FontStyle fontStyle, int fontAdjustment)
        {
            n.bh.vp();

            /// Save the arguments
            this.fontFamily = fontFamily;
            this.fontStyle = fontStyle;
            this.fontAdjustment = fontAdjustment;
        }
    }
}
