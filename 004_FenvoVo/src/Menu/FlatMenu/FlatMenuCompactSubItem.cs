/*
 * Sets up a compact flat-menu entry with a 20-pixel minimum height, a 50-pixel minimum width, no
 * margin and fixed content and selection padding. No image column is reserved until KeepImageSpace
 * is called.
 */
using System.Windows.Forms;
using ObtaRia;


namespace FenvoVo.Menu.FlatMenu
{
    public class FlatMenuCompactSubItem : FlatMenuSubItem
    {
        #region Constructor

        public FlatMenuCompactSubItem()
            : base()
        {
            _MinHeight = 20;
            _MinWidth = 50;
            this.Margin = new Padding(0, 0, 0, 0);
            ContentPadding = new Padding(12, 5, 10, 5);
            SelectionPadding = new Padding(7, 2, 6, 2);
            _MaintainImageSpace = false;
        }

        public void KeepImageSpace()
        {
            _MaintainImageSpace = true;
        }
        #endregion
    }
}
