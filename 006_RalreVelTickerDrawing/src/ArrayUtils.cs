/*
 * Tells whether an array of any element type is null or has no elements.
 */
namespace RalreVel.TickerDrawing
{
    public static class ArrayUtils
    {
        public static bool IsNullOrEmptyArray<T>(T[] array)
        {
            return array == null || array.Length == 0;
        }
    }
}
