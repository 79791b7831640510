/*
 * Builds GDI+ StringFormat objects for the controls' text drawing from a named layout kind plus
 * alignments and flags. The shorter GetStringFormat overloads chain down to the four-argument one.
 * That overload clones the typographic or the default base format, then GetTypeFlags adds the wrap
 * and clip flags tied to the kind, and a few kinds also set trimming or hot-key handling. Many
 * enum names are aliases that share another member's value, so they behave exactly like that
 * member.
 */
using System.Drawing;
using System.Drawing.Text;

namespace Common
{
    public static class StringFormatUtil
    {
        /// <summary>
        /// The kinds of text layout the controls ask for. GenericTypographic starts from the
        /// typographic format; every other kind starts from the default format and adds the
        /// flags its name tells (no wrap, no clip, no hot-key prefix, an ellipsis).
        /// </summary>
        public enum StringFormatType
        {
            GenericTypographic,
            Generic,
            DEFAULT,
            DefaultText,
            StringFormat,
            NoFormat,
            Simple,
            Term,
            ArabicText,
            DatePicker,
            ctrl_CommonButton,
            MultiLine,
            MultiLineCenterCenter,
            ReadyForRichTextBox,
            NoClip,
            NoWrap,
            NO_WRAP,
            NoWrapNoClip,
            NoClip_NoWrap,
            Singleline_NoClip_NoWrap,
            NoClip_NoPrefix,
            TRIMMING_ELLIPSIS_CHAR,
            Both,
            Full,
            LineCenter,
            CommonText,
            ABC,
            Device,
            FarEast,
            Ellipsis,
            OneLineWithTrimming,
            Near,
            TextBox,
            TrimmingNone,
            WRAPED,
            TightClip,
            TrimEnd,
            FixedFont,
            /// <summary>
            /// An alias equals its target's value, so code that compares or switches on it cannot
            /// tell the two apart, and a case label for an alias beside its target would not
            /// compile as a duplicate. Center, for example, is drawn exactly as DEFAULT.
            /// </summary>
            Center = DEFAULT,
            MiddleCenter = DEFAULT,
            DefaultCenter = DEFAULT,
            LeftCenter = DEFAULT,
            General = DEFAULT,
            GeneralDefault = DEFAULT,
            Default = DEFAULT,
            GENERIC = Generic,
            Standard = DEFAULT,
            None = NoFormat,
            Text = DefaultText,
            FontIndependant = GenericTypographic,
            IS_FONT_FIT = DEFAULT,
            ComboStyle = DEFAULT,
            NearestPrice = DEFAULT,
            WrappingTextAvoidInheritance = DEFAULT,
            Multiline = MultiLine,
            Tooltip = DEFAULT,
            EllipsisCharacter = TRIMMING_ELLIPSIS_CHAR,
            CenterAligned = DEFAULT,
            HorizontalCenter = DEFAULT,
            MiddleLeftAligned = DEFAULT,
            TextColumn = DEFAULT,
            FromConstructor = DEFAULT,
            RightToLeftForceLTRText = DEFAULT,
            DateAndTime = DEFAULT,
            Wrap = DEFAULT,
            Label = DefaultText,
            TextLabel = DefaultText,
            CenterCenterNoWrap = NoWrap,
            TextNoWrapping = NoWrap,
            No_Trimming = TrimmingNone,
            OnlySnippingAndTrimming = TrimEnd,
            ListEllipsis = TRIMMING_ELLIPSIS_CHAR,
            CenterElipsis = TRIMMING_ELLIPSIS_CHAR,
            PathEllipsis = Ellipsis,
            NoWrap_NoClip_LineLimit = NoWrapNoClip,
            OneLineString = NoWrap,
            SingleLine = NoWrap,
            StringFormatType_ClientTrimmingWithoutWrap = NoWrap,
            Normal = DEFAULT,
            // The format text is measured with.
            TickerChartCalc = GenericTypographic,
            Rtl = DEFAULT,
            IGrid = DEFAULT,
            NewLineEllipsis = Ellipsis,
            Common = CommonText,
            /// <summary>
            /// FixedFont is 37, so 38 and 39 continue the count: these two are members of their
            /// own, not aliases, and take the default format with no added flags.
            /// </summary>
            NoFormatMeasure_Fit = 38,
            Symbols = 39,
            DrawCustomGridCell = IGrid,
            LeftAndCenterAlign = DEFAULT
        }

        /// <summary>
        /// A new StringFormat of the given kind with the alignments and flags set; the caller
        /// disposes it.
        /// </summary>
        public static StringFormat GetStringFormat(StringFormatType type, StringAlignment alignment, StringAlignment lineAlignment, StringFormatFlags flags)
        {
            // Every kind except GenericTypographic and its aliases FontIndependant and
            // TickerChartCalc takes this branch.
            if (type != StringFormatType.GenericTypographic)
            {
                // Cloning gives the caller an object of its own to change and dispose.
                StringFormat kind = (StringFormat)StringFormat.GenericDefault.Clone();
                kind.Alignment = alignment;
                kind.LineAlignment = lineAlignment;
                // The kind's flags are OR'ed with the caller's, so NoClip_NoWrap with
                // DirectionRightToLeft yields NoWrap, NoClip and DirectionRightToLeft together.
                kind.FormatFlags = GetTypeFlags(type) | flags;
                // With HotkeyPrefix.None an ampersand is drawn as itself rather than underlining
                // the next character.
                if (type == StringFormatType.NoClip_NoPrefix)
                    kind.HotkeyPrefix = HotkeyPrefix.None;
                // This kind also gets NoWrap from GetTypeFlags, so an overlong line ends in an
                // ellipsis character. Ellipsis itself is a different value and gets no trimming
                // here.
                if (type == StringFormatType.TRIMMING_ELLIPSIS_CHAR)
                    kind.Trimming = StringTrimming.EllipsisCharacter;
                return kind;
            }

            StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone();
            format.Alignment = alignment;
            format.LineAlignment = lineAlignment;
            // Assigning FormatFlags replaces the typographic format's own flags, and the kind adds
            // none, so through the three-argument overload the flags end up as zero.
            format.FormatFlags = flags;
            return format;
        }

        public static StringFormat GetStringFormat(StringFormatType type, StringAlignment alignment, StringAlignment lineAlignment)
        {
            return GetStringFormat(type, alignment, lineAlignment, 0);
        }

        /// <summary>A new StringFormat of the given kind, laid out from the left and centred vertically.</summary>
        public static StringFormat GetStringFormat(StringFormatType type)
        {
            return GetStringFormat(type, StringAlignment.Near, StringAlignment.Center);
        }

        /// <summary>
        /// Maps a kind to the flags it adds, resolving aliases by value: SingleLine equals NoWrap
        /// and so returns NoWrap. Any kind not listed, DEFAULT included, adds none.
        /// </summary>
        private static StringFormatFlags GetTypeFlags(StringFormatType type)
        {
            switch (type)
            {
                case StringFormatType.NoClip:
                case StringFormatType.NoClip_NoPrefix:
                    return StringFormatFlags.NoClip;
                case StringFormatType.NoWrap:
                case StringFormatType.NO_WRAP:
                case StringFormatType.DatePicker:
                case StringFormatType.ctrl_CommonButton:
                case StringFormatType.TRIMMING_ELLIPSIS_CHAR:
                    return StringFormatFlags.NoWrap;
                case StringFormatType.NoWrapNoClip:
                case StringFormatType.NoClip_NoWrap:
                case StringFormatType.Singleline_NoClip_NoWrap:
                case StringFormatType.Both:
                    return StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
                default:
                    return 0;
            }
        }
    }
}
