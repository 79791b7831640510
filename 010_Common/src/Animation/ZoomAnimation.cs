using System;
using System.Drawing;
using System.Windows.Forms;
using Common.ServerLogger;

namespace Common.Animation
{
    public class ZoomAnimation : BitmapsAnimation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ZoomAnimation"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="firstBitmap">The first bitmap.</param>
        /// <param name="secondBitmap">The second bitmap.</param>
        public ZoomAnimation(Control parent, Bitmap firstBitmap, Bitmap secondBitmap)
            : base(parent, firstBitmap, secondBitmap)
        {
        }

        protected override void Paint(PaintEventArgs e)
        {
            try
            {
                // The first image shrinks by the Introp fraction and stays centered. Example: width 200
                // and Introp 0.5 gives 100. This scale treats Introp as running from 0 to 1.
                float firstWidthMultiplied = (FirstBitmap.Width * Introp);
                float firstHeightMultiplied = (FirstBitmap.Height * Introp);
                float widthResult = FirstBitmap.Width - firstWidthMultiplied;
                float heightResult = FirstBitmap.Height - firstHeightMultiplied;
                // The second image scales directly by Introp and grows from the center. Example:
                // width 200 and Introp 0.5 gives 100.
                float secondWidthMultiplied = (SecondBitmap.Width * Introp);
                float secondHeightMultiplied = (SecondBitmap.Height * Introp);
                
     

                float resultingWidth = secondWidthMultiplied;
                float resultingHeight = secondHeightMultiplied;
                // Integer halving of the width and height moves the center down by half a pixel
                // for odd sizes.
                RectangleF firstRect = new RectangleF(FirstBitmap.Width / 2 - widthResult / 2,
                    FirstBitmap.Height / 2 - heightResult / 2,
                    widthResult,
                    heightResult);
                RectangleF second = new RectangleF(SecondBitmap.Width / 2 - resultingWidth / 2,
                    SecondBitmap.Height / 2 - resultingHeight / 2,
                    resultingWidth,
                    resultingHeight); 
                // Cross-fade: the first image fades out as the second fades in. This assumes
                // Introp runs from 0 to 1.
                DrawingUtils.drawAlphaImage(e.Graphics, FirstBitmap, firstRect, 1 - (float)Introp);
                DrawingUtils.drawAlphaImage(e.Graphics, SecondBitmap, second, (float)Introp);

            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

    }
}
