/*
 * Attaches the themed autocomplete menu to a shown text box, types "ra" and opens it, then checks
 * which items it lists and focuses, and that Enter raises Selected, copies the item's text into
 * the box and hides the host.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FenvoVo.AutoCompleteMenu;
using ObtaRia;
using Xunit;

namespace TickerChart.Tests
{
    // Part 004's autocomplete drop-down: filtering by the typed fragment and picking by key.
    public class AutoCompleteTests
    {
        public AutoCompleteTests()
        {
            // xUnit builds a new instance for each test, so the theme is set before any menu is
            // made.
            Main.SetTheme(ApplicationTheme.DarkTheme);
        }

        /// <summary>
        /// OnKeyDown is protected; this subclass exposes it so a key press can be raised without
        /// real input.
        /// </summary>
        private class KeyTextBox : TextBox
        {
            public void PressKey(Keys key)
            {
                OnKeyDown(new KeyEventArgs(key));
            }
        }

        [Fact]
        public void MenuListsItemsContainingTheFragmentPreselectsThePrefixMatchAndEnterPicksIt()
        {
            using (var form = new Form())
            using (var menu = new AutocompleteThemeMenu())
            {
                var textBox = new KeyTextBox();
                form.Controls.Add(textBox);
                form.Show();
                menu.SetAutocompleteItems(new List<AutocompleteItem>
                {
                    new SubstringAutocompleteItem("Saudi Aramco", "Saudi Aramco"),
                    new SubstringAutocompleteItem("Riyad Bank", "Riyad Bank"),
                    new SubstringAutocompleteItem("Rabigh Refining", "Rabigh Refining"),
                });
                menu.SetAutocompleteMenu(textBox, menu);
                AutocompleteItem picked = null;
                menu.Selected += (sender, e) => picked = e.Item;

                textBox.Text = "ra";
                menu.Show(textBox, false);

                // Matching ignores case and finds the fragment anywhere: "Aramco" holds "ra",
                // "Rabigh" starts with it, "Riyad Bank" has none; the given order is kept.
                Assert.Equal(new[] { "Saudi Aramco", "Rabigh Refining" }, menu.ListView.VisibleItems.Select(item => item.Text));
                // Only "Rabigh Refining" starts with the fragment, so it is focused though listed
                // second.
                Assert.Equal("Rabigh Refining", menu.ListView.FocussedItem.Text);

                textBox.PressKey(Keys.Enter);

                Assert.Equal("Rabigh Refining", picked.Text);
                Assert.Equal("Rabigh Refining", textBox.Text);
                Assert.False(menu.Host.Visible);
            }
        }
    }
}
