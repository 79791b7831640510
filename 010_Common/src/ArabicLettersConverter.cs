/*
 * Lowercases text and replaces hamza-bearing waw and alef forms with the plain letters; null or
 * empty input returns unchanged.
 */
using System;

namespace Common
{
    public class ArabicLettersConverter
    {        
        public static string FixArabicLetters(string arabicText)
        {
            if (string.IsNullOrEmpty(arabicText)) return arabicText;

            return arabicText.ToLower().Replace("ؤ", "و").
                                        Replace("إ", "ا").
                                        Replace("أ", "ا");
        }
    }
}
