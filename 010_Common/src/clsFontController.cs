/*
 * A process-wide font registry. A lazily created singleton builds four FontMapper sets (general,
 * number, bold and always-English), each with one mapper per FontType, and hands them out through
 * the named accessor methods. FontSize, DefaultSettings, BoldSettings and CustomSettings only
 * stage settings. The mappers see those settings only when ApplyFontSettings runs, whereas setting
 * Arabic changes the general set at once. NumberFont keeps its own cache of bold fonts keyed by
 * whole-number size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Common
{
    public class clsFontController
    {
        #region Enumeration

        /// <summary>
        /// This is the private key of the size tables and mapper sets. Loops take its members from
        /// Enum.GetValues, so each loop below visits all eight members.
        /// </summary>
        private enum FontType
        {
            XXSMALL,
            XSMALL,
            SMALL,
            NORMAL,
            LARGE,
            XLARGE,
            HEADER2,
            HEADER1
        }

        /// <summary>
        /// FontMapper adds each member's integer value to a base size. SMALL through XXLARGE are
        /// offsets from -2 to 6. Members from Small = 7 onward are added the same way, so Font_18
        /// adds 28 pixels.
        /// </summary>
        public enum FontSizeType
        {
            SMALL = -2,
            NORMAL = 0,
            LARGE = 2,
            XLARGE = 4,
            XXLARGE = 6,
            Small = 7,
            Normal = 8,
            Large = 9,
            XLarge = 10,
            VerySmall = 11,
            Medium = 12,
            VeryLarge = 13,
            ExtremelyLarge = 14,
            Tiny = 15,
            Medium2 = 16,
            Large2 = 17,
            Jumbo = 18,
            Jumbo2 = 19,
            Font_10 = 20,
            Font_11 = 21,
            Font_12 = 22,
            Font_13 = 23,
            Font_14 = 24,
            Font_15 = 25,
            Font_16 = 26,
            Font_17 = 27,
            Font_18 = 28
        }

        #endregion

        #region Variables Definition

        // Font sizes without resizing
        private static Dictionary<FontType, int> fontSizes = new Dictionary<FontType, int>()
                                        {
                                            { FontType.HEADER1, 28 },
                                            { FontType.HEADER2, 18 },
                                            { FontType.XLARGE, 16 },
                                            { FontType.LARGE, 14 },
                                            { FontType.NORMAL, 13 },
                                            { FontType.SMALL, 12 },
                                            { FontType.XSMALL, 11 },
                                            { FontType.XXSMALL, 10 },
                                        };

        // Secondary font sizes without resizing
        private static Dictionary<FontType, int> secondaryFontSizes = new Dictionary<FontType, int>()
                                        {
                                            { FontType.HEADER1, 25 },
                                            { FontType.HEADER2, 17 },
                                            { FontType.XLARGE, 15 },
                                            { FontType.LARGE, 14 },
                                            { FontType.NORMAL, 13 },
                                            { FontType.SMALL, 12 },
                                            { FontType.XSMALL, 11 },
                                            { FontType.XXSMALL, 10 },
                                        };

        // Bold font sizes without resizing
        private static Dictionary<FontType, int> boldFontSizes = new Dictionary<FontType, int>()
                                        {
                                            { FontType.HEADER1, 28 },
                                            { FontType.HEADER2, 18 },
                                            { FontType.XLARGE, 16 },
                                            { FontType.LARGE, 14 },
                                            { FontType.NORMAL, 13 },
                                            { FontType.SMALL, 12 },
                                            { FontType.XSMALL, 11 },
                                            { FontType.XXSMALL, 10 },
                                        };

        // Main objects
        private static clsFontController instance;

        // Font sets dictionaries
        private Dictionary<FontType, FontMapper> fontMappers;
        /// <summary>
        /// The number set uses bold Poppins-Bold at the secondary sizes for both languages.
        /// </summary>
        private Dictionary<FontType, FontMapper> numberFontMappers;
        private Dictionary<FontType, FontMapper> boldFontMappers;
        /// <summary>
        /// Both sides of the always-English set use Poppins-Bold at the secondary sizes, so the
        /// Arabic flag has no effect on family or size.
        /// </summary>
        private Dictionary<FontType, FontMapper> alwaysEnglishFontMappers;

        // Number font container
        private Dictionary<int, Font> numberFonts;

        // Arabic selection indicator
        private bool arabic = true;

        // Custom settings indicator
        private bool customSettings;
        // Customized font info
        private CustomFontInfo customFontInfo;
        /// <summary>
        /// This is the staged size offset. It starts at NORMAL, because that member is 0, the enum
        /// default, and it reaches the mappers only through ApplyFontSettings.
        /// </summary>
        private FontSizeType fontSize;

        #endregion

        #region Constructor / Destructor

        /// <summary>
        /// Created on the first call. Its constructor builds every mapper, and so every font, in
        /// one go.
        /// </summary>
        public static clsFontController Instance()
        {
            if (instance == null)
            {
                instance = new clsFontController();
            }
            return instance;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        private clsFontController()
        {
            // Load fonts
            n.bh.vp();

            // These dictionaries must exist before InitFontMappers adds to them.
            fontMappers = new Dictionary<FontType, FontMapper>();
            numberFontMappers = new Dictionary<FontType, FontMapper>();
            boldFontMappers = new Dictionary<FontType, FontMapper>();
            alwaysEnglishFontMappers = new Dictionary<FontType, FontMapper>();
            numberFonts = new Dictionary<int, Font>();

            /// Add fonts
            InitFontMappers();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Adds one mapper per FontType to each of the four sets. In the general set, the Arabic
        /// side takes its size from fontSizes and the English side from secondaryFontSizes, so
        /// HEADER1 is 28 in Arabic and 25 in English. The bold set's Arabic side uses
        /// boldFontSizes, whose values match fontSizes. Dictionary.Add throws on a duplicate key,
        /// so running this a second time on the same dictionaries would throw.
        /// </summary>
        private void InitFontMappers()
        {
            /// Create all fonts
            foreach (FontType fontType in Enum.GetValues(typeof(FontType)))
            {
                // Secondary set
                fontMappers.Add(fontType, new FontMapper(
                    new FontInfo(@"Droid Sans Bold", fontSizes[fontType], FontStyle.Regular),
                    new FontInfo(@"Poppins-Bold", secondaryFontSizes[fontType], FontStyle.Regular)));

                // Numbers
                numberFontMappers.Add(fontType, new FontMapper(
                    new FontInfo(@"Poppins-Bold", secondaryFontSizes[fontType], FontStyle.Bold),
                    new FontInfo(@"Poppins-Bold", secondaryFontSizes[fontType], FontStyle.Bold)));

                // Bold
                boldFontMappers.Add(fontType, new FontMapper(
                    new FontInfo(l.ap.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 24428564), boldFontSizes[fontType], FontStyle.Regular),
                    new FontInfo(@"Poppins-Bold", secondaryFontSizes[fontType], FontStyle.Regular)));

                // Always English
                alwaysEnglishFontMappers.Add(fontType, new FontMapper(
                   new FontInfo(@"Poppins-Bold", secondaryFontSizes[fontType], FontStyle.Regular),
                   new FontInfo(@"Poppins-Bold", secondaryFontSizes[fontType], FontStyle.Regular)));
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns a bold Poppins-Bold font sized to match a text font. It removes the current
        /// custom adjustment, truncates the size to an int to form the cache key, and creates at
        /// most one font per key. For example, a 17-pixel text font with adjustment 2 maps to 15. A
        /// 15.5 font is stored under key 15 but built at 15.5, and any later 15.x request reuses it
        /// with the unit of the first request.
        /// </summary>
        public Font NumberFont(Font textFont)
        {
            // With no custom info the adjustment is 0, so the text size passes through unchanged.
            int fontAdjustment = customFontInfo == null ? 0 : customFontInfo.FontAdjustment;
            float newFontSize = textFont.Size - fontAdjustment;
            if (!numberFonts.ContainsKey((int)newFontSize))
            {
                numberFonts.Add((int)newFontSize, new Font(
                    @"Poppins-Bold",
                    newFontSize,
                    FontStyle.Bold,
                    textFont.Unit));
            }

            return numberFonts[(int)newFontSize];
        }

        #endregion

        #region Properties

        /// <summary>
        /// Only the general set is switched, and each of its mappers rebuilds right away. The
        /// number, bold and always-English mappers keep the Arabic side that FontMapper selects by
        /// default.
        /// </summary>
        public bool Arabic
        {
            get { return arabic; }
            set
            {
                arabic = value;
                foreach (FontType fontType in Enum.GetValues(typeof(FontType)))
                {
                    fontMappers[fontType].Arabic = arabic;
                }
            }
        }

        /// <summary>
        /// Clears the custom info. The mappers keep their current fonts until ApplyFontSettings
        /// runs.
        /// </summary>
        public void DefaultSettings()
        {
            customFontInfo = null;
            customSettings = false;
        }

        /// <summary>
        /// The adjustment is 2 in Arabic and 0 in English, read at the moment of the call.
        /// customSettings stays false, so IsCustomSettings does not report these settings. After
        /// ApplyFontSettings, a NORMAL Arabic font at LARGE becomes 13 + 2 + 2 = 17 pixels.
        /// </summary>
        public void BoldSettings()
        {
            customFontInfo = new CustomFontInfo
                  (
                  @"Poppins-Bold",
                  FontStyle.Bold,
                  Arabic ? 2 : 0
                  );
            customSettings = false;
        }

        /// <summary>
        /// This is the only place that sets customSettings to true.
        /// </summary>
        public void CustomSettings(string fontFamily, FontStyle fontStyle, int fontAdjustment)
        {
            /// Create a new customized font info
            customFontInfo = new CustomFontInfo(fontFamily, fontStyle, fontAdjustment);
            customSettings = true;
        }

        public bool IsCustomSettings()
        {
            return customSettings;
        }

        /// <summary>
        /// Sends fontSize and customFontInfo to the general and bold sets. The number and
        /// always-English sets are given fixed Poppins-Bold info with zero adjustment, so user
        /// custom fonts never reach them.
        /// </summary>
        public void ApplyFontSettings()
        {
            foreach (FontType fontType in Enum.GetValues(typeof(FontType)))
            {
                fontMappers[fontType].SetFontSettings(fontSize, customFontInfo);
                numberFontMappers[fontType].SetFontSettings(fontSize, new CustomFontInfo(@"Poppins-Bold", FontStyle.Bold, 0));
                boldFontMappers[fontType].SetFontSettings(fontSize, customFontInfo);
                alwaysEnglishFontMappers[fontType].SetFontSettings(fontSize, new CustomFontInfo(@"Poppins-Bold", FontStyle.Regular, 0));
            }
        }

        public FontSizeType FontSize
        {
            get { return fontSize; }
            // Setting this alone changes no font; ApplyFontSettings has to run afterwards.
            set { fontSize = value; }
        }

        /// <summary>
        /// A static method that is separate from the singleton. It builds a new NORMAL-type mapper
        /// with Arabic selected and no custom info, so LARGE gives 13 + 2 = 15 pixels.
        /// </summary>
        public static FontMapper SampleFontMapper(FontSizeType selectedFontSizeType)
        {
            FontMapper sampleFontMapper =
                new FontMapper(
                    new FontInfo(@"Droid Sans Bold", fontSizes[FontType.NORMAL], FontStyle.Regular),
                    new FontInfo(@"Poppins-Bold", secondaryFontSizes[FontType.NORMAL], FontStyle.Regular)
                );
            sampleFontMapper.SetFontSettings(selectedFontSizeType, null);

            return sampleFontMapper;
        }

        /// <summary>
        /// These accessors return shared mapper instances, so a change made through one, such as
        /// setting its Arabic flag, is seen by every caller.
        /// </summary>
        public FontMapper XXSmall()
        {
            return fontMappers[FontType.XXSMALL];
        }
        public FontMapper XSmall()
        {
            return fontMappers[FontType.XSMALL];
        }
        public FontMapper Small()
        {
            return fontMappers[FontType.SMALL];
        }
        public FontMapper Normal()
        {
            return fontMappers[FontType.NORMAL];
        }
        public FontMapper Large()
        {
            return fontMappers[FontType.LARGE];
        }
        public FontMapper XLarge()
        {
            return fontMappers[FontType.XLARGE];
        }
        public FontMapper Header1()
        {
            return fontMappers[FontType.HEADER1];
        }
        public FontMapper Header2()
        {
            return fontMappers[FontType.HEADER2];
        }
        /// <summary>
        /// Number accessors return mappers whose two languages are identical, so switching language
        /// does not change their fonts.
        /// </summary>
        public FontMapper XXSmallNumber()
        {
            return numberFontMappers[FontType.XXSMALL];
        }
        public FontMapper XSmallNumber()
        {
            return numberFontMappers[FontType.XSMALL];
        }
        public FontMapper SmallNumber()
        {
            return numberFontMappers[FontType.SMALL];
        }
        public FontMapper NormalNumber()
        {
            return numberFontMappers[FontType.NORMAL];
        }
        public FontMapper LargeNumber()
        {
            return numberFontMappers[FontType.LARGE];
        }
        public FontMapper XLargeNumber()
        {
            return numberFontMappers[FontType.XLARGE];
        }
        public FontMapper Header1Number()
        {
            return numberFontMappers[FontType.HEADER1];
        }
        public FontMapper Header2Number()
        {
            return numberFontMappers[FontType.HEADER2];
        }
        /// <summary>
        /// The Arabic side of the bold mappers uses a family from l.ap.tE1kD1vbB, with sizes from
        /// boldFontSizes.
        /// </summary>
        public FontMapper XXSmallBold()
        {
            return boldFontMappers[FontType.XXSMALL];
        }
        public FontMapper XSmallBold()
        {
            return boldFontMappers[FontType.XSMALL];
        }
        public FontMapper SmallBold()
        {
            return boldFontMappers[FontType.SMALL];
        }
        public FontMapper NormalBold()
        {
            return boldFontMappers[FontType.NORMAL];
        }
        public FontMapper LargeBold()
        {
            return boldFontMappers[FontType.LARGE];
        }
        public FontMapper XLargeBold()
        {
            return boldFontMappers[FontType.XLARGE];
        }
        public FontMapper Header1Bold()
        {
            return boldFontMappers[FontType.HEADER1];
        }
        public FontMapper Header2Bold()
        {
            return boldFontMappers[FontType.HEADER2];
        }
        /// <summary>
        /// Always-English accessors are never touched by the Arabic setter, so they keep
        /// Poppins-Bold at the secondary sizes.
        /// </summary>
        public FontMapper XXSmallAlwaysEnglish()
        {
            return alwaysEnglishFontMappers[FontType.XXSMALL];
        }
        public FontMapper XSmallAlwaysEnglish()
        {
            return alwaysEnglishFontMappers[FontType.XSMALL];
        }
        public FontMapper SmallAlwaysEnglish()
        {
            return alwaysEnglishFontMappers[FontType.SMALL];
        }
        public FontMapper NormalAlwaysEnglish()
        {
            return alwaysEnglishFontMappers[FontType.NORMAL];
        }
        public FontMapper LargeAlwaysEnglish()
        {
            return alwaysEnglishFontMappers[FontType.LARGE];
        }
        public FontMapper XLargeAlwaysEnglish()
        {
            return alwaysEnglishFontMappers[FontType.XLARGE];
        }
        public FontMapper Header1AlwaysEnglish()
        {
            return alwaysEnglishFontMappers[FontType.HEADER1];
        }
        public FontMapper Header2AlwaysEnglish()
        {
            return alwaysEnglishFontMappers[FontType.HEADER2];
        }

        #endregion
    }
}
