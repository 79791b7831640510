/*
 * Holds an Arabic and an English FontInfo and builds two pixel-unit GDI+ fonts from whichever is
 * selected: one grown by the FontSizeType offset and one at the base size. Setting Arabic or
 * calling SetFontSettings rebuilds both fonts at once, so Font and NonResizableFont reflect the
 * latest settings. A CustomFontInfo, when present, replaces the selected family and style, and its
 * adjustment is added on top.
 */
using System.Drawing;

namespace Common
{
    /// <summary>
    /// Store two font types, Arabic and English
    /// </summary>
    public class FontMapper
    {
        #region Variables Definition

        private FontInfo arabicFontInfo;
        private FontInfo englishFontInfo;
        private FontInfo selectedFontInfo; // Selected font info
        private CustomFontInfo customFontInfo;
        private Font font;
        private Font nonResizableFont;

        /// <summary>
        /// The integer value of this enum member is added straight to the base size. For example,
        /// LARGE adds 2 and SMALL takes away 2.
        /// </summary>
        private clsFontController.FontSizeType fontSize;

        #endregion

        #region Constructor / Destructor

        public FontMapper(FontInfo arabicFont, FontInfo englishFont)
        {
            n.bh.vp();

            /// Save references
            arabicFontInfo = arabicFont;
            englishFontInfo = englishFont;
            /// Use arabic by default
            selectedFontInfo = arabicFontInfo;
            // NORMAL is 0, so the first fonts are built at exactly the base sizes.
            fontSize = clsFontController.FontSizeType.NORMAL;
            /// Create new font systems
            CreateFonts();
        }

        #endregion

        #region Private Methods

        private void CreateFonts()
        {
            /// Create new fonts
            font = CreateFont(selectedFontInfo.WithoutResizingFontSize + (int)fontSize);
            nonResizableFont = CreateFont(selectedFontInfo.WithoutResizingFontSize);
        }

        private Font CreateFont(int newFontSize)
        {
            // Custom info takes precedence over both languages. With a base of 13, LARGE and an
            // adjustment of 2, font is 17 pixels and nonResizableFont is 15.
            if (customFontInfo != null)
            {
                return new Font(
                            customFontInfo.FontFamily,
                            newFontSize + customFontInfo.FontAdjustment,
                            customFontInfo.FontStyle,
                            GraphicsUnit.Pixel
                            );
            }
            else
            {
                //Change for droid
                if (selectedFontInfo.FontFamily == "Droid Sans Bold")
                {
                    // This family, and the one tested just below, come from loader classes instead
                    // of the Font constructor, and the selected FontStyle is not passed to them.
                    return DroidSansFontLoader.GetInstance(newFontSize, GraphicsUnit.Pixel);
                }
                else if (selectedFontInfo.FontFamily == l.ap.tE1kD1vbB(-1522168350 ^ -1522168652))
                {
                    return KofiBoldFontLoader.GetInstance(newFontSize, GraphicsUnit.Pixel);
                }
                else
                {
                    return new Font(
                    selectedFontInfo.FontFamily,
                    newFontSize,
                    selectedFontInfo.FontStyle,
                    GraphicsUnit.Pixel
                    );
                }
            }
        }

        #endregion

        #region Properties

        public Font Font
        {
            get { return font; }
        }

        public Font NonResizableFont
        {
            get { return nonResizableFont; }
        }

        public void SetFontSettings(clsFontController.FontSizeType fontSize, CustomFontInfo customFontInfo)
        {
            this.fontSize = fontSize;
            this.customFontInfo = customFontInfo;
            CreateFonts();
        }

        public clsFontController.FontSizeType SelectedFontSize
        {
            get { return fontSize; }
        }

        public bool Arabic
        {
            set
            {
                // There is only a setter. Every assignment rebuilds both fonts, even when the
                // language does not change.
                selectedFontInfo = value ? arabicFontInfo : englishFontInfo;
                CreateFonts();
            }
        }

        #endregion
    }
}
