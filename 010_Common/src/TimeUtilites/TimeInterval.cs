/*
 * Lists the time units an interval can use, numbered from zero.
 */
namespace Common.TimeUtilites
{
    public enum TimeInterval
    {
        Minutes = 0,
        Hours,
        Days,
        /// <summary>
        /// Any unit besides minutes, hours or days; its value is 3.
        /// </summary>
        Other
    }
}
