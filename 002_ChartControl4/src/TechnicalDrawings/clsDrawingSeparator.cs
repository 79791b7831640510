/*
 * Adds no members to clsDrawingInfo, so each instance keeps every inherited field at its default.
 */
namespace ChartControl4.TechnicalDrawings
{
    public class clsDrawingSeparator : clsDrawingInfo
    {
    }
}
