/*
 * Declares an internal static Initialize method with an empty body.
 */
namespace RalreVel.TickerDrawing.Internal
{
    internal class Initializer
    {
        private static bool initialized;

        internal static void Initialize()
        {
        }
    }
}
