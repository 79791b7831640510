/*
 * Draws a horizontal slide between two bitmaps. Each paint shifts both by an offset scaled by
 * Introp, so the first slides out as the second slides in beside it. The direction is fixed at
 * construction, and any paint error is logged rather than rethrown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common.ServerLogger;

namespace Common.Animation
{
    public class TransitionAnimation : BitmapsAnimation
    {
        /// <summary>
        /// True slides both bitmaps left, with the second entering from the right; false slides
        /// them right.
        /// </summary>
        private bool _next;

        #region Consturctor
        public TransitionAnimation(Control parent, Bitmap firstBitmap, Bitmap secondBitmap,bool next)
            : base(parent, firstBitmap, secondBitmap)
        {
            _next = next;
        }
        #endregion
        #region Methods
        protected override void Paint(PaintEventArgs e)
        {
            try
            {
                // Slide offset. Introp runs from 0 to 1, so at 1 the offset equals the full bitmap
                // width.
                float diff = (float)(FirstBitmap.Width * Introp);

                RectangleF firstRect, secondRect;
                if (_next)
                {
                    firstRect = new RectangleF((float)-diff, 0, FirstBitmap.Width, FirstBitmap.Height);
                    // With equal widths of 200 and diff 50, the first spans -50 to 150 and the
                    // second starts at 150, flush against it.
                    secondRect = new RectangleF(SecondBitmap.Width-diff, 0, SecondBitmap.Width, SecondBitmap.Height);
                    e.Graphics.DrawImage(FirstBitmap, firstRect);
                    e.Graphics.DrawImage(SecondBitmap, secondRect);
                    return;
                }
                firstRect = new RectangleF((float)+diff, 0, FirstBitmap.Width, FirstBitmap.Height);
                // The second sits one width left of the first, so the two stay adjacent as diff
                // grows.
                secondRect = new RectangleF((float)+diff-SecondBitmap.Width, 0, SecondBitmap.Width, SecondBitmap.Height);
                e.Graphics.DrawImage(FirstBitmap, firstRect);
                e.Graphics.DrawImage(SecondBitmap, secondRect);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed so no exception leaves Paint.
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion
    }
}
