/*
 * An unchangeable record of a family name, a base pixel size and a style. FontMapper keeps one for
 * Arabic and one for English, and builds its fonts from whichever is selected.
 */
using System.Drawing;

namespace Common
{
    /// <summary>
    /// Used to store font properties
    /// </summary>
    public class FontInfo
    {
        #region Variables Definition

        private readonly string fontFamily;
        /// <summary>
        /// This is the base size before any FontSizeType offset. FontMapper adds the offset for its
        /// main font and uses this value alone for its non-resizable font.
        /// </summary>
        private readonly int withoutResizingFontSize;
        private readonly FontStyle fontStyle;

        #endregion

        #region Constructor / Destructor

        public FontInfo(string fontFamily, int withoutResizingFontSize, FontStyle style)
        {
            n.bh.vp();

            this.fontFamily = fontFamily;
            this.withoutResizingFontSize = withoutResizingFontSize;
            fontStyle = style;
        }


        #endregion

        #region Properties
        public string FontFamily { get { return fontFamily; } }
        public int WithoutResizingFontSize { get { return withoutResizingFontSize; } }
        public FontStyle FontStyle { get { return fontStyle; } }

        #endregion
    }
}
