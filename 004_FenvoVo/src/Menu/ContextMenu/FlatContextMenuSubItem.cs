using FenvoVo.Menu.FlatMenu;

namespace FenvoVo.Menu.ContextMenu
{
    /// <summary>
    /// Entry of a flat context menu; its sub-items open to the side.
    /// </summary>
    public class FlatContextMenuSubItem : FlatMenuSubItem
    {
        public FlatContextMenuSubItem()
            : base()
        {
        }

        public FlatContextMenuSubItem(string text)
            : base(text)
        {
        }
    }
}
