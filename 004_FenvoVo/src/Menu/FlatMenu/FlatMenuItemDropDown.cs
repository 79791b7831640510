using System.Windows.Forms;
using FenvoVo.Menu.ContextMenu;

namespace FenvoVo.Menu.FlatMenu
{
    /// <summary>
    /// The drop-down that a flat menu item opens for its sub-items, at least MinWidth wide.
    /// </summary>
    public class FlatMenuItemDropDown : FlatContextMenu
    {
        private ToolStripItem _Owner;

        public FlatMenuItemDropDown(ToolStripItem owner, int minWidth)
            : base(minWidth)
        {
            _Owner = owner;
            this.RightToLeft = owner.RightToLeft;
        }

        /// <summary>
        /// The item this drop-down belongs to.
        /// </summary>
        public ToolStripItem Owner
        {
            get { return _Owner; }
        }
    }
}
