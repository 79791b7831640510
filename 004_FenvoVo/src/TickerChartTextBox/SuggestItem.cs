/*
 * Autocomplete items that decide for themselves whether to show for the typed fragment.
 * MethodAutocompleteItem matches only the text after the fragment's last dot and stores the text
 * before it, so GetTextForReplace uses whatever the most recent Compare call stored. SuggestItem
 * shows for every fragment.
 */
using System;
using System.Windows.Forms;
#pragma warning disable

namespace FenvoVo.TickerChartTextBox
{
    public class MethodAutocompleteItem : AutocompleteItem
    {
        private string firstPart;
        private string lowercaseText;

        public MethodAutocompleteItem(string text)
            : base(text)
        {
            this.lowercaseText = Text.ToLower();
        }

        public override CompareResult Compare(string fragmentText)
        {
            // Example: "list.Ad" gives i = 4, lastPart "Ad" and firstPart "list". An item "Add"
            // starts with "Ad", so it is VisibleAndSelected and is replaced by "list.Add". A
            // fragment without a dot hides the item and keeps the earlier firstPart.
            var i = fragmentText.LastIndexOf('.');
            if (i < 0)
            {
                return CompareResult.Hidden;
            }

            string lastPart = fragmentText.Substring(i + 1);
            firstPart = fragmentText.Substring(0, i);

            if (lastPart == "")
            {
                return CompareResult.Visible;
            }

            if (Text.StartsWith(lastPart, StringComparison.InvariantCultureIgnoreCase))
            {
                return CompareResult.VisibleAndSelected;
            }

            if (this.lowercaseText.Contains(lastPart.ToLower()))
            {
                return CompareResult.Visible;
            }

            return CompareResult.Hidden;
        }

        public override string GetTextForReplace()
        {
            return firstPart + "." + Text;
        }
    }

    public class SuggestItem : AutocompleteItem
    {
        public SuggestItem(string text, int imageIndex)
            : base(text, imageIndex)
        {
        }

        public override CompareResult Compare(string fragmentText)
        {
            return CompareResult.Visible;
        }
    }
}
