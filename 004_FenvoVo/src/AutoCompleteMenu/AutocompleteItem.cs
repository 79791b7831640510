using Common;

namespace FenvoVo.AutoCompleteMenu
{
    /// <summary>
    /// One entry of the drop-down menu: Text goes into the text box, MenuText is what the list
    /// shows.
    /// </summary>
    public class AutocompleteItem
    {
        private string menuText;

        public AutocompleteItem(string text)
        {
            Text = text;
        }

        public string Text { get; set; }

        public string MenuText
        {
            get { return menuText ?? Text; }
            set { menuText = value; }
        }

        /// <summary>
        /// Font the list draws this item with; the menu's own font when null.
        /// </summary>
        public FontMapper CustomFont { get; set; }

        /// <summary>
        /// Shown and preselected when Text starts with the fragment, ignoring case.
        /// </summary>
        public virtual CompareResult Compare(string fragmentText)
        {
            if (Text.StartsWith(fragmentText, System.StringComparison.InvariantCultureIgnoreCase) && Text != fragmentText)
            {
                return CompareResult.VisibleAndSelected;
            }

            return CompareResult.Hidden;
        }

        public virtual string GetTextForReplace()
        {
            return Text;
        }

        public override string ToString()
        {
            return MenuText;
        }
    }
}
