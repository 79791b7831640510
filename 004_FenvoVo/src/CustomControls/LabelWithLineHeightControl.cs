/*
 * Draws multi-line text word-wrapped inside the control's width, with line tops LineHeight apart,
 * and places a clickable 'see more' link where the text stops fitting. Painting drives the work:
 * the Paint handler rebuilds word segments from LabelText when _LayoutInvalid is set, recomputes
 * their rectangles when _LayoutInvalidForSegmentsLocations is set, and then draws each segment.
 * Property setters and SizeChanged only raise those flags, so the rebuild waits for the next
 * paint. Mouse handlers hit-test the link rectangle from the last layout to drive its hover color,
 * the hand cursor and SeeMoreClicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FenvoVo.CustomControls {

    public class LabelWithLineHeightControl : UserControl {

        /// <summary>
        /// Raised after each layout pass while HeightAutoResize is on, whether or not the height
        /// actually changed.
        /// </summary>
        public event HeightChangedEventHandler HeightChanged;

        public delegate void HeightChangedEventHandler();
        /// <summary>
        /// Raised only for a click inside the placed 'see more' rectangle, so nothing is reported
        /// before the first paint has created that segment.
        /// </summary>
        public event EventHandler SeeMoreClicked;

        private string _LabelText;
        public string LabelText {
            get {
                return _LabelText;
            }
            set {
                // Invalidates both segments and positions and requests a repaint, where they are
                // rebuilt; a null value makes the split in PrepareSegments throw inside the paint
                // handler, which logs it and draws nothing that time.
                _LabelText = value;
                _LayoutInvalid = true;
                _LayoutInvalidForSegmentsLocations = true;
                Invalidate();
            }
        }

        private int _LineHeight;
        public int LineHeight {
            get {
                return _LineHeight;
            }
            set {
                // Both layout flags are set but no repaint is requested, so the new
                // value shows on the next paint that happens for another reason.
                _LineHeight = value;
                _LayoutInvalid = true;
                _LayoutInvalidForSegmentsLocations = true;
            }
        }

        private Font _TextFont;
        public Font TextFont {
            get {
                return _TextFont;
            }
            set {
                // Marks only the segments for rebuild, because word widths are measured with this
                // font when segments are created; no repaint is requested here.
                _TextFont = value;
                _LayoutInvalid = true;
            }
        }

        private Color _TextColor;
        public Color TextColor {
            get {
                return _TextColor;
            }
            set {
                _TextColor = value;
                _LayoutInvalid = true;
            }
        }

        private string _SeeMoreText;
        public string SeeMoreText {
            get {
                return _SeeMoreText;
            }
            set {
                _SeeMoreText = value;
                _LayoutInvalid = true;
            }
        }

        public bool _AlwaysShowTheSeeMoreText;
        public bool AlwaysShowTheSeeMoreText {
            get {
                return _AlwaysShowTheSeeMoreText;
            }
            set {
                _AlwaysShowTheSeeMoreText = value;
                _LayoutInvalid = true;
            }
        }

        public bool _HeightAutoResize;
        public bool HeightAutoResize {
            get {
                return _HeightAutoResize;
            }
            set {
                _HeightAutoResize = value;
                _LayoutInvalid = true;
                _LayoutInvalidForSegmentsLocations = true;
            }
        }

        private bool _AlwaysRenderTextLeftToRight;
        public bool AlwaysRenderTextLeftToRight {
            get {
                return _AlwaysRenderTextLeftToRight;
            }
            set {
                // Read on every paint and used only when Common.GlobalFlags.IsArabic is set, where
                // it drops the right-to-left direction flag; positions do not depend on it, so no
                // layout flag is raised.
                _AlwaysRenderTextLeftToRight = value;
            }
        }

        /// <summary>
        /// One word with its trailing space, a line break, or the 'see more' link, holding its
        /// measured width and the rectangle given by UpdateSegmentsLocations.
        /// </summary>
        private class LineTextSegment {

            private SegmentType _SegmentType;
            public SegmentType Type {
                get {
                    return _SegmentType;
                }
                private set {
                    _SegmentType = value;
                }
            }

            private float _SegmentWidth;
            public float Width {
                get {
                    return _SegmentWidth;
                }
                private set {
                    _SegmentWidth = value;
                }
            }

            private bool _MouseHover;
            public bool MouseHover {
                get {
                    return _MouseHover;
                }
                set {
                    _MouseHover = value;
                }
            }

            private string _SegmentContent;
            private string Content {
                get {
                    return _SegmentContent;
                }
                set {
                    _SegmentContent = value;
                }
            }

            private Font _SegmentFontStyle;
            private Font FontStyle {
                get {
                    return _SegmentFontStyle;
                }
                set {
                    _SegmentFontStyle = value;
                }
            }

            private Color _SegmentForeColor;
            private Color ForeColor {
                get {
                    return _SegmentForeColor;
                }
                set {
                    _SegmentForeColor = value;
                }
            }

            private RectangleF _SegmentLocation;
            public RectangleF Location {
                get {
                    return _SegmentLocation;
                }
                set {
                    _SegmentLocation = value;
                }
            }

            private Color _LinkLabelForeColor;
            private Color _LinkLabelForeColor_Hover;

            /// <summary>
            /// Link colors are copied from the current theme when the segment is built, so a theme
            /// change shows only after segments are rebuilt. Width uses MeasureTrailingSpaces so
            /// the space appended to a word counts; Break segments keep width 0.
            /// </summary>
            public LineTextSegment(SegmentType type, string content, Font font, Color foreColor, Graphics g) {
                FenvoVo.AssemblyHelper.Load();

                _LinkLabelForeColor = ObtaRia.Main.CurrentTheme.LinkLabelForeColor;
                _LinkLabelForeColor_Hover = ObtaRia.Main.CurrentTheme.LinkLabelForeColorFocus;
                Type = type;

                Content = content;
                FontStyle = font;
                ForeColor = foreColor;

                if (Type != SegmentType.Break) {
                    _SegmentWidth = g.MeasureString(Content, FontStyle, PointF.Empty, new StringFormat(StringFormatFlags.MeasureTrailingSpaces)).Width;
                }
            }

            public void Draw(Graphics g, StringFormat sf) {
                // RectangleF.IsEmpty is true when width or height is not positive, so unplaced
                // segments and Break segments (width 0) are skipped.
                if (Location.IsEmpty) {
                    return;
                }

                // The link uses the theme focus color while hovered and the theme link color
                // otherwise; other segments use the color passed at construction.
                using (var b = new SolidBrush(Type == SegmentType.SeeMore ? (MouseHover ? _LinkLabelForeColor_Hover : _LinkLabelForeColor) : ForeColor)) {
                    g.DrawString(Content, FontStyle, b, Location, sf);
                }
            }

        }

        private enum SegmentType {
            Text,
            Break,
            SeeMore
        }

        /// <summary>
        /// Set when segments must be rebuilt from the text; cleared by the paint handler after
        /// PrepareSegments succeeds.
        /// </summary>
        private bool _LayoutInvalid;
        /// <summary>
        /// Set when rectangles must be recomputed, e.g. after a resize; cleared by the paint
        /// handler after UpdateSegmentsLocations.
        /// </summary>
        private bool _LayoutInvalidForSegmentsLocations;
        private List<LineTextSegment> _Segments;
        /// <summary>
        /// Null until the first paint builds it; the mouse handlers return early while it is null.
        /// </summary>
        private LineTextSegment _SeeMoreSegment;

        private IContainer components;

        /// <summary>
        /// Both flags start set so the first paint builds and places everything. The styles give
        /// buffered, fully owner-drawn painting done in the Paint event, and allow a transparent
        /// BackColor.
        /// </summary>
        public LabelWithLineHeightControl() {
            FenvoVo.AssemblyHelper.Load();

            _LayoutInvalid = true;
            _LayoutInvalidForSegmentsLocations = true;

            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.Padding = new System.Windows.Forms.Padding(0);

            InitializeComponent();
            this.Paint += cntrl_LabelWithLineSpacing_Paint;
            this.SizeChanged += OnSizeChanged;
            this.MouseMove += OnMouseMove;
            this.MouseLeave += OnMouseLeave;
            this.MouseClick += OnMouseClick;
        }

        void OnSizeChanged(object sender, EventArgs e) {
            // Only positions depend on size, so the segments and their measured widths are kept.
            _LayoutInvalidForSegmentsLocations = true;
        }

        void OnMouseClick(object sender, MouseEventArgs e) {
            if (SeeMoreClicked == null) {
                return;
            }

            if (_SeeMoreSegment == null) {
                return;
            }

            if (_SeeMoreSegment.Location.Contains(e.Location)) {
                SeeMoreClicked.Invoke(this, EventArgs.Empty);
            }
        }

        void OnMouseLeave(object sender, EventArgs e) {
            if (_SeeMoreSegment == null) {
                return;
            }

            _SeeMoreSegment.MouseHover = false;
            Cursor = Cursors.Arrow;
            Invalidate();
        }

        void OnMouseMove(object sender, MouseEventArgs e) {
            if (_SeeMoreSegment == null) {
                return;
            }

            // Contains on an empty rectangle is false, so an unplaced link never shows as hovered.
            // The control repaints on every move, hovered or not.
            _SeeMoreSegment.MouseHover = _SeeMoreSegment.Location.Contains(e.Location);
            Cursor = _SeeMoreSegment.MouseHover ? Cursors.Hand : Cursors.Arrow;
            Invalidate();
        }

        /// <summary>
        /// Order matters: UpdateSegmentsLocations reads the segments PrepareSegments creates. Any
        /// exception is logged and swallowed, and a flag not yet cleared stays set so the next
        /// paint retries that step.
        /// </summary>
        void cntrl_LabelWithLineSpacing_Paint(object sender, PaintEventArgs e) {
            try {
                if (_LayoutInvalid) {

                    PrepareSegments(e.Graphics);
                    _LayoutInvalid = false;
                }

                if (_LayoutInvalidForSegmentsLocations) {
                    UpdateSegmentsLocations();
                    // Cleared after the update because setting Height inside
                    // UpdateSegmentsLocations raises SizeChanged, which sets this flag again;
                    // clearing it here keeps that resize from forcing another layout pass.
                    _LayoutInvalidForSegmentsLocations = false;
                }

                StringFormat sf = null;
                // Text sits at the near edge and is vertically centered in each line rectangle;
                // under IsArabic the right-to-left flag is added unless
                // AlwaysRenderTextLeftToRight is set.
                if (Common.GlobalFlags.IsArabic) {
                    if (AlwaysRenderTextLeftToRight) {
                        sf = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.Singleline_NoClip_NoWrap, StringAlignment.Near, StringAlignment.Center);
                    } else {
                        sf = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.Singleline_NoClip_NoWrap, StringAlignment.Near, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
                    }
                } else {
                    sf = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.Singleline_NoClip_NoWrap, StringAlignment.Near, StringAlignment.Center);
                }
                for (int i = 0; i < _Segments.Count; i++) {
                    _Segments[i].Draw(e.Graphics, sf);
                }

                // Drawn after the text segments so the link lies above them.
                _SeeMoreSegment.Draw(e.Graphics, sf);

            } catch (Exception ex) {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Splits the text on three break tag spellings, then each line on single spaces, appending
        /// a space to every word but the last of its line, and ends each line with a Break. For
        /// example "a b&lt;br&gt;c" gives "a ", "b", Break, "c", Break before the trailing Break is
        /// removed; two spaces in a row yield a segment holding one space.
        /// </summary>
        void PrepareSegments(Graphics g) {
            _Segments = new List<LineTextSegment>();

            foreach (string line in LabelText.Split(new string[] { "<br />", "<br/>", "<br>" }, StringSplitOptions.None)) {
                string[] words = line.Split(' ');
                for (int i = 0; i < words.Length; i++) {
                    string word = words[i];
                    if (i < words.Length - 1) {
                        word += " ";
                    }

                    _Segments.Add(new LineTextSegment(SegmentType.Text, word, _TextFont, _TextColor, g));
                }

                _Segments.Add(new LineTextSegment(SegmentType.Break, string.Empty, _TextFont, _TextColor, g));
            }

            // Trailing Breaks are dropped so a break tag at the end does not push layout onto an
            // extra line.
            while (_Segments.Count > 0 && _Segments[_Segments.Count - 1].Type == SegmentType.Break) {
                _Segments.RemoveAt(_Segments.Count - 1);
            }
            // Measured with the text font, but drawn with the theme link colors.
            _SeeMoreSegment = new LineTextSegment(SegmentType.SeeMore, _SeeMoreText, _TextFont, _TextColor, g);
        }

        /// <summary>
        /// Walks the segments once, with _X as the offset from the line's starting edge (the right
        /// edge under IsArabic, where rectangles are mirrored) and _Y as the current line top. When
        /// text cannot continue it puts the link at the current spot and stops; later segments keep
        /// empty rectangles and are not drawn.
        /// </summary>
        void UpdateSegmentsLocations() {
            float _X;
            float _Y;

            // Resetting first means anything this pass does not reach, including the link, is
            // hidden.
            for (int i = 0; i < _Segments.Count; i++) {
                _Segments[i].Location = Rectangle.Empty;
            }
            _SeeMoreSegment.Location = Rectangle.Empty;

            _X = Common.GlobalFlags.IsArabic ? Padding.Right : Padding.Left;
            _Y = Padding.Top;
            for (int i = 0; i < _Segments.Count; i++) {
                LineTextSegment currentSegment = _Segments[i];

                // y + lineHeight + lineHeight because we need 2 lines to show the 'see more' label
                // to show 'see more' label in a new line when the text is wide enough to 
                // exceed the labelContainer width, in such case we add 'see more' in the next line
                var seeMoreNewLineHeight = _Y + LineHeight + LineHeight;
                var isControlHeightFixedAndSeeMoreLabelExceedToANewLine = (!HeightAutoResize) && Height < seeMoreNewLineHeight;

                var isLast = (i + 1) == _Segments.Count;
                var itWillFit = _X + currentSegment.Width <= (Width - (Padding.Left + Padding.Right));
                // False for the last segment, which has no successor to measure.
                var ifWePutTheSegmentHereWeWillHaveRoomForTheNextSegment = !isLast && _X + currentSegment.Width + _Segments[i + 1].Width <= (Width - (Padding.Left + Padding.Right));
                var ifWePutTheSegmentHereWeWillHaveRoomForSeeMore = _X + currentSegment.Width + _SeeMoreSegment.Width <= (Width - (Padding.Left + Padding.Right));
                var segmentIsTooLongToFitInOneLine = _X == (Common.GlobalFlags.IsArabic ? Padding.Right : Padding.Left) && !itWillFit;

                // Stops on the last allowed line when the text would wrap (a Break or a word that
                // does not fit), or when this word leaves no room for the link there while the
                // link is forced on or the next word would not fit anyway; a word wider than an
                // empty line stops layout at any height.
                if ((isControlHeightFixedAndSeeMoreLabelExceedToANewLine && currentSegment.Type == SegmentType.Break) ||
                    (!itWillFit && isControlHeightFixedAndSeeMoreLabelExceedToANewLine) ||
                    ((AlwaysShowTheSeeMoreText || !ifWePutTheSegmentHereWeWillHaveRoomForTheNextSegment) && isControlHeightFixedAndSeeMoreLabelExceedToANewLine && !ifWePutTheSegmentHereWeWillHaveRoomForSeeMore) ||
                    //the segment couldn't fit even in an empty line
                    segmentIsTooLongToFitInOneLine) {
                    if (Common.GlobalFlags.IsArabic) {
                        // Mirror of the left-to-right position, counted from the control's right
                        // edge.
                        float xright = Width - _SeeMoreSegment.Width - _X;
                        _SeeMoreSegment.Location = new RectangleF(xright, _Y, _SeeMoreSegment.Width, LineHeight);
                    } else {
                        _SeeMoreSegment.Location = new RectangleF(_X, _Y, _SeeMoreSegment.Width, LineHeight);
                    }
                    break;
                }

                // start a new line
                if (!itWillFit || currentSegment.Type == SegmentType.Break) {
                    // A Break moves to the next line and is then placed there with width 0, so it
                    // takes no space and is not drawn.
                    _X = Common.GlobalFlags.IsArabic ? Padding.Right : Padding.Left;
                    _Y += LineHeight;
                }

                // place it
                if (Common.GlobalFlags.IsArabic) {
                    // Mirrors the offset inside the padded width so the first word of a line sits
                    // at the right.
                    float xright = Width - (Padding.Left + Padding.Right) - currentSegment.Width - _X;
                    currentSegment.Location = new RectangleF(xright, _Y, currentSegment.Width, LineHeight);
                }
                else {
                    currentSegment.Location = new RectangleF(_X, _Y, currentSegment.Width, LineHeight);
                }
                // Rounded up so fractional widths never overlap; a width of 12.3 advances _X by
                // 13.
                _X += (float)Math.Ceiling(currentSegment.Width);

                // see if there is room for the see more label, if not move both to the new line
                ifWePutTheSegmentHereWeWillHaveRoomForSeeMore = _X + _SeeMoreSegment.Width <= (Width - (Padding.Left + Padding.Right));
                // Only after the last word: if the link would not fit behind it, the cursor moves
                // to the next line, where the AlwaysShowTheSeeMoreText block then puts it.
                if (isLast && !ifWePutTheSegmentHereWeWillHaveRoomForSeeMore) {
                    _X = Common.GlobalFlags.IsArabic ? Padding.Right : Padding.Left;
                    _Y += LineHeight;
                }
            }

            // display 'see more' label always even if there is no space for it - and it will be cut because its positioned outside the boundaries
            if (AlwaysShowTheSeeMoreText) {
                // After an early stop _X and _Y are unchanged, so this sets the same position
                // again.
                if (Common.GlobalFlags.IsArabic) {
                    float x = Width - _SeeMoreSegment.Width - _X;
                    _SeeMoreSegment.Location = new RectangleF(x, _Y, _SeeMoreSegment.Width, LineHeight);
                }
                else {
                    _SeeMoreSegment.Location = new RectangleF(_X, _Y, _SeeMoreSegment.Width, LineHeight);
                }
            }


            // The bottom of the link if placed, else of the last drawn segment, rounded up,
            // becomes Height; if nothing was placed the height is left as is.
            if (HeightAutoResize) {
                if (!_SeeMoreSegment.Location.IsEmpty) {
                    Height = (int)Math.Ceiling(_SeeMoreSegment.Location.Bottom);
                }
                else {
                    for (int i = _Segments.Count - 1; i >= 0; i--) {
                        if (!_Segments[i].Location.IsEmpty) {
                            Height = (int)Math.Ceiling(_Segments[i].Location.Bottom);
                            break;
                        }
                    }
                }

            }

            // raise 'height changed'
            if (HeightAutoResize && HeightChanged != null) {
                // Raised even when the computed height equals the old one.
                HeightChanged();
            }
        }

        /// <summary>
        /// Disposes the container created in InitializeComponent before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the components container disposed in Dispose and scales the control with its
        /// font.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

    }
}
