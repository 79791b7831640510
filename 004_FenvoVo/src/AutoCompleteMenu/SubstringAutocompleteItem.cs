namespace FenvoVo.AutoCompleteMenu
{
    /// <summary>
    /// Item shown when its text contains the fragment anywhere, ignoring case; a prefix match is
    /// preselected.
    /// </summary>
    public class SubstringAutocompleteItem : AutocompleteItem
    {
        private readonly string lowercaseText;

        public SubstringAutocompleteItem(string text, string menuText)
            : base(text)
        {
            MenuText = menuText;
            lowercaseText = text.ToLower();
        }

        public override CompareResult Compare(string fragmentText)
        {
            string lowercaseFragment = fragmentText.ToLower();
            if (lowercaseText.StartsWith(lowercaseFragment))
            {
                return CompareResult.VisibleAndSelected;
            }

            if (lowercaseText.Contains(lowercaseFragment))
            {
                return CompareResult.Visible;
            }

            return CompareResult.Hidden;
        }
    }
}
