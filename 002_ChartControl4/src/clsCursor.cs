using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ChartControl4
{
    /// <summary>
    /// Makes mouse cursors from bitmaps: the bitmap's pixels, with the hot spot (the pixel the
    /// cursor points with) where it is set.
    /// </summary>
    public class clsCursor
    {
        private int hotSpotX;
        private int hotSpotY;

        public void SetHotSpot(int x, int y)
        {
            hotSpotX = x;
            hotSpotY = y;
        }

        public Cursor CreateCursor(Bitmap bitmap)
        {
            return CreateCursor(bitmap, hotSpotX, hotSpotY);
        }

        /// <summary>
        /// A cursor of the bitmap with its hot spot at (hotSpotX, hotSpotY), built as a 32-bit
        /// cursor file in memory; fully transparent pixels are left out of the cursor's mask.
        /// </summary>
        public static Cursor CreateCursor(Bitmap bitmap, int hotSpotX, int hotSpotY)
        {
            int width = bitmap.Width;
            int height = bitmap.Height;
            int maskStride = ((width + 31) / 32) * 4;
            int imageSize = 40 + width * height * 4 + maskStride * height;
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            // Cursor directory: reserved, type 2 (cursor), one image.
            writer.Write((short)0);
            writer.Write((short)2);
            writer.Write((short)1);
            // Directory entry: size (0 stands for 256), colours, reserved, hot spot, data size and
            // offset.
            writer.Write((byte)(width >= 256 ? 0 : width));
            writer.Write((byte)(height >= 256 ? 0 : height));
            writer.Write((byte)0);
            writer.Write((byte)0);
            writer.Write((short)hotSpotX);
            writer.Write((short)hotSpotY);
            writer.Write(imageSize);
            writer.Write(6 + 16);
            // Bitmap header: the height counts the colour rows and the mask rows.
            writer.Write(40);
            writer.Write(width);
            writer.Write(height * 2);
            writer.Write((short)1);
            writer.Write((short)32);
            writer.Write(0);
            writer.Write(width * height * 4 + maskStride * height);
            writer.Write(0);
            writer.Write(0);
            writer.Write(0);
            writer.Write(0);
            // Colour rows, bottom row first.
            for (int y = height - 1; y >= 0; y--)
            {
                for (int x = 0; x < width; x++)
                {
                    Color color = bitmap.GetPixel(x, y);
                    writer.Write(color.B);
                    writer.Write(color.G);
                    writer.Write(color.R);
                    writer.Write(color.A);
                }
            }
            // Mask rows, bottom row first: a set bit keeps the screen under a transparent pixel.
            for (int y = height - 1; y >= 0; y--)
            {
                byte[] row = new byte[maskStride];
                for (int x = 0; x < width; x++)
                {
                    if (bitmap.GetPixel(x, y).A == 0)
                    {
                        row[x / 8] |= (byte)(0x80 >> (x % 8));
                    }
                }
                writer.Write(row);
            }
            writer.Flush();
            stream.Position = 0;
            return new Cursor(stream);
        }
    }
}
