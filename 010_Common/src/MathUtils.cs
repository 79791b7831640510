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
    }
}
