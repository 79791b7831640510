using System;

namespace FenvoVo.Menu.ContextMenu
{
    /// <summary>
    /// Title row of a flat context menu (a company's name, the workspace's name, the user's name):
    /// drawn like the other entries with its own text colours and font, but clicking it does nothing.
    /// </summary>
    public class FlatContextMenuSubItemHeader : FlatContextMenuSubItem
    {
        protected override void OnClick(EventArgs e)
        {
        }
    }
}
