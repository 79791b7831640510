using System;
using System.Drawing;
using Common;

namespace FenvoVo.Menu.ContextMenu
{
    /// <summary>
    /// The flat context menu that the program's screens and controls build their own menus on.
    /// </summary>
    public class InternalFlatContextMenu : FlatContextMenu
    {
        public InternalFlatContextMenu()
            : base()
        {
        }

        public InternalFlatContextMenu(int minWidth)
            : base(minWidth)
        {
        }

        /// <summary>
        /// Adds an entry with its text, image and tag at the end of the menu; a click on it runs the
        /// handler, where one is given.
        /// </summary>
        public FlatContextMenuSubItem AddMenuItem(string text, Image image, object tag, EventHandler handler)
        {
            FlatContextMenuSubItem item = new FlatContextMenuSubItem(text);
            item.Image = image;
            item.Tag = tag;
            if (handler != null)
                item.Click += handler;
            this.Items.Add(item);
            return item;
        }

        public FlatContextMenuSubItem AddMenuItem(string text, Image image)
        {
            return AddMenuItem(text, image, null, null);
        }

        /// <summary>
        /// Adds an entry with its text, image and tag that the given feature governs; a click on it
        /// runs the handler, where one is given.
        /// </summary>
        public FlatContextMenuSubItem AddMenuItemWithFeatureType(string text, Image image, object tag, EventHandler handler, FeatureType featureType)
        {
            FlatContextMenuSubItem item = AddMenuItem(text, image, tag, handler);
            item.FeatureType = featureType;
            return item;
        }
    }
}
