using System;
using System.Drawing;

namespace Common
{
    public static class MathUtils
    {
        /// <summary>
        /// The straight-line distance between two points, in pixels.
        /// </summary>
        public static double Distance(Point first, Point second)
        {
            double dx = first.X - second.X;
            double dy = first.Y - second.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// The value rounded to the nearest multiple of step (a half step rounds up), so that a
        /// count is reported by its bucket.
        /// </summary>
        public static int RoundValue(int value, int step)
        {
            return (int)(Math.Round((double)value / step, MidpointRounding.AwayFromZero) * step);
        }
    }
}
