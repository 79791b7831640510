using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml.Serialization;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Comments
{
    /// <summary>
    /// A picture from a file, drawn in the rectangle between its two control points. Alpha 0 marks
    /// a drawing whose file has not been chosen yet; the picture is drawn at Alpha's opacity.
    /// </summary>
    public class ImageObject : BaseObject
    {
        private string imageFile;
        private byte alpha;
        private Image image;
        private string loadedImageFile;

        [XmlAttribute]
        public string ImageFile
        {
            get { return imageFile; }
            set { imageFile = value; }
        }

        [XmlAttribute]
        public byte Alpha
        {
            get { return alpha; }
            set { alpha = value; }
        }

        public override bool InObject(float X, float Y)
        {
            return GetRect().Contains(X, Y);
        }

        public override void Draw(Graphics g)
        {
            base.Draw(g);
            RectangleF rect = GetRect();
            Image picture = GetImage();
            if (picture == null || alpha == 0)
            {
                g.DrawRectangle(Pens.Gray, rect.X, rect.Y, rect.Width, rect.Height);
                return;
            }
            using (ImageAttributes attributes = new ImageAttributes())
            {
                ColorMatrix matrix = new ColorMatrix();
                matrix.Matrix33 = alpha / 255f;
                attributes.SetColorMatrix(matrix);
                g.DrawImage(picture, Rectangle.Round(rect), 0, 0, picture.Width, picture.Height, GraphicsUnit.Pixel, attributes);
            }
        }

        /// <summary>
        /// The rectangle between the two control points, whichever corners they are.
        /// </summary>
        private RectangleF GetRect()
        {
            PointF[] points = ToPoints(ControlPoints);
            return RectangleF.FromLTRB(System.Math.Min(points[0].X, points[1].X), System.Math.Min(points[0].Y, points[1].Y),
                System.Math.Max(points[0].X, points[1].X), System.Math.Max(points[0].Y, points[1].Y));
        }

        /// <summary>
        /// The picture of ImageFile, read once per file; null when there is no such file.
        /// </summary>
        private Image GetImage()
        {
            if (imageFile != loadedImageFile)
            {
                if (image != null)
                {
                    image.Dispose();
                    image = null;
                }
                loadedImageFile = imageFile;
                if (!string.IsNullOrEmpty(imageFile) && File.Exists(imageFile))
                {
                    using (Image fileImage = Image.FromFile(imageFile))
                    {
                        image = new Bitmap(fileImage);
                    }
                }
            }
            return image;
        }
    }
}
