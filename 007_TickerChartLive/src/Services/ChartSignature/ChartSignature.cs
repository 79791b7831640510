/*
 * Draws a signature block, made of text with an optional image beside, above or below it, inside a
 * parent rectangle on a chart's graphics, and turns its settings into a delimited string and back.
 * Draw first calls CalcualteSignatureSize, which measures the text and lays out _textRect and
 * _imageRect relative to the block's own origin. It then places the padded block with
 * CalculateSignatureLocation and shifts both rectangles to absolute coordinates before painting.
 * Sign and DoPaintMe are the two entry points that supply a Graphics. ToFormat and FromFormat
 * share one "#|#"-separated field order, and the two image fields are appended only when both
 * images are set.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;
using Common;
using TickerChartLive.Services.ApplicationsSharedMethods;
using ObtaRia;

namespace TickerChartLive.Services.ChartSignature
{
    public class ChartSignature : IPainter
    {
        #region Private Members

        private Image _image;
        private Image _previewImage;

        private string _text;
        private Color _textColor;
        private Color _borderColor;
        private Color _backColor;

        private string _textFontName;
        private int _textFontSize;
        private bool _isBold;
        private bool _isItalic;

        private StringAlignment _textAlignement;
        private TextRelativeLocation _relativeLocation;
        private ImageToTextLocation _imageLocation;

        /// <summary>
        /// Written by CalcualteSignatureSize relative to the block origin (0,0), then shifted in
        /// place by Draw to absolute coordinates, so their values depend on which of the two
        /// methods ran last.
        /// </summary>
        private RectangleF _textRect;
        private RectangleF _imageRect;

        /// <summary>
        /// Gap between text and image in the layout; the constructor fixes it at 5, nothing else
        /// sets it, and it is not serialized.
        /// </summary>
        private float _distanceBetweenTextAndImage;

        #endregion Private Members

        #region Public Properties

        public Image Image
        {
            get { return _image; }
            set { _image = value; }
        }

        public Image PreviewImage
        {
            get { return _previewImage; }
            set { _previewImage = value; }
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public Color TextColor
        {
            get { return _textColor; }
            set { _textColor = value; }
        }

        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; }
        }

        public string TextFontName
        {
            get { return _textFontName; }
            set { _textFontName = value; }
        }

        public int TextFontSize
        {
            get { return _textFontSize; }
            set { _textFontSize = value; }
        }

        public bool IsBold
        {
            get { return _isBold; }
            set { _isBold = value; }
        }

        public bool IsItalic
        {
            get { return _isItalic; }
            set { _isItalic = value; }
        }

        /// <summary>
        /// Each call builds a new Font in points; with both flags set the style is Bold | Italic,
        /// and with neither it stays Regular.
        /// </summary>
        public Font GetCurrentFont()
        {
            FontStyle fontStyle = FontStyle.Regular;
            if (IsBold)
                fontStyle = fontStyle | FontStyle.Bold;
            if (IsItalic)
                fontStyle = fontStyle | FontStyle.Italic;

            return new Font(TextFontName, TextFontSize, fontStyle);
        }

        public StringAlignment TextAlignement
        {
            get { return _textAlignement; }
            set { _textAlignement = value; }
        }

        public TextRelativeLocation RelativeLocation
        {
            get { return _relativeLocation; }
            set { _relativeLocation = value; }
        }

        public ImageToTextLocation ImageLocation
        {
            get { return _imageLocation; }
            set { _imageLocation = value; }
        }

        #endregion Public Properties

        #region Ctor

        /// <summary>
        /// Back and border colours start as the same theme colour, so the border does not stand out
        /// until one of them is changed; Text starts null, so Draw paints nothing until Text or
        /// Image is set.
        /// </summary>
        public ChartSignature()
        {
            _distanceBetweenTextAndImage = 5;

            TextColor = Main.CurrentTheme.TextForeColor;
            BackColor = Main.CurrentTheme.ChartDrawings_Color58;
            BorderColor = Main.CurrentTheme.ChartDrawings_Color58;
            TextFontName = Main.CurrentTheme.FontName;
            TextFontSize = 20;
            TextAlignement = StringAlignment.Center;
            RelativeLocation = TextRelativeLocation.BottomLeft;
            ImageLocation = ImageToTextLocation.Right;

            IsBold = true;
            Image = null;
        }

        #endregion Ctor

        #region Public Methods

        /// <summary>
        /// ParentRect is in the bitmap's pixel coordinates; the Graphics is created for this one
        /// call and disposed once Draw returns.
        /// </summary>
        public void Sign(Bitmap map, RectangleF ParentRect)
        {
            Graphics g = Graphics.FromImage(map);
            Draw(g, ParentRect);
            g.Dispose();
        }

        /// <summary>
        /// The size passed in already includes Draw's margin; for example, a 400x300 parent at
        /// (0,0) with a 120x50 block gives centred offsets x=140 and y=125, and BottomLeft gives
        /// (0,250).
        /// </summary>
        private PointF CalculateSignatureLocation(SizeF signatureSize, RectangleF ParentRect)
        {
            float x = ParentRect.X + (ParentRect.Width - signatureSize.Width) / 2;
            float y = ParentRect.Y + (ParentRect.Height - signatureSize.Height) / 2;

            // A RelativeLocation that matches no case leaves the point at (0,0); when the block is
            // larger than the parent, the centred offsets turn negative.
            PointF point = PointF.Empty;
            switch (RelativeLocation)
            {
                case TextRelativeLocation.TopLeft:
                    point = new PointF(ParentRect.X, ParentRect.Y);
                    break;

                case TextRelativeLocation.CenterLeft:
                    point = new PointF(ParentRect.X, y);
                    break;

                case TextRelativeLocation.BottomLeft:
                    point = new PointF(ParentRect.X, ParentRect.Bottom - signatureSize.Height);
                    break;

                case TextRelativeLocation.TopCenter:
                    point = new PointF(x, ParentRect.Y);
                    break;

                case TextRelativeLocation.CenterCenter:
                    point = new PointF(x, y);
                    break;

                case TextRelativeLocation.BottomCenter:
                    point = new PointF(x, ParentRect.Bottom - signatureSize.Height);
                    break;

                case TextRelativeLocation.TopRight:
                    point = new PointF(ParentRect.Right - signatureSize.Width, ParentRect.Y);
                    break;

                case TextRelativeLocation.CenterRight:
                    point = new PointF(ParentRect.Right - signatureSize.Width, y);
                    break;

                case TextRelativeLocation.BottomRight:
                    point = new PointF(ParentRect.Right - signatureSize.Width, ParentRect.Bottom - signatureSize.Height);
                    break;
            }

            return point;
        }

        /// <summary>
        /// Besides returning the size, this rewrites _textRect and, when Image is set, _imageRect,
        /// which Draw then uses. Without an image the text rectangle is just the measured text.
        /// </summary>
        public SizeF CalcualteSignatureSize(Graphics g)
        {
            SizeF textSize = TextUtils.MeasureString(g, Text, GetCurrentFont());

            SizeF signatureSize = textSize;
            _textRect = new RectangleF(0, 0, textSize.Width, textSize.Height);

            if (Image != null)
            {
                switch (ImageLocation)
                {
                    case ImageToTextLocation.Right:
                        // Example: text 100x20, image 32x32 and gap 5 give a 137x32 block, the
                        // image at (105,0) and the text at (0,0,100,32). The text gets the full
                        // height so that its vertical centring lines up with the image.
                        signatureSize = new SizeF(textSize.Width + _distanceBetweenTextAndImage + Image.Width, Math.Max(Image.Height, textSize.Height));
                        // Image.Height / 2 is integer division, so an odd height such as 33 is
                        // offset by 16 and not 16.5.
                        _imageRect = new RectangleF(signatureSize.Width - Image.Width, signatureSize.Height / 2 - Image.Height / 2, Image.Width, Image.Height);
                        _textRect = new RectangleF(0, 0, signatureSize.Width - (_distanceBetweenTextAndImage + Image.Width), signatureSize.Height);
                        break;

                    case ImageToTextLocation.Left:
                        signatureSize = new SizeF(textSize.Width + _distanceBetweenTextAndImage + Image.Width, Math.Max(Image.Height, textSize.Height));
                        _imageRect = new RectangleF(0, signatureSize.Height / 2 - Image.Height / 2, Image.Width, Image.Height);
                        _textRect = new RectangleF(_distanceBetweenTextAndImage + Image.Width, 0, signatureSize.Width - (_distanceBetweenTextAndImage + Image.Width), signatureSize.Height);
                        break;

                    case ImageToTextLocation.Above:
                        // The width is the larger of image and text, and the image is centred
                        // horizontally in it; the text spans the full width below the image and
                        // the gap.
                        signatureSize = new SizeF(Math.Max(Image.Width, textSize.Width), Image.Height + _distanceBetweenTextAndImage + textSize.Height);
                        _imageRect = new RectangleF(signatureSize.Width / 2 - Image.Width / 2, 0, Image.Width, Image.Height);
                        _textRect = new RectangleF(0, Image.Height + _distanceBetweenTextAndImage, signatureSize.Width, signatureSize.Height - (_distanceBetweenTextAndImage + Image.Height));
                        break;

                    case ImageToTextLocation.Below:
                        signatureSize = new SizeF(Math.Max(Image.Width, textSize.Width), Image.Height + _distanceBetweenTextAndImage + textSize.Height);
                        // The image sits at the bottom edge, and the text fills the height above
                        // it minus the gap.
                        _imageRect = new RectangleF(signatureSize.Width / 2 - Image.Width / 2, signatureSize.Height - Image.Height, Image.Width, Image.Height);
                        _textRect = new RectangleF(0, 0, signatureSize.Width, signatureSize.Height - (_distanceBetweenTextAndImage + Image.Height));
                        break;
                }
            }

            return signatureSize;
        }

        /// <summary>
        /// Returns at once when there is neither text nor image; otherwise layout, then placement,
        /// then background, border, text and image are painted in that order, so later layers cover
        /// earlier ones.
        /// </summary>
        public void Draw(Graphics g, RectangleF ParentRect)
        {
            if (string.IsNullOrEmpty(Text) && Image == null)
                return;

            // Padding added on every side of the content, in the same units as ParentRect.
            float ParentMargin = 10;

            SizeF signatureSize = CalcualteSignatureSize(g);

            PointF p = CalculateSignatureLocation(new SizeF(signatureSize.Width + ParentMargin * 2, signatureSize.Height + ParentMargin * 2), ParentRect);

            // The location is computed for the padded size, so the background box, which grows
            // by the margin on each side, stays inside ParentRect.
            RectangleF Contatiner = new RectangleF(p.X, p.Y, signatureSize.Width + ParentMargin * 2, signatureSize.Height + ParentMargin * 2);
            // Moves the origin inside the padding so the content starts one margin in from the
            // box's corner.
            p = new PointF(p.X + ParentMargin, p.Y + ParentMargin);

            // Converts the layout rectangle to absolute coordinates; this is only correct right
            // after CalcualteSignatureSize in the same call has reset it to relative values.
            _textRect = new RectangleF(p.X + _textRect.X, p.Y + _textRect.Y, _textRect.Width, _textRect.Height);

            // When Image is null, _imageRect is not reset by the size calculation and just keeps
            // being shifted, but it is never drawn in that case.
            _imageRect = new RectangleF(p.X + _imageRect.X, p.Y + _imageRect.Y, _imageRect.Width, _imageRect.Height);

            // Color.IsEmpty holds only for Color.Empty, so a colour restored by FromFormat through
            // Color.FromArgb never counts as empty here.
            if (!BackColor.IsEmpty)
            {
                using (SolidBrush b = new SolidBrush(BackColor))
                {
                    g.FillRectangle(b, Contatiner);
                }
            }

            if (!BorderColor.IsEmpty)
            {
                using (Pen pen = new Pen(BorderColor))
                {
                    // The box is rounded to whole pixels for the pen, while the fill uses the
                    // exact floating-point rectangle.
                    g.DrawRectangle(pen, Rectangle.Round(Contatiner));
                }
            }

            if (!TextColor.IsEmpty && !string.IsNullOrEmpty(Text))
            {
                StringFormat sf;
                // Text direction follows the main form's RightToLeft setting. Vertical alignment
                // is always centred, and the horizontal alignment within _textRect comes from
                // TextAlignement.
                if (TcAppSharedMethods.MainForm.RightToLeft == RightToLeft.Yes)
                    sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Normal, TextAlignement, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
                else
                    sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Normal, TextAlignement, StringAlignment.Center);

                using (SolidBrush b = new SolidBrush(TextColor))
                {
                    g.DrawString(Text, GetCurrentFont(), b, _textRect, sf);
                }
            }

            if (Image != null)
            {
                // The image is drawn at its own pixel size; because the rectangle matches that
                // size, clipping cuts nothing off unless rounding shrinks it.
                g.DrawImageUnscaledAndClipped(Image, Rectangle.Round(_imageRect));
            }
        }

        /// <summary>
        /// Uses the event's clip rectangle as the parent, so placement is worked out within the
        /// area being repainted, not the whole control.
        /// </summary>
        public void DoPaintMe(PaintEventArgs e)
        {
            this.Draw(e.Graphics, e.ClipRectangle);
        }

        #endregion Public Methods

        #region Serialization

        /// <summary>
        /// Fields in order: text, text, border and back colour as ARGB integers, alignment,
        /// relative location, font name, font size, bold, italic, image location, and then, if
        /// present, the image and preview as Base64 PNG.
        /// </summary>
        public string ToFormat()
        {
            StringBuilder sb = new StringBuilder();

            // The null check runs first so that Trim is never called on null; text that is only
            // whitespace is stored back as "" on the object itself.
            if (string.IsNullOrEmpty(Text) || string.IsNullOrEmpty(Text.Trim()))
                Text = "";
            // Only the "\r\n" pair is turned into the token; a lone "\n" or "\r" is written as it
            // is.
            string t = Text.Replace("\r\n", "<NEW_LINE>");

            sb.Append(t);
            sb.Append("#|#");

            sb.Append(TextColor.ToArgb());
            sb.Append("#|#");

            sb.Append(BorderColor.ToArgb());
            sb.Append("#|#");

            sb.Append(BackColor.ToArgb());
            sb.Append("#|#");

            sb.Append(TextAlignement.ToString());
            sb.Append("#|#");

            sb.Append(RelativeLocation.ToString());
            sb.Append("#|#");

            sb.Append(TextFontName);
            sb.Append("#|#");

            sb.Append(TextFontSize);
            sb.Append("#|#");

            if (IsBold)
                sb.Append("True");
            else
                sb.Append("False");

            sb.Append("#|#");

            if (IsItalic)
                sb.Append("True");
            else
                sb.Append("False");

            sb.Append("#|#");

            // Written as the eleventh field, index 10, which FromFormat reads only when more than
            // ten fields exist.
            sb.Append(ImageLocation.ToString());

            // Images are written only when both are set; with only Image set, neither is written,
            // and reading the string back leaves the reader's existing images in place.
            if (Image != null && PreviewImage != null)
            {
                sb.Append("#|#");
                byte[] imageB = ConversionUtils.BitmapToBytes(new Bitmap(Image), ImageFormat.Png);
                sb.Append(ConversionUtils.ToBase64String(imageB));

                sb.Append("#|#");
                imageB = ConversionUtils.BitmapToBytes(new Bitmap(PreviewImage), ImageFormat.Png);
                sb.Append(ConversionUtils.ToBase64String(imageB));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Needs at least ten fields, or it returns without changing anything. Enum.Parse throws on
        /// an unknown name, and that is not caught here, so a bad alignment or location name stops
        /// the load partway, with the earlier fields already assigned.
        /// </summary>
        public void FromFormat(string format)
        {
            string[] parts = format.Split(new string[] { "#|#" }, StringSplitOptions.None);

            if (parts.Length < 10)
                return;

            Text = parts[0].Replace("<NEW_LINE>", "\r\n");
            TextColor = Color.FromArgb(ConversionUtils.ToInt(parts[1]));
            BorderColor = Color.FromArgb(ConversionUtils.ToInt(parts[2]));
            BackColor = Color.FromArgb(ConversionUtils.ToInt(parts[3]));
            TextAlignement = (StringAlignment)Enum.Parse(typeof(StringAlignment), parts[4]);
            RelativeLocation = (TextRelativeLocation)Enum.Parse(typeof(TextRelativeLocation), parts[5]);
            TextFontName = parts[6];
            TextFontSize = ConversionUtils.ToInt(parts[7]);

            IsBold = false;
            // Only the exact, case-sensitive text "True" sets the flag; any other value leaves it
            // false.
            if (parts[8] == "True")
                IsBold = true;

            IsItalic = false;
            if (parts[9] == "True")
                IsItalic = true;

            // A string with exactly ten fields keeps the instance's current ImageLocation.
            if (parts.Length > 10)
            {
                ImageLocation = (ImageToTextLocation)Enum.Parse(typeof(ImageToTextLocation), parts[10]);
            }

            if (parts.Length > 11 && !string.IsNullOrEmpty(parts[11]))
            {
                // A decode failure is swallowed and the previous Image is kept; Image and
                // PreviewImage are never cleared when their fields are missing or empty.
                try
                {
                    byte[] b = ConversionUtils.ToByteArrayFromBase64CharArray(parts[11].ToCharArray(), 0, parts[11].Length);
                    Image = ConversionUtils.ByteToBitmap(b);
                }
                catch (Exception) { }
            }

            if (parts.Length > 12 && !string.IsNullOrEmpty(parts[12]))
            {
                try
                {
                    byte[] b = ConversionUtils.ToByteArrayFromBase64CharArray(parts[12].ToCharArray(), 0, parts[12].Length);
                    PreviewImage = ConversionUtils.ByteToBitmap(b);
                }
                catch (Exception) { }
            }
        }

        #endregion Serialization
    }
}
