/*
 * Static helpers for drawing, measuring, trimming and checking text with GDI+ and WinForms. Each
 * DrawString overload that takes a StringFormat first switches it to national digit substitution
 * for one shared static Egyptian Arabic culture, then draws. TextFormatFlagsToStringFormat turns
 * TextFormatFlags into a StringFormat, which the colour-and-rectangle DrawString and the
 * flags-based MeasureString both use. The trimming methods measure text repeatedly, either
 * binary-searching a cut length or dropping whole words from the end. The regex and character
 * checks treat the range U+0600 to U+06FF as the Arabic letters.
 */
#region Imports

using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Linq;

#endregion

namespace Common
{
    public class TextUtils
    {
        /// <summary>
        /// Two members are aliases: EnsureCompanyNameNotBeTrancated has the value of ThreeDots and
        /// Right has the value of End. In this class only ThreeDots changes behaviour, by adding
        /// the ellipsis string while trimming.
        /// </summary>
        public enum ElipsisType { None, ThreeDots, End, ElipsisInMiddle, EnsureCompanyNameNotBeTrancated = ThreeDots, Right = End };

        public const string EMPTY_TEXT = "";
        /// <summary>
        /// A .NET numeric format with group separators and no decimals, so 1234567 formats as
        /// "1,234,567" under the invariant culture.
        /// </summary>
        public const string COMMAS_FILTER_FORMAT = "#,##0";

