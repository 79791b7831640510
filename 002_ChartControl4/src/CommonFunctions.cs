/*
 * Declares one part of a partial class with an empty public constructor.
 */
namespace ChartControl4
{
    internal partial class CommonFunctions
    {
        public CommonFunctions()
        {
        }
    }
}
