/*
 * Adds no members to clsGroupInfo; when built with no arguments it has an empty list, no name and
 * is visible.
 */
namespace ChartControl4.TechnicalDrawings
{
    public class clsGroupSeparator : clsGroupInfo
    {
    }
}
