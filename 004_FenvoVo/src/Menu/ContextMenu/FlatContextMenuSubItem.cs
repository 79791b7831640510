using System;
using System.Drawing;
using Common;
using FenvoVo.Menu.FlatMenu;

namespace FenvoVo.Menu.ContextMenu
{
    /// <summary>
    /// Entry of a flat context menu; its sub-items open to the side.
    /// </summary>
    public class FlatContextMenuSubItem : FlatMenuSubItem
    {
        private bool _WithoutImageSpacing;

        public FlatContextMenuSubItem()
            : base()
        {
        }

        public FlatContextMenuSubItem(string text)
            : base(text)
        {
        }

        /// <summary>
        /// An entry without image spacing keeps no slot for an image it does not have, so its
        /// text starts at its left edge.
        /// </summary>
        public override Size MinImageSize
        {
            get { return _WithoutImageSpacing ? Size.Empty : base.MinImageSize; }
        }

        public void RemoveImageSpacing()
        {
            _WithoutImageSpacing = true;
        }

        /// <summary>
        /// Adds a sub-item with its text, image and tag at the end of this entry's sub-items; a
        /// click on it runs the handler, where one is given.
        /// </summary>
        public FlatContextMenuSubItem AddMenuSubItem(string text, Image image, object tag, EventHandler handler)
        {
            FlatContextMenuSubItem item = NewSubItem(text, image, tag, handler);
            MenuItems.Add(item);
            return item;
        }

        /// <summary>
        /// Adds a sub-item with its text and tag, keeping no image slot; a click on it runs the
        /// handler, where one is given.
        /// </summary>
        public FlatContextMenuSubItem AddMenuSubItemWithoutImageSpacing(string text, object tag, EventHandler handler)
        {
            FlatContextMenuSubItem item = NewSubItem(text, null, tag, handler);
            item.RemoveImageSpacing();
            MenuItems.Add(item);
            return item;
        }

        /// <summary>
        /// Adds a sub-item with its text, image and tag that the given feature governs; a click on
        /// it runs the handler, where one is given.
        /// </summary>
        public FlatContextMenuSubItem AddMenuSubItemWithFeatureType(string text, Image image, object tag, EventHandler handler, FeatureType featureType)
        {
            FlatContextMenuSubItem item = NewSubItem(text, image, tag, handler);
            item.FeatureType = featureType;
            MenuItems.Add(item);
            return item;
        }

        private static FlatContextMenuSubItem NewSubItem(string text, Image image, object tag, EventHandler handler)
        {
            FlatContextMenuSubItem item = new FlatContextMenuSubItem(text);
            item.ItemImage = image;
            item.Tag = tag;
            if (handler != null)
                item.Click += handler;
            return item;
        }
    }
}