        /// <summary>
        /// Stand-in for a hidden text looked up by its number (the text is not in the first
        /// commit): it decodes nothing and gives back the number as text, like StringTable.Get.
        /// </summary>
        public static string Translate(int textId)
        {
            // The invariant culture keeps the output the same under any thread culture, so -5
            // always gives "-5".
            return textId.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A dialog's text with its number, as ArabicSupport gives it.
        /// </summary>
        public static string ArabizingFormText(string englishText, int textID)
        {
            return ArabicSupport.ArabizingFormText(englishText, textID);
        }

        /// <summary>
        /// Built once and shared by every DrawString overload that takes a StringFormat; only its
        /// LCID is read.
        /// </summary>
        static System.Globalization.CultureInfo arabicCulture =
            new System.Globalization.CultureInfo("ar-EG");

        public static void DrawString(
            Graphics g, string s, Font font, Brush brush, RectangleF layoutRectangle, StringFormat format, bool boldNumbers = false)
        {
            // This changes the caller's StringFormat object itself, so the national-digit setting
            // stays on it after the call.
            format.SetDigitSubstitution(arabicCulture.LCID, StringDigitSubstitute.National);
            g.DrawString(s, font, brush, layoutRectangle, format);
        }
        public static void DrawString(
            Graphics g, string s, Font font, Brush brush, RectangleF layoutRectangle, bool boldNumbers = false)
        {
            // No StringFormat is involved here, so no digit substitution is applied and digits
            // draw as the font renders them.
            g.DrawString(s, font, brush, layoutRectangle);
        }

        public static void DrawString(
            Graphics g, string s, Font font, Brush brush, PointF point, bool boldNumbers = false)
        {
            g.DrawString(s, font, brush, point);
        }

        public static void DrawString(
            Graphics g, string s, Font font, Brush brush, PointF point, StringFormat format, bool boldNumbers = false)
        {
            // Same in-place digit substitution as the rectangle overload, applied before drawing
            // at a point.
            format.SetDigitSubstitution(arabicCulture.LCID, StringDigitSubstitute.National);
            g.DrawString(s, font, brush, point, format);
        }

        public static void DrawString(
            Graphics g, string s, Font font, Brush brush, float x, float y, bool boldNumbers = false)
        {
            // Like the other overloads without a format, this draws digits without substitution.
            g.DrawString(s, font, brush, x, y);
        }

        public static void DrawString(
            Graphics g, string s, Font font, Brush brush, float x, float y, StringFormat format, bool boldNumbers = false)
        {
            format.SetDigitSubstitution(arabicCulture.LCID, StringDigitSubstitute.National);
            g.DrawString(s, font, brush, x, y, format);
        }

        public static void DrawString(Graphics g, string text, Font font, Rectangle rect, Color color, TextFormatFlags format)
        {
            // The brush lives only for this call. The Rectangle converts implicitly to RectangleF,
            // so this goes through the StringFormat overload and gets national digit substitution.
            using (SolidBrush brush = new SolidBrush(color))
                DrawString(g, text, font, brush, rect, TextFormatFlagsToStringFormat(format));
        }

        static bool StringFormatHasFlag(TextFormatFlags source, TextFormatFlags flag)
        {

            // A flag whose value is zero always passes this test, because any value masked with
            // zero equals zero.
            return (source & flag) == flag;
        }
        /// <summary>
        /// Given TextFormatFlags convert them to StringFormatFlags
        /// </summary>
        /// <param name="source">TextFormatFlags object to be converted</param>
        /// <returns>A StringFormat object with the flags set</returns>
        public static StringFormat TextFormatFlagsToStringFormat(TextFormatFlags source)
        {
            // Starts with no flags set; the steps below add to it.
            StringFormatFlags landscapeFlags = new StringFormatFlags();

            // Set StringAlignment.Center as defaults
            StringAlignment verticalAlignment = StringAlignment.Center;
            // TextFormatFlags.Default is zero, so the Default check further down always passes and
            // this Center value is always replaced.
            StringAlignment horizontalAlignment = StringAlignment.Center;

            bool rightToLeft = false;

            if (StringFormatHasFlag(source, TextFormatFlags.RightToLeft))
            {
                rightToLeft = true;
                // Plain assignment is enough here because this is the first flag set on the empty
                // value.
                landscapeFlags = StringFormatFlags.DirectionRightToLeft;
            }
            if (StringFormatHasFlag(source, TextFormatFlags.NoClipping))
            {
                landscapeFlags |= StringFormatFlags.NoClip;
            }
            if (StringFormatHasFlag(source, TextFormatFlags.SingleLine))
            {
                landscapeFlags |= StringFormatFlags.NoWrap;
            }
            if (StringFormatHasFlag(source, TextFormatFlags.Bottom))
            {
                verticalAlignment = StringAlignment.Far;
            }
            // Vertical alignment becomes Near unless Bottom is set, and VerticalCenter then
            // overrides it.
            if (!StringFormatHasFlag(source, TextFormatFlags.Bottom))
            {
                verticalAlignment = StringAlignment.Near;
            }
            if (StringFormatHasFlag(source, TextFormatFlags.VerticalCenter))
            {
                verticalAlignment = StringAlignment.Center;
            }
            // Always true because Default is zero, so horizontal alignment starts from the reading
            // start: Near for left-to-right text and Far for right-to-left text.
            if (StringFormatHasFlag(source, TextFormatFlags.Default))
            {
                horizontalAlignment = (rightToLeft ? StringAlignment.Far : StringAlignment.Near);
            }
            // Under DirectionRightToLeft, Near is the right edge. For Right | VerticalCenter
            // without RightToLeft, the result is Alignment Far and LineAlignment Center.
            if (StringFormatHasFlag(source, TextFormatFlags.Right))
            {
                horizontalAlignment = (rightToLeft ? StringAlignment.Near : StringAlignment.Far);
            }
            // Checked last, so HorizontalCenter wins over Right when both are set.
            if (StringFormatHasFlag(source, TextFormatFlags.HorizontalCenter))
            {
                horizontalAlignment = StringAlignment.Center;
            }
            return new StringFormat(landscapeFlags)
            {
                LineAlignment = verticalAlignment,
                Alignment = horizontalAlignment
            };
        }
        /// <summary>
        /// Replace various Complicated characters the arabic string with others that are supported by the current language
        /// </summary>
        /// <param name="rightToLeft">controls whether or not the string will be replaced</param>
        /// <param name="cellText">the text that will be converted if it contains Arabic characters that are not supported.</param>
        /// <returns></returns>
        public static string InforceRightToLeftDirectionForArarbicString(bool rightToLeft, string cellText)
        {
            // Null or empty text, and any text when rightToLeft is false, is returned unchanged.
            if (!rightToLeft || string.IsNullOrEmpty(cellText))
                return cellText;

            // The single-letter swaps below run only inside this branch, so text without either
            // sequence keeps those letters.
            if (cellText.Contains("إأ") || cellText.Contains("(آ"))
            {
                //strip unsupported characters 
                cellText = cellText.Replace("إأ", "18ا").Replace("آ(", ")آ");

                //replace these two letters with another supported ones, as they are rendered with a line in the middle.
                cellText = cellText.Replace("ه", "ح").Replace("ة", ")");
            }

            return cellText;
        }
        #region measuring

        public static SizeF MeasureString(Graphics g, string txt, Font fnt)
        {
            return g.MeasureString(txt, fnt);
        }
        public static SizeF MeasureString(Graphics g, string txt, Font fnt, int width)
        {
            return g.MeasureString(txt, fnt, width);
        }
        public static SizeF MeasureString(Graphics g, string txt, Font fnt, int width, StringFormat stringFormat)
        {
            return g.MeasureString(txt, fnt, width, stringFormat);
        }
        public static SizeF MeasureString(Graphics g, string txt, Font fnt, SizeF size)
        {
            return g.MeasureString(txt, fnt, size);
        }
        public static SizeF MeasureString(Graphics g, string txt, Font fnt, SizeF size, StringFormat stringFormat)
        {
            return g.MeasureString(txt, fnt, size, stringFormat);
        }
        public static SizeF MeasureString(Graphics g, string txt, Font fnt, SizeF size, TextFormatFlags textFormatFlags)
        {
            // The box is rounded to whole pixels before measuring, so a size of 100.6 by 20.4 is
            // measured as 101 by 20.
            return g.MeasureString(txt, fnt, Size.Round(size), TextFormatFlagsToStringFormat(textFormatFlags));
        }
        #endregion
        public static string StripHtmlTags(string input)
        {
            // Removes everything from each "<" up to the next ">". A "<" with no closing ">" stays
            // in place, so "a<b>c</b>" gives "ac". Regex.Replace throws on null input.
            return System.Text.RegularExpressions.Regex.Replace(input, "<[^>]*>", string.Empty);
        }

        /// <summary>
        /// The text cut, with the ellipsis, to what fits in the given box.
        /// </summary>
        public static string TrimTextToASpecificSize(Graphics g, string text, Font font, Size size)
        {
            return TrimTextToASpecificSize(g, text, font, size, 1, ElipsisType.ThreeDots);
        }

        public static string TrimTextToASpecificSize(Graphics g, string text, Font font, Size rowSize, int maximunNumberOfRows, ElipsisType elipsisType)
        {
            // The text is measured wrapped to the row width, so its height divided by the row
            // height gives the number of rows it fills.
            SizeF size = MeasureString(g, text, font, rowSize.Width);

            //if current number of rows is within limits then return the orignal text
            if (size.Height / rowSize.Height <= maximunNumberOfRows)
                return text;

            // Only ThreeDots adds an ellipsis string; every other type cuts with nothing appended.
            string elipsisString = (elipsisType == ElipsisType.ThreeDots ? "ضقض" : string.Empty);

            // The search is over the count of leading characters kept, and the upper bound leaves
            // room for the ellipsis. For 10 characters and a 3-character ellipsis, aa starts at 0
            // and bb at 6.
            int aa = 0, bb = text.Length - elipsisString.Length - 1, cc;

            //so do a binary search
            while (aa < bb)
            {
                int mid = (aa + bb) / 2;
                string midText = text.Substring(0, mid) + elipsisString;

                size = MeasureString(g, midText, font, rowSize.Width);

                // A prefix that wraps onto too many rows lowers the upper bound; a prefix that
                // fits raises the lower bound past mid.
                if (size.Height / rowSize.Height > maximunNumberOfRows)
                    bb = mid - 1;
                else
                    aa = mid + 1;
            }
            // The loop ends with aa equal to bb or one past it, so the smaller value is taken as
            // the cut length. It is clamped at zero because bb can start negative when the text is
            // shorter than the ellipsis.
            cc = Math.Min(bb, aa);
            cc = Math.Max(0, cc);
            return text.Substring(0, cc) + elipsisString;
        }

        public static string TrimTextToASpecificSizeWithoutCutTheWord(Control cnt, string text, Font font, int maxWidth, out SizeF size)
        {
            string result = text;

            using (Graphics g = cnt.CreateGraphics())
            {
                // Measured without wrapping, so only the width on a single line is compared. The
                // out size holds the last measurement taken.
                size = g.MeasureString(result, font);
                int width = (int)Math.Ceiling(size.Width);
                string[] parts = text.Split(' ');
                if (width <= maxWidth)
                    return result;

                // Words are dropped from the end one at a time. Text with no space skips the loop
                // and is returned whole even when it is too wide.
                for (int i = parts.Length - 1; i > 0; --i)
                {

                    // The cut lands at this word's own position, found from the lengths of the
                    // words before it and the single spaces between them.
                    int index = string.Join(" ", parts, 0, i).Length + 1;
                    // The kept text ends with a space: for "one two three" with i = 2, the index
                    // is 8 and the result is "one two ". If nothing fits, the loop stops at i = 1
                    // and returns the first word and a space, which may still exceed maxWidth.
                    result = text.Substring(0, index);
                    size = g.MeasureString(result, font);
                    width = (int)Math.Ceiling(size.Width);
                    if (width <= maxWidth)
                        break;
                }
                return result;
            }
        }

        public static string ReplaceNonWordCharsWithUnderScore(string input)
        {
            // Every character outside ASCII letters, digits and the U+0600 to U+06FF block becomes
            // "_", so "a b-c" gives "a_b_c".
            return Regex.Replace(input, "[^A-Za-z0-9؀-ۿ]", "_");
        }

        public static bool CheckIfStringContainsArabicAndEnglishLettersNumbersDashesAndUnderscoresOnly(string tag)
        {
            // The pattern is anchored and needs at least one character, so an empty tag fails. The
            // dash at the end of the class matches a literal "-".
            return Regex.IsMatch(tag, "^[A-Za-z0-9؀-ۿ_-]+$");
        }

        /// <summary>
        /// True when at least one character lies in U+0600 to U+06FF; an empty string gives false.
        /// </summary>
        public static bool CheckIfStringContainsRTLCharacters(string text) { return text.Any(c => (c >= 0x0600 && c <= 0x06FF)); }
    }
}
