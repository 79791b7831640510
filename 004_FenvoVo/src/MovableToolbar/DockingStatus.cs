/*
 * Three drag states numbered 0 to 2, with NoDragging last.
 */
namespace FenvoVo.MovableToolbar
{
    public enum DockingStatus { DraggingForm, DraggingBar, NoDragging }

}
