/*
 * Builds the item list of an autocomplete menu for a formula editor from five optional name lists:
 * static functions, instance functions, indicators, formulas and parameters. The constructor
 * styles the given menu and its list view from Main.CurrentTheme, including an image array that
 * items refer to by index. UpdateList walks the five lists in a fixed order, skips any name
 * already taken regardless of case, and hands the finished list to the menu in one call. The lists
 * can be assigned in any order, but they only reach the menu when UpdateList runs; a null list is
 * simply skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.TickerChartTextBox;
using ObtaRia;
using TickerChartInd;
using r = ConvUtils.SpiderMonkey;
using Main = ObtaRia.Main;

namespace ChartControl4.GaldaTix.Coding
{
    public class FormulaKeywordsMenuList
    {
        /// <summary>
        /// The order in which UpdateList reads these lists decides which kind wins when the same
        /// name appears in more than one list.
        /// </summary>
        private List<string> m_StaticFunctions;
        private List<string> m_InstanceFunctions;
        private List<string> m_Indicators;
        private List<string> m_Formulas;
        private List<string> m_Parameters;
        private AutocompleteMenu m_menu;
        private AutocompleteListView m_menuItems;

        #region properties
        public List<string> StaticFunctions
        {
            get { return m_StaticFunctions; }
            set { m_StaticFunctions = value; }
        }

        public List<string> InstanceFunctions
        {
            get { return m_InstanceFunctions; }
            set { m_InstanceFunctions = value; }
        }

        public List<string> Indicators
        {
            get { return m_Indicators; }
            set { m_Indicators = value; }
        }

        public List<string> Formulas
        {
            get { return m_Formulas; }
            set { m_Formulas = value; }
        }

        public List<string> Parameters
        {
            get { return m_Parameters; }
            set { m_Parameters = value; }
        }
        #endregion


        /// <summary>
        /// Colors, brushes and pens are read from the current theme once, here, so the styling
        /// reflects the theme active at construction time.
        /// </summary>
        public FormulaKeywordsMenuList(AutocompleteMenu menu) 
        {
            r.bp.bca(); 
            m_menu = menu;
            m_menu.Margin = new Padding(0, 0, 0, 0);
            m_menuItems = menu.Items;
            m_menuItems.BackColor = Main.CurrentTheme.AutoCompleteTextBox_BackColor;
            // The positions in this array match the second argument given to each AutocompleteItem
            // in UpdateList: 0 for both kinds of function, 1 for indicators, 2 for formulas and 3
            // for parameters.
            m_menuItems.Images = new Image[] 
            {
                Main.CurrentTheme.IndicatorBuilder_AutoComplete_Function,
                Main.CurrentTheme.IndicatorBuilder_AutoComplete_Indicator,
                Main.CurrentTheme.IndicatorBuilder_AutoComplete_Formulas,
                Main.CurrentTheme.IndicatorBuilder_AutoComplete_Parameters 
            };
            m_menuItems.ItemTextBrush = new SolidBrush(Main.CurrentTheme.IndicatorBuilder_Editor_TextColor);
            m_menuItems.SelectionHighlightStartColor = Main.CurrentTheme.ListBox_HoverItem_BackColor1;
            m_menuItems.SelectionHighlightEndColor = Main.CurrentTheme.ListBox_HoverItem_BackColor2;
            m_menuItems.SelectionHighlightBorderPen = new Pen(Main.CurrentTheme.MenuItem_MouseHover_BorderColor);
            m_menuItems.ItemHoverBorderPen = new Pen(Main.CurrentTheme.Chart_ObjectTree_ControlHoverBorderColor);

        }

        /// <summary>
        /// Rebuilds the full menu contents from the current lists. For example, with
        /// StaticFunctions {"Max"} and Indicators {"MAX", "RSI"}, the result is Max with image 0
        /// and RSI with image 1. "MAX" is dropped because "Max" was already added, so the function
        /// icon is kept.
        /// </summary>
        public void UpdateList()
        {
            List<AutocompleteItem> lstItems = new List<AutocompleteItem>();

            // Records every name added so far, so that later duplicates from any list are rejected
            // using an ordinal, case-insensitive comparison. Within one list, the first spelling
            // of a name is the one shown.
            TickerChartInd.FormulaCreator.CaseInsensitiveList lstCaseInsensitive = new TickerChartInd.FormulaCreator.CaseInsensitiveList();
            //add function names
            if (StaticFunctions != null)
            {
                foreach (string item in StaticFunctions)
                {
                    if (!lstCaseInsensitive.Contains(item, StringComparison.OrdinalIgnoreCase))
                    {
                        AutocompleteItem autoItem = new AutocompleteItem(item, 0);
                        lstItems.Add(autoItem);
                        lstCaseInsensitive.Add(item);
                    }
                }
            }
            // Instance functions use the same image index as static functions. A name found in
            // both lists appears once, taken from StaticFunctions.
            if (InstanceFunctions != null)
            {
                //add function names
                foreach (string item in InstanceFunctions)
                {
                    if (!lstCaseInsensitive.Contains(item, StringComparison.OrdinalIgnoreCase))
                    {
                        AutocompleteItem autoItem = new AutocompleteItem(item, 0);
                        lstItems.Add(autoItem);
                        lstCaseInsensitive.Add(item);
                    }
                }
            }
            if (Indicators != null)
            {
                //add indicators names
                foreach (string item in Indicators)
                {
                    if (!lstCaseInsensitive.Contains(item, StringComparison.OrdinalIgnoreCase))
                    {
                        AutocompleteItem autoItem = new AutocompleteItem(item, 1);
                        lstItems.Add(autoItem);
                        lstCaseInsensitive.Add(item);
                    }
                }
            }
            if (Formulas != null)
            {
                //add formulas nodes names
                foreach (string item in Formulas)
                {
                    if (!lstCaseInsensitive.Contains(item, StringComparison.OrdinalIgnoreCase))
                    {
                        AutocompleteItem autoItem = new AutocompleteItem(item, 2);
                        lstItems.Add(autoItem);
                        lstCaseInsensitive.Add(item);
                    }
                }
            }
            if (Parameters != null)
            {
                //add parameters nodes names
                foreach (string item in Parameters)
                {
                    if (!lstCaseInsensitive.Contains(item, StringComparison.OrdinalIgnoreCase))
                    {
                        AutocompleteItem autoItem = new AutocompleteItem(item, 3);
                        lstItems.Add(autoItem);
                        lstCaseInsensitive.Add(item);
                    }
                }
            }
            // Replaces the menu's items with the whole new set in one call. If every list is null
            // or empty, the menu is given an empty list.
            m_menuItems.SetAutocompleteItems(lstItems);
        }

    }
}
