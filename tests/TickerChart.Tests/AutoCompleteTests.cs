using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Common.Interfaces;
using Common.Market;
using FenvoVo.AutoCompleteMenu;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.ToolTips;
using ObtaRia;
using Xunit;

namespace TickerChart.Tests
{
    // Part 004's autocomplete drop-down: filtering by the typed fragment and picking by key.
    public class AutoCompleteTests
    {
        public AutoCompleteTests()
        {
            Main.SetTheme(ApplicationTheme.DarkTheme);
        }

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

                Assert.Equal(new[] { "Saudi Aramco", "Rabigh Refining" }, menu.ListView.VisibleItems.Select(item => item.Text));
                Assert.Equal("Rabigh Refining", menu.ListView.FocussedItem.Text);

                textBox.PressKey(Keys.Enter);

                Assert.Equal("Rabigh Refining", picked.Text);
                Assert.Equal("Rabigh Refining", textBox.Text);
                Assert.False(menu.Host.Visible);
            }
        }

        private class NoCompanies : ISearchBox
        {
            public Dictionary<string, SearchableCompanyInfo> GetAllSearchableCompanies() { return new Dictionary<string, SearchableCompanyInfo>(); }
            public List<MarketRowInfo> GetAllMarkets() { return new List<MarketRowInfo>(); }
            public List<string> GetSearchBoxToolTipSelectedMarkets() { return new List<string>(); }
            public void UpdateSearchBoxToolTipSelectedMarkets(List<string> selectedMarkets) { }
            public void ShowDelaydCompanyToolTip(string companySymbol, Control parentControl, Rectangle relativeBounds) { }
        }

        [Fact]
        public void CompanySearchBoxSearchesEveryTypedCharacter()
        {
            SearchCompanyService.Instance.Init(new NoCompanies());
            using (var form = new Form())
            using (var box = new CustomAutoCompleteTextBoxControl())
            {
                form.Controls.Add(box);
                form.Show();
                MethodInfo keyPress = typeof(CustomAutoCompleteTextBoxControl).GetMethod("SearchTextBox_KeyPress", BindingFlags.Instance | BindingFlags.NonPublic);
                foreach (char typed in "SAB")
                    keyPress.Invoke(box, new object[] { new KeyPressEventArgs(typed) });

                SearchByCompanyInfoToolTip picker = SearchByCompanyInfoToolTip.Instance(ExcludedCompanies.None);
                Assert.Equal("SAB", picker.SelectedSymbol);
                picker.Dispose();
            }
        }

        // The tool-strip host passes on the company its box picks and the box's clear request.
        [Fact]
        public void ToolStripHostPassesOnThePickedCompanyAndTheClearRequest()
        {
            using (var host = new CustomAutoCompleteTextBoxHost())
            {
                CompanyRowInfo picked = null;
                bool cleared = false;
                host.ItemSelected += company => picked = company;
                host.ClearRequested += () => cleared = true;
                var aramco = new CompanyRowInfo("2222.SMP", "0", null, null, "Saudi Aramco", "Saudi Aramco", "2222", "", "");
                MethodInfo selected = typeof(CustomAutoCompleteTextBoxControl).GetMethod("SearchByCompanyInfoToolTip_CompanySelected", BindingFlags.Instance | BindingFlags.NonPublic);
                MethodInfo clear = typeof(CustomAutoCompleteTextBoxControl).GetMethod("SearchByCompanyInfoToolTip_ClearRequested", BindingFlags.Instance | BindingFlags.NonPublic);

                selected.Invoke(host.Control, new object[] { aramco });
                clear.Invoke(host.Control, null);

                Assert.Same(aramco, picked);
                Assert.True(cleared);
            }
        }
    }
}
