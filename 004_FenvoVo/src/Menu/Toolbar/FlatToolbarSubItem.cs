/*
 * Toolbar dropdown entry with a 20-pixel minimum height, 50-pixel minimum width, no margin, fixed
 * paddings and no image column. KeepImageSpace, which AddToolbarSubItem calls when given an image,
 * turns that column back on.
 */
using System.Windows.Forms;
using ObtaRia;

namespace FenvoVo.Menu.Toolbar
{
    public class FlatToolbarSubItem : FlatMenu.FlatMenuSubItem
    {
        #region Constructor
        public FlatToolbarSubItem() 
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
