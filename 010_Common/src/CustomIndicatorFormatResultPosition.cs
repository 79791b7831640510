/*
 * Where a custom indicator format's result is placed: above or below.
 */
namespace Common
{
    public enum CustomIndicatorFormatResultPosition
    {
        Above,
        Below
    }
}
