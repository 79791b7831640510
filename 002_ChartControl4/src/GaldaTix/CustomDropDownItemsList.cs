/*
 * An item collection whose Add puts items into a split button's drop-down list instead of into
 * itself, then raises ItemAdded with the new item.
 */
using System.Windows.Forms;

using Common;

namespace ChartControl4.GaldaTix
{
    public class CustomDropDownItemsList : ToolStripItemCollection
    {
        private ToolStripSplitButton owner;

        public delegate void ItemAddedEventHandler(object sender, ToolStripItem item);

        public CustomDropDownItemsList(ToolStrip owner, ToolStripItem[] values, ToolStripSplitButton col)
            : base(owner, values)
        {
            this.owner = col;
        }

        ItemAddedEventHandler ItemAddedField;

        public event ItemAddedEventHandler ItemAdded
        {
            add
            {
                ItemAddedField += value;
            }
            remove
            {
                ItemAddedField -= value;
            }
        }

        /// <summary>
        /// Declared with new rather than override, so calls made through a ToolStripItemCollection
        /// reference run the base Add and raise no ItemAdded.
        /// </summary>
        public new void Add(ToolStripItem value)
        {
            owner.DropDownItems.Add(value);
        
            OnItemAdded(value);
        }

        protected virtual void OnItemAdded(ToolStripItem item)
        {
            if (ItemAddedField != null)
                ItemAddedField(this, item);
        }

    }
}
