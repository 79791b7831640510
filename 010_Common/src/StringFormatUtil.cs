using System.Drawing;

namespace Common
{
    public static class StringFormatUtil
    {
        public enum StringFormatType
        {
            GenericTypographic
        }

        /// <summary>
        /// A new StringFormat of the given kind with the alignments and flags set; the caller
        /// disposes it.
        /// </summary>
        public static StringFormat GetStringFormat(StringFormatType type, StringAlignment alignment, StringAlignment lineAlignment, StringFormatFlags flags)
        {
            StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone();
            format.Alignment = alignment;
            format.LineAlignment = lineAlignment;
            format.FormatFlags = flags;
            return format;
        }
    }
}
