/*
 * Looks up a clsDrawingInfo from either clsTechnicalDrawingParams or a BaseObject, through two
 * GetDrawingInfo overloads.
 */
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using System.Windows.Forms;

namespace ChartControl4.TechnicalDrawings
{
    public interface IDrawingsInfoProvider
    {
        clsDrawingInfo GetDrawingInfo(clsTechnicalDrawingParams param);
        clsDrawingInfo GetDrawingInfo(BaseObject obj);
    }
}
