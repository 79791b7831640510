/*
 * Two values, Start (0) and End (1); Left and FirstLeft both alias Start.
 */
namespace FenvoVo.CustomControls.TreeView
{
    public enum ControlPosition
    {
        Start,
        End,
        Left = Start,
        FirstLeft = Start
    }
}
