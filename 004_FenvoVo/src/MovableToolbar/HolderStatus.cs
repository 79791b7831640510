/*
 * Five states numbered 0 to 4 in declaration order, with Fake as 0.
 */
namespace FenvoVo.MovableToolbar
{
    public enum HolderStatus
    {
        Fake,
        DraggedAtIndex0,
        Alone,
        DragAndArrange,
        Arrange
    }

}
