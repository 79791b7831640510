/*
 * Builds the main menu for the strategy back-testing edition by overriding the base control's
 * AddNeeded_ hooks, one hook per top-level menu. Each hook that does something first fills one
 * top-level item's MenuItems with entries kept as base-class fields, in display order, and then
 * appends that item to the strip's own MenuItems. The Application, View and Tadawul hooks add
 * nothing, so those items are not attached here. The constructor adjusts one margin for Arabic,
 * and Dispose releases the optional component container.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Common;
using FenvoVo.Menu.FlatMenu;

namespace TickerChartLive.Views.Controls.MainMenu
{
    public class MainMenuStrategyBackTestingItemsControl : MainMenuAllItemsControl
    {
        /// <summary>
        /// Holds the component container; it stays null until InitializeComponent runs, and Dispose
        /// checks for that.
        /// </summary>
        System.ComponentModel.IContainer components;

        /// <summary>
        /// The base constructor runs before this body, so _MainMenuToolsItem and
        /// _MainMenuApplicationItem must already exist when these margins are read. Only the right
        /// side changes, to 10; left, top and bottom are copied from the application item. Without
        /// the Arabic flag the tools item keeps its default margin.
        /// </summary>
        public MainMenuStrategyBackTestingItemsControl()
        {
            // Keep the Arabic tools menu from sticking to the right edge of the tool strip menu.
            if (GlobalFlags.IsArabic)
                this._MainMenuToolsItem.Margin = new System.Windows.Forms.Padding(_MainMenuApplicationItem.Margin.Left, _MainMenuApplicationItem.Margin.Top, 10, _MainMenuApplicationItem.Margin.Bottom);
        }

        /// <summary>
        /// Left empty, so no Application item is added to MenuItems in this edition.
        /// </summary>
        protected override void AddNeeded_ApplicationMenuItems()
        {
        }

        protected override void AddNeeded_FileItemMenuItems()
        {
            // The open and save-as entries for a trading strategy file are split by one separator.
            // The file item goes onto the strip only after its children are in place.
            _MainMenuFileItem.MenuItems.Add(_MainMenuFileItem_OpenTradingStrategyFile);
            _MainMenuFileItem.AddSeparator();
            _MainMenuFileItem.MenuItems.Add(_MainMenuFileItem_SaveTradingStrategyAsFile);
            MenuItems.Add(_MainMenuFileItem);
        }

        protected override void AddNeeded_AddItemMenuItems()
        {
            // TRADING STRATEGY
            _MainMenuAddtem.MenuItems.Add(_MainMenuAddtem_AddTradingStrategy);
            // SEPERATOR
            _MainMenuAddtem.AddSeparator();
            // ADD ALERTS
            _MainMenuAddtem.MenuItems.Add(_MainMenuAddtem_AddBackTestingAlert);
            // The add menu is appended after the strategy and alert entries, so it reaches the
            // strip already complete.
            MenuItems.Add(_MainMenuAddtem);
        }

        /// <summary>
        /// The View and Tadawul hooks are both empty, so neither top-level item is attached by this
        /// edition.
        /// </summary>
        protected override void AddNeeded_ViewMenuItems()
        {
        }

        protected override void AddNeeded_ToolsMenuItems()
        {
            // MANAGE BACK TESTING STRATEGIES
            _MainMenuToolsItem.MenuItems.Add(_MainMenuToolsItem_AddEdit_StrategyBackTestingStrategies);
            // SEPERATOR
            _MainMenuToolsItem.AddSeparator();
            //ALERTS LIST
            _MainMenuToolsItem.MenuItems.Add(_MainMenuToolsItem_BackTestingStrategyAlerts);
            // SEPERATOR
            _MainMenuToolsItem.AddSeparator();
            // WATCHLIST
            _MainMenuToolsItem.MenuItems.Add(_MainMenuToolsItem_Watchlist);
            // SEPERATOR
            _MainMenuToolsItem.AddSeparator();
            // STRATEGIES WATCHLIST
            _MainMenuToolsItem.MenuItems.Add(_MainMenuToolsItem_StrategyWatchlist);
            // The tools menu holds four single-entry groups, with a separator between each pair
            // and none at the end.
            MenuItems.Add(_MainMenuToolsItem);
        }

        protected override void AddNeeded_TadawulMenuItems()
        {
        }

        /// <summary>
        /// The connection menu reuses the connect and disconnect entries that carry the MyAccount
        /// prefix in their field names. No separator sits between them.
        /// </summary>
        protected override void AddNeeded_ConnectionMenuItems()
        {
            // CONNECT
            _MainMenuConnectionItem.MenuItems.Add(_MainMenuMyAccountItem_Connect);
            // DISCONNECT
            _MainMenuConnectionItem.MenuItems.Add(_MainMenuMyAccountItem_Disconnect);
            MenuItems.Add(_MainMenuConnectionItem);
        }

        protected override void AddNeeded_MyAccountMenuItems()
        {
            // POINTS
            _MainMenuMyAccountItem.MenuItems.Add(_MainMenuMyAccountItem_UserPoints);
            // CURRENT SUBSCRIPTION
            _MainMenuMyAccountItem.MenuItems.Add(_MainMenuMyAccountItem_CurrentSubscriptions);
            // RENEW
            _MainMenuMyAccountItem.MenuItems.Add(_MainMenuMyAccountItem_RenewSubscriptions);
            // ACCOUNT INFO
            _MainMenuMyAccountItem.MenuItems.Add(_MainMenuMyAccountItem_AccountInfo);
            // On Mac the video library entry is skipped, so the account menu ends at account info.
            if (!GlobalFlags.IsMac)
            {
                // VIDEO LIBRARY
                _MainMenuMyAccountItem.MenuItems.Add(_MainMenuMyAccountItem_VideoLibrary);
            }
            MenuItems.Add(_MainMenuMyAccountItem);
        }

        protected override void AddNeeded_SettingMenuItems()
        {
            // FONT SIZE
            _MainMenuSettingsItem.MenuItems.Add(_MainMenuSettingsItem_ApplicationFont);
            // The five font sizes, from Small to XXlarge, become the submenu of the font entry,
            // which has already been placed under Settings.
            _MainMenuSettingsItem_ApplicationFont.MenuItems.Add(_MainMenuSettingsItem_ApplicationFont_Small);
            _MainMenuSettingsItem_ApplicationFont.MenuItems.Add(_MainMenuSettingsItem_ApplicationFont_Normal);
            _MainMenuSettingsItem_ApplicationFont.MenuItems.Add(_MainMenuSettingsItem_ApplicationFont_Large);
            _MainMenuSettingsItem_ApplicationFont.MenuItems.Add(_MainMenuSettingsItem_ApplicationFont_Xlarge);
            _MainMenuSettingsItem_ApplicationFont.MenuItems.Add(_MainMenuSettingsItem_ApplicationFont_XXlarge);
            // SEPERATOR
            _MainMenuSettingsItem.AddSeparator();
            // THEME
            _MainMenuSettingsItem.MenuItems.Add(_MainMenuSettingsItem_ApplicationTheme);
            // SEPERATOR
            _MainMenuSettingsItem.AddSeparator();
            // LANGUAGE
            _MainMenuSettingsItem.MenuItems.Add(_MainMenuSettingsItem_ChangeLanguage);
            // SEPERATOR
            _MainMenuSettingsItem.AddSeparator();

            // INTERNENT CONNECTION SETUP
            _MainMenuSettingsItem.MenuItems.Add(_MainMenuSettingsItem_InternetConnection);
            // SEPERATOR
            _MainMenuSettingsItem.AddSeparator();

            // APPLICATION SETTINGS
            _MainMenuSettingsItem.MenuItems.Add(_MainMenuSettingsItem_ApplicationSettings);
            MenuItems.Add(_MainMenuSettingsItem);
        }

        /// <summary>
        /// The first gap in this menu is the named technical-support separator item added through
        /// MenuItems. The later gaps come from AddSeparator.
        /// </summary>
        protected override void AddNeeded_HelpMenuItems()
        {
            // TECHNICAL SUPPORT
            _MainMenuHelpItem.MenuItems.Add(_MainMenuHelpItem_TechnicalSupport);
            // TECHNICAL SUPPORT SEPERATOR
            _MainMenuHelpItem.MenuItems.Add(_MainMenuHelpItem_TechnicalSupport_Seperator);
            // REMOTE SUPPORT
            _MainMenuHelpItem.MenuItems.Add(_MainMenuHelpItem_RemoteSupport);
            // SEPERATOR
            _MainMenuHelpItem.AddSeparator();
            // VIDEO TUTORIALS
            _MainMenuHelpItem.MenuItems.Add(_MainMenuHelpItem_VideoTutorials);
            // SEPERATOR
            _MainMenuHelpItem.AddSeparator();

            // SECURING TRADING STRATEGY
            _MainMenuHelpItem.MenuItems.Add(_MainMenuHelpItem_SecuringTradingStrategy);
            // This separator closes the strategy-securing group, so upgrade and about stand
            // together at the end.
            _MainMenuHelpItem.AddSeparator();

            // UPGRADE
            _MainMenuHelpItem.MenuItems.Add(_MainMenuHelpItem_Upgrade);
            // ABOUT
            _MainMenuHelpItem.MenuItems.Add(_MainMenuHelpItem_AboutTickerChartLive);
            MenuItems.Add(_MainMenuHelpItem);
        }

        /// <summary>
        /// Creates the container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        protected override void Dispose(bool disposing)
        {
            // Both checks matter. When disposing is false, managed objects are left alone, and
            // components is null unless InitializeComponent ran.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs on every path, so the base control's own cleanup always happens.
            base.Dispose(disposing);
        }
    }
}
