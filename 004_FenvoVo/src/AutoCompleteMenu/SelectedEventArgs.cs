using System;
using System.Windows.Forms;

namespace FenvoVo.AutoCompleteMenu
{
    public class SelectedEventArgs : EventArgs
    {
        public SelectedEventArgs(AutocompleteItem item, Control control)
        {
            Item = item;
            Control = control;
        }

        /// <summary>
        /// The picked item.
        /// </summary>
        public AutocompleteItem Item { get; private set; }

        /// <summary>
        /// The text box the item was put into.
        /// </summary>
        public Control Control { get; private set; }
    }
}
