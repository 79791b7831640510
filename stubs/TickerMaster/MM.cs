// Stand-in for a part of the program that is not in the first commit and that nothing else tells
// of: TickerMaster.MM.Default(), which the arc drawing (006 XArcObject) calls first in its
// constructor and whose result it does not use. It does nothing.
namespace TickerMaster
{
    public static class MM
    {
        public static void Default()
        {
        }
    }
}
