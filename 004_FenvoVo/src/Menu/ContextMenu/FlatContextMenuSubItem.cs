using System;
using System.Drawing;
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

        /// <summary>
        /// Adds a sub-item with its text, image and tag at the end of this entry's sub-items; a
        /// click on it runs the handler, where one is given.
        /// </summary>
        public FlatContextMenuSubItem AddMenuSubItem(string text, Image image, object tag, EventHandler handler)
        {
            FlatContextMenuSubItem item = new FlatContextMenuSubItem(text);
            item.Image = image;
            item.Tag = tag;
            if (handler != null)
                item.Click += handler;
            this.DropDownItems.Add(item);
            return item;
        }
    }
}
