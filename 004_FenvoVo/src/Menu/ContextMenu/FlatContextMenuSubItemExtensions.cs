using System;
using System.Drawing;

namespace FenvoVo.Menu.ContextMenu
{
    public static class FlatContextMenuSubItemExtensions
    {
        /// <summary>
        /// Adds a sub-item with its text, image and tag to the entry and returns it; a click on it
        /// runs the handler, where one is given.
        /// </summary>
        public static FlatContextMenuSubItem AddMenuSubItem(this FlatContextMenuSubItem parent, string text, Image image, object tag, EventHandler handler)
        {
            FlatContextMenuSubItem item = new FlatContextMenuSubItem(text);
            item.ItemImage = image;
            item.Tag = tag;
            if (handler != null)
                item.Click += handler;
            parent.MenuItems.Add(item);
            return item;
        }
    }
}
