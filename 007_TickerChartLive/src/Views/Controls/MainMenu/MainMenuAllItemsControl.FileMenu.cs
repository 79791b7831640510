/*
 * Builds the main menu's top-level File entry and two sub-items for saving and opening a trading
 * strategy, styling each from ObtaRia.Main.CurrentTheme and attaching click handlers.
 * BuildFileItemMenu stores the new items in fields of this partial class. It calls
 * AddNeeded_FileItemMenuItems only after all three fields are assigned.
 */
using System.Net.NetworkInformation;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using FenvoVo.Menu.FlatMenu;
using TickerChartInd;
using TickerChartLive.Services;
using TickerChartLive.Services.TextTranslation;
using ObtaRia;

namespace TickerChartLive.Views.Controls.MainMenu
{
    public abstract partial class MainMenuAllItemsControl : FlatMenu
    {
        /// <summary>
        /// Each call creates new item objects and overwrites the three fields, so any earlier
        /// instances are no longer referenced by them.
        /// </summary>
        private void BuildFileItemMenu()
        {

            // The top-level item uses the MainMenu_FlatMenuItem theme values and Header2Font,
            // while the sub-items below use the MainMenu_FlatMenuSubItem values and NormalFont.
            this._MainMenuFileItem = new FlatMenuItem();
            // The displayed text is passed through TcTextTranslation.ArabizingFormText with a
            // numeric argument, as is the text of each sub-item.
            this._MainMenuFileItem.ItemText = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(757968624 ^ 757962188), 146);
            // Colours and images are read from the current theme once, when the item is built.
            this._MainMenuFileItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_ForeColor;
            this._MainMenuFileItem.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_ForeColor_MouseEnter;
            this._MainMenuFileItem.TextFont = ObtaRia.Main.CurrentTheme.Header2Font;
            this._MainMenuFileItem.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_File;
            this._MainMenuFileItem.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_File_MouseEnter;
            // Padding.Empty sets the top-level item's margin to zero on all sides.
            this._MainMenuFileItem.Margin = Padding.Empty;
            this._MainMenuFileItem_SaveTradingStrategyAsFile = new FlatMenuSubItem();
            this._MainMenuFileItem_SaveTradingStrategyAsFile.ItemText = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1163703703 ^ 1163693739), 144);
            this._MainMenuFileItem_SaveTradingStrategyAsFile.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this._MainMenuFileItem_SaveTradingStrategyAsFile.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            this._MainMenuFileItem_SaveTradingStrategyAsFile.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this._MainMenuFileItem_SaveTradingStrategyAsFile.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_SavePage;
            this._MainMenuFileItem_SaveTradingStrategyAsFile.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_SavePage_MouseEnter;
            // Clicking this sub-item runs MBI_SaveTradingStrategyAsFile_Activate.
            this._MainMenuFileItem_SaveTradingStrategyAsFile.Click += this.MBI_SaveTradingStrategyAsFile_Activate;
            this._MainMenuFileItem_OpenTradingStrategyFile = new FlatMenuSubItem();
            this._MainMenuFileItem_OpenTradingStrategyFile.ItemText = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288141575), 145);
            this._MainMenuFileItem_OpenTradingStrategyFile.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this._MainMenuFileItem_OpenTradingStrategyFile.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            this._MainMenuFileItem_OpenTradingStrategyFile.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this._MainMenuFileItem_OpenTradingStrategyFile.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_OpenPage;
            this._MainMenuFileItem_OpenTradingStrategyFile.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_OpenPage_MouseEnter;
            // Clicking this sub-item runs MBI_OpenTradingStrategyFile_Activate.
            this._MainMenuFileItem_OpenTradingStrategyFile.Click += this.MBI_OpenTradingStrategyFile_Activate;
            // Called last, once the top-level item and both sub-item fields are set.
            AddNeeded_FileItemMenuItems();
        }
    }
}
