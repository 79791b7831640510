/*
 * Converts between text and numbers, dates, booleans, bytes, Base64, hex, images and enums, as
 * static helpers and extension methods. Most number and date conversions pass
 * CultureUtils.AppInvariantCulture as the format provider, but ToString(object), TryParseBoolean,
 * ToByte(int), ToByte(string, int) and the Base64 helpers pass none. Images become bytes through a
 * MemoryStream, and BitmapToString and StringToBitmap add a lowercase hex step by way of
 * BytesToHex and HexToBytes, so each undoes the other. IsNumeric passes through
 * VisualBasicIsNumeric and IsOldNumericTypeCode, and the enum helpers map members to and from
 * their EnumMemberAttribute values.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using System.IO;

namespace Common
{
    public static class ConversionUtils
    {
        // ## formatting normally
        public const string FORMAT_INTEGER = "##,###,###,###,###,###,##0"; // zero sign to make sure to have values like 0 show up
        /// <summary>
        /// The trailing "0" before the point forces one integer digit, and each "#" after it is an
        /// optional decimal, so 1.5 gives "1.5" and 2 gives "2", while FORMAT_DOUBLE_2_B pads 1.5
        /// to "1.50".
        /// </summary>
        public const string FORMAT_DOUBLE_2_A = "##,###,###,###,###,###,##0.##"; // zero sign to make sure to have values like 0 show up        
        public const string FORMAT_DOUBLE_2_B = "##,###,###,###,###,###,##0.00";
        /// <summary>
        /// Two fixed decimals and one optional: 1.5 gives "1.50" and 1.2345 rounds to "1.235".
        /// </summary>
        public const string FORMAT_DOUBLE_3_A = "##,###,###,###,###,###,##0.00#";
        public const string FORMAT_DOUBLE_3_B = "##,###,###,###,###,###,##0.000";
        public const string FORMAT_DOUBLE_3_C = "##,###,###,###,###,###,##0.###"; // just to make sure we don't actually make round up adjustments we're not suppossed to do, so we force maximum precision
        public const string FORMAT_DOUBLE_4 = "##,###,###,###,###,###,##0.0000";
        /// <summary>
        /// Two fixed decimals and up to three more, so 1.5 gives "1.50" and 1.23456 gives
        /// "1.23456".
        /// </summary>
        public const string FORMAT_DOUBLE_5 = "##,###,###,###,###,###,##0.00###";

        /// <summary>
        /// ToShortDateString and ToLongDateString write with DEFAULT_DATE_FORMAT and
        /// DEFAULT_DATETIME_FORMAT, so a change here changes their output.
        /// </summary>
        public const string DEFAULT_DATE_FORMAT = "yyyy-MM-dd";
        public const string DEFAULT_TIME_FORMAT = "HH:mm:ss";
        public const string AdvConvertDateFormat = "yyyy-MM-dd HH:mm:ss"; // date and time of the chart state published to the community
        /// <summary>
        /// Holds the same pattern as AdvConvertDateFormat, a 24-hour clock with seconds.
        /// </summary>
        public const string DEFAULT_DATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss";
        /// <summary>
        /// A date with its month named short, and the time to the minute: "05 Jan 2026 14:30".
        /// </summary>
        public const string LongMediumDateWithMinuteFormat = "dd MMM yyyy HH:mm";


        #region ToString

        public static string ToString(int value) {
            return Convert.ToString(value, CultureUtils.AppInvariantCulture);
        }

        public static string ToString(int value, string format) {
            return value.ToString(format, CultureUtils.AppInvariantCulture);
        }

        public static string ToString(double value) {
            return Convert.ToString(value, CultureUtils.AppInvariantCulture);
        }

        /// <summary>
        /// The grouping a number is written with: ThousandOnly groups the thousands and shows no
        /// decimals.
        /// </summary>
        public enum SeparatorType {
            ThousandOnly
        }

        /// <summary>
        /// Writes the value with the fixed pattern "#,##0", rounded to a whole number, so 1234.56
        /// becomes "1,235" where the culture groups with commas.
        /// </summary>
        public static string ToString(double value, SeparatorType separatorType) {
            return value.ToString("#,##0", CultureUtils.AppInvariantCulture);
        }

        public static string ToString(double value, string format) {
            return value.ToString(format, CultureUtils.AppInvariantCulture);
        }

        public static string ToString(long value) {
            return Convert.ToString(value, CultureUtils.AppInvariantCulture);
        }

        public static string ToString(long value, string format) {
            return value.ToString(format, CultureUtils.AppInvariantCulture);
        }

        public static string ToString(decimal value) {
            return Convert.ToString(value, CultureUtils.AppInvariantCulture);
        }

        public static string ToString(DateTime dateTime) {
            // With no format string the culture's general date and time pattern applies, which
            // differs from DEFAULT_DATETIME_FORMAT unless the culture happens to match it.
            return dateTime.ToString(CultureUtils.AppInvariantCulture);
        }

        public static string ToString(DateTime dateTime, string format) {
            return dateTime.ToString(format, CultureUtils.AppInvariantCulture);
        }

        public static string ToString(char value) {
            return Convert.ToString(value, CultureUtils.AppInvariantCulture);
        }

        public static string ToString(bool value) {
            return Convert.ToString(value, CultureUtils.AppInvariantCulture);
        }

        public static string ToString(byte value, string format) {
            return value.ToString(format, CultureUtils.AppInvariantCulture);
        }
        #endregion


        #region Parse date

        public static DateTime ParseDateTime(string s) {
            return DateTime.Parse(s, CultureUtils.AppInvariantCulture);
        }

        /// <summary>
        /// Null or empty input returns an empty string instead of throwing; any other text is
        /// parsed with ParseDateTime, so unparseable text throws a FormatException, and is then
        /// rewritten in the given format.
        /// </summary>
        public static string ParseDateTime(string s, string format) {
            if (string.IsNullOrEmpty(s)) {
                return "";
            }

            return ToString(ParseDateTime(s), format);
        }

        /// <summary>
        /// Reads the double as an OLE Automation date, whole days counted from a fixed base with
        /// the fraction as the time of day, and throws ArgumentException when it falls outside the
        /// range DateTime.FromOADate accepts.
        /// </summary>
        public static DateTime ParseOADate(this double d) {
            return DateTime.FromOADate(d);
        }

        public static bool TryParseDateTime(string s, out DateTime result) {
            return DateTime.TryParse(s, CultureUtils.AppInvariantCulture, DateTimeStyles.None, out result);
        }

        public static DateTime ParseExactToDateTime(string s, string format) {
            return DateTime.ParseExact(s, format, CultureUtils.AppInvariantCulture, DateTimeStyles.None);
        }

        public static DateTime ParseToDateTime(string s) {
            return DateTime.Parse(s, CultureUtils.AppInvariantCulture, DateTimeStyles.None);
        }

        public static bool TryParseExactDateTime(string s, string format, out DateTime result) {
            return DateTime.TryParseExact(s, format, CultureUtils.AppInvariantCulture, DateTimeStyles.None, out result);
        }

        #endregion

        #region Parse Double
        public static bool TryParseDouble(string value, out double result) {
            // NumberStyles.Any lets through spaces, a sign, parentheses, thousands separators, a
            // decimal point, an exponent and a currency symbol, so "(1,234.5)" reads as -1234.5
            // where the culture uses comma groups and a dot.
            return double.TryParse(value, System.Globalization.NumberStyles.Any, CultureUtils.AppInvariantCulture, out result);
        }
        #endregion

        #region Parse Int

        public static int ToInt(this string value) {
            // NumberStyles.Any also lets "1,000" through as 1000 where commas group, so grouped
            // text from the FORMAT_INTEGER pattern parses back.
            return int.Parse(value, System.Globalization.NumberStyles.Any, CultureUtils.AppInvariantCulture);
        }

        public static int ToInt(bool value) {
            return value ? 1 : 0;
        }

        #endregion

        #region Parse float

        public static float ToFloat(string value) {
            return float.Parse(value, System.Globalization.NumberStyles.Any, CultureUtils.AppInvariantCulture);
        }
        #endregion

        #region Parse double

        public static double ToDouble(this string value) {
            return double.Parse(value, System.Globalization.NumberStyles.Any, CultureUtils.AppInvariantCulture);
        }

        public static double ToDouble(object value) {
            return Convert.ToDouble(value, CultureUtils.AppInvariantCulture);
        }

        /// <summary>
        /// Returns 0 for text that fails TryParseDouble and for text that parses to NaN or an
        /// infinity, so callers always get a finite number and never an exception.
        /// </summary>
        public static double ToDouble_WithHandlingSpecificValues(this string value) {
            double result;

            if (TryParseDouble(value, out result)) {
                if (double.IsNaN(result) || double.IsInfinity(result) || double.IsNaN(result)) {
                    return 0;
                }
                else {
                    return result;
                }
            }
            else {
                return 0;
            }
        }


        // N/A, -N/A-, 20,070 M, 21,714 M, 671.937, 657.294
        public static bool IsValueSpecialSymbol(this string value) {
            // Null, empty, "0", "n/a", "-n/a-" and "&nbsp;" must match exactly and
            // case-sensitively, "FRX" matches in any case, and "saudi" matches anywhere in the
            // text in any case.
            if (string.IsNullOrEmpty(value) || value == "0" || value == "n/a" || value == "-n/a-" || value == "&nbsp;" || value.Equals("FRX", StringComparison.OrdinalIgnoreCase) || value.IndexOf("saudi", StringComparison.OrdinalIgnoreCase) != -1) {
                return true;
            }
            return false;
        }
        #endregion

        #region Parse long
        public static long ToLong(string value) {
            return long.Parse(value, System.Globalization.NumberStyles.Any, CultureUtils.AppInvariantCulture);
        }
        #endregion

        #region Parse decimal

        public static decimal ToDecimal(this string value) {
            return decimal.Parse(value, System.Globalization.NumberStyles.Any, CultureUtils.AppInvariantCulture);
        }

        #endregion

        #region Parse UInt

        public static uint ToUInt(string value) {
            return uint.Parse(value, System.Globalization.NumberStyles.Any, CultureUtils.AppInvariantCulture);
        }

        #endregion

        #region Parse bool

        public static bool ToBoolean(this string value) {
            // Convert.ToBoolean accepts "True" or "False" in any case and returns false for a null
            // string, but throws FormatException for other text such as "1" or "yes".
            return Convert.ToBoolean(value, CultureUtils.AppInvariantCulture);
        }

        public static bool TryParseBoolean(string value, out bool result) {
            return bool.TryParse(value, out result);
        }


        #endregion


        #region Parse Byte

        public static byte ToByte(int value) {
            // Throws OverflowException for values below 0 or above 255.
            return Convert.ToByte(value);
        }

        public static byte ToByte(string value) {
            return Convert.ToByte(value, CultureUtils.AppInvariantCulture);
        }

        public static byte ToByte(string value, int fromBase) {
            // fromBase must be 2, 8, 10 or 16; for example ToByte("ff", 16) gives 255.
            return Convert.ToByte(value, fromBase);
        }

        public static byte[] ToByteArray(Image img) {
            // ImageConverter writes the image in its own raw format, which can differ from the
            // explicit encoders used by BitmapToBytes.
            ImageConverter converter = new ImageConverter();
            return ((byte[])converter.ConvertTo(img, typeof(byte[])));
        }

        public static string ToBase64String(byte[] value) {
            return Convert.ToBase64String(value);
        }

        public static byte[] ToByteArrayFromBase64String(string value) {
            return Convert.FromBase64String(value);
        }
        public static byte[] ToByteArrayFromBase64CharArray(char[] toCharArray, int i, int length)
        {
            return Convert.FromBase64CharArray(toCharArray, i, length);
        }

        #endregion

        #region Short|Long Date/Time String

        public static string ToShortDateString(DateTime dateTime) {
            return dateTime.ToString(DEFAULT_DATE_FORMAT, CultureUtils.AppInvariantCulture);
        }

        public static string ToLongDateString(DateTime dateTime) {
            return dateTime.ToString(DEFAULT_DATETIME_FORMAT, CultureUtils.AppInvariantCulture);
        }

        #endregion

        public static string ToString(object value)
        {
            // Unlike the other ToString overloads this passes no provider, so the current culture
            // formats the value, and a null object gives an empty string.
            return Convert.ToString(value);
        }

        #region ConvertFroamtor

        public static byte[] BitmapToBytes(Bitmap map,int quality=-1,string mimeType= "image/jpeg")
        {
            MemoryStream ms = new MemoryStream();

            // Any quality outside 1 to 100, including the default -1, becomes 100; so 0 and 150
            // both turn into 100 while 75 stays 75.
            if (quality <= 0 || quality > 100)
                quality = 100;

            System.Drawing.Imaging.EncoderParameter qualityParam =
                        new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);

            // GetEncoderInfo compares the mime type by exact, case-sensitive string equality, so
            // "image/jpeg" matches but "IMAGE/JPEG" does not.
            System.Drawing.Imaging.ImageCodecInfo imageCodec = GetEncoderInfo(mimeType);

            System.Drawing.Imaging.EncoderParameters encoderParams = new System.Drawing.Imaging.EncoderParameters(1);
            encoderParams.Param[0] = qualityParam;

            // Save to memory using the codec of the given mime type
            map.Save(ms, imageCodec, encoderParams);

            // read to end
            ms.Flush();
            // ToArray copies the whole written content regardless of the stream position, so no
            // rewind is needed before it.
            byte[] bmpBytes = ms.ToArray();
            ms.Close();

            return bmpBytes;
        }

        /// <summary>
        /// Scans the installed GDI+ encoders in order and returns the first whose MimeType equals
        /// the argument, or null when none does.
        /// </summary>
        private static System.Drawing.Imaging.ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            // Get image codecs for all image formats
            System.Drawing.Imaging.ImageCodecInfo[] codecs = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();

            // Find the correct image codec
            for (int i = 0; i < codecs.Length; i++)
                if (codecs[i].MimeType == mimeType)
                    return codecs[i];
            return null;
        }

        /// <summary>
        /// Goes through the ImageFormat overload, so the JPEG is written with the encoder's default
        /// quality rather than the quality parameter of the other overload.
        /// </summary>
        public static byte[] JpegToBytes(Bitmap map)
        {
            // Save to memory using the Jpeg format
            return BitmapToBytes(map, ImageFormat.Jpeg);
        }
       
        public static byte[] BitmapToBytes(Bitmap map, ImageFormat ft)
        {
            // Initialize the stream
            MemoryStream ms = new MemoryStream();
            // Save to memory using the given format
            map.Save(ms, ft);
            // read to end
            ms.Flush();
            byte[] bmpBytes = ms.ToArray();
            ms.Close();

            return bmpBytes;
        }
        public static Bitmap ByteToBitmap(byte[] bt)        {
            MemoryStream ms = new MemoryStream(bt);
            Bitmap map;
            // GDI+ needs the source stream to stay open for the life of an image loaded from it,
            // so the pixels are copied into a new Bitmap before the image is disposed and the
            // stream closed; the returned Bitmap therefore doesn't depend on ms.
            using (Image img = Image.FromStream(ms))
                map = new Bitmap(img);
            ms.Close();
            return map;
        }

        public static string BitmapToString(Bitmap map, ImageFormat ft)
        {
            // Initialize the stream
            MemoryStream ms = new MemoryStream();
            // Save to memory using the given format
            map.Save(ms, ft);
            // read to end
            ms.Flush();
            byte[] bmpBytes = ms.ToArray();
            ms.Close();

            // Each byte becomes two lowercase hex digits, so the string is twice the encoded
            // length and StringToBitmap turns it back.
            return BytesToHex(bmpBytes);
        }

        public static Bitmap StringToBitmap(string str)
        {
            MemoryStream ms = new MemoryStream();
            byte[] bytes = HexToBytes(str);
            ms.Write(bytes, 0, bytes.Length);
            ms.Flush();
            // Writing leaves the position at the end, so it must go back to 0 or Image.FromStream
            // would start reading after the data.
            ms.Position = 0;

            Bitmap map;
            using (Image img = Image.FromStream(ms))
                map = new Bitmap(img);

            ms.Close();

            return map;
        }

        public static string BytesToHex(byte[] ba)
        {
            // Capacity is two characters per byte, the exact final length; for example bytes 0x0A
            // and 0xFF give "0aff".
            StringBuilder hex = new StringBuilder(ba.Length * 2);

            foreach (byte bh in ba)
            {
                hex.AppendFormat("{0:x2}", bh);
            }

            return hex.ToString();
        }

        /// <summary>
        /// Reads the text two characters at a time as base-16 bytes, accepting upper or lower case;
        /// an odd length makes the last Substring throw ArgumentOutOfRangeException, and a non-hex
        /// pair throws FormatException.
        /// </summary>
        public static byte[] HexToBytes(string hex)
        {
            int len = hex.Length;
            byte[] bytes = new byte[len / 2];

            for (int i = 0; i <= len - 1; i += 2)
            {
                bytes[i / 2] = ToByte(hex.Substring(i, 2), 16);
            }

            return bytes;
        }

        public static bool TryGetUTF8EncodedBytes(string s, out byte[] bytes)
        {
            bytes = null;
            // A null string makes GetBytes throw, which is caught here, so the method returns
            // false with bytes left null; any other string returns true.
            try
            {
                bytes = Encoding.UTF8.GetBytes(s);
            }
            catch
            {
                return false;
            }

            return true;
        }

        #endregion

        #region replace
        public static string MultipleSpacesToSingleSpace(string text)
        {
            // \s+ matches any run of whitespace, tabs and line breaks included, so "a \t\n b"
            // becomes "a b"; null text throws ArgumentNullException.
            return System.Text.RegularExpressions.Regex.Replace(text, @"\s+", " ");
        }
        #endregion

        #region isNumeric
        public static bool IsNumeric(this string value)
        {
            // Null or empty is false without any parsing; other text is true only when
            // TryParseDouble accepts it, so "1e3" is true and "abc" is false.
            if (String.IsNullOrEmpty(value))
                return false;
            return VisualBasicIsNumeric(value);
        }

        // Microsoft.VisualBasic.Information.IsNumeric(Expression)
        private static bool VisualBasicIsNumeric(object Expression)
        {
            // This is the sequence that Microsoft.VisualBasic.Information.IsNumeric performs
            var convertible = Expression as IConvertible;
            if (convertible == null && !(Expression is char[]))
                return false;
            TypeCode typeCode = convertible.GetTypeCode();
            // Strings and chars are tested by parsing their text as a double; every other
            // convertible is judged only by its TypeCode.
            if (typeCode == TypeCode.String || typeCode == TypeCode.Char)
            {
                double parsed;
                return TryParseDouble(convertible.ToString(null), out parsed);
            }
            return IsOldNumericTypeCode(typeCode);
        }

        // Microsoft.VisualBasic.CompilerServices.Conversions.IsOldNumericTypeCode(TypeCode)
        private static bool IsOldNumericTypeCode(TypeCode TypCode)
        {
            // Eight type codes count as numeric, Boolean among them; SByte, UInt16, UInt32, UInt64
            // and all non-numeric codes return false.
            switch (TypCode)
            {
                case TypeCode.Boolean:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;

                default:
                    return false;
            }
        }
        #endregion

        #region Enum
        public static string ToEnumString<T>(this T type)
        {
            var enumType = typeof(T);
            var name = Enum.GetName(enumType, type);
            // The member must carry exactly one EnumMemberAttribute, or Single throws
            // InvalidOperationException; the attribute's Value is returned, not the member name.
            var enumMemberAttribute = ((System.Runtime.Serialization.EnumMemberAttribute[])enumType.GetField(name).GetCustomAttributes(typeof(System.Runtime.Serialization.EnumMemberAttribute), true)).Single();
            return enumMemberAttribute.Value;
        }

        public static T ToEnum<T>(this string str)
        {
            var enumType = typeof(T);
            // Members are checked in declaration order and the first whose EnumMemberAttribute
            // Value equals str exactly, case included, wins; a member without the attribute throws
            // from Single when reached, even if a later member would match.
            foreach (var name in Enum.GetNames(enumType))
            {
                var enumMemberAttribute = ((System.Runtime.Serialization.EnumMemberAttribute[])enumType.GetField(name).GetCustomAttributes(typeof(System.Runtime.Serialization.EnumMemberAttribute), true)).Single();
                if (enumMemberAttribute.Value == str) return (T)Enum.Parse(enumType, name);
            }
            // No match yields default(T), which for an enum is the value 0 whether or not a member
            // is defined with it.
            return default(T);
        }
        #endregion
    }
}
