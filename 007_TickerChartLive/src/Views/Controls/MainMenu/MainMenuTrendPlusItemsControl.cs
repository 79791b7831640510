/*
 * Builds the main menu for the TrendPlus edition through the same AddNeeded_ hooks as the
 * back-testing menu, with each hook filling one top-level item before appending it to MenuItems.
 * Unlike that menu, page commands go into an application menu through ApplicationMenuItems, while
 * the File, View and Tadawul hooks add nothing. Shortcut text from UIHotKey is attached to the
 * save, save-as and new-chart entries after their menus are built. On Mac builds a few entries are
 * dropped together with their separators, and Dispose releases the optional component container.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Common;
using FenvoVo.Menu.ApplicationMenu;
using FenvoVo.Menu.FlatMenu;

namespace TickerChartLive.Views.Controls.MainMenu
{
    public class MainMenuTrendPlusItemsControl : MainMenuAllItemsControl
    {
        /// <summary>
        /// Stays null until InitializeComponent creates it; Dispose checks for that.
        /// </summary>
        System.ComponentModel.IContainer components;

        protected override void AddNeeded_ApplicationMenuItems()
        {
            // Page entries go into ApplicationMenuItems, not MenuItems, because the application
            // item keeps its own collection for them.
            _MainMenuApplicationItem.ApplicationMenuItems.Add(_MainMenuApplicationItem_NewPage);
            _MainMenuApplicationItem.ApplicationMenuItems.Add(_MainMenuApplicationItem_OpenPage);
            _MainMenuApplicationItem.ApplicationMenuItems.Add(_MainMenuApplicationItem_ReloadPage);

            _MainMenuApplicationItem.ApplicationMenuItems.Add(_MainMenuApplicationItem_SavePage);
            _MainMenuApplicationItem.ApplicationMenuItems.Add(_MainMenuApplicationItem_SavePageAs);

            _MainMenuApplicationItem.ApplicationMenuItems.Add(_MainMenuApplicationItem_CloseAllWindows);

            // A named separator item splits the page commands from about, cloud workspace, close
            // and settings.
            _MainMenuApplicationItem.ApplicationMenuItems.Add(_MainMenuApplicationItem_SperatorItem_2);
            _MainMenuApplicationItem.ApplicationMenuItems.Add(_MainMenuApplicationItem_AboutTickerChart);
            _MainMenuApplicationItem.ApplicationMenuItems.Add(_MainMenuApplicationItem_OpenCloudWorkSpace);
            _MainMenuApplicationItem.ApplicationMenuItems.Add(_MainMenuApplicationItem_Close);

            _MainMenuApplicationItem.ApplicationMenuItems.Add(_MainMenuApplicationItem_Settings);

            MenuItems.Add(_MainMenuApplicationItem);

            // The save and save-as entries receive their shortcut text only after the application
            // item has been attached to the strip.
            AddShortcutTextToMenu_SavePage();
            AddShortcutTextToMenu_SaveAsPage();
        }

        /// <summary>
        /// Left empty, so this edition attaches no File menu; open and save are reached through the
        /// page entries above.
        /// </summary>
        protected override void AddNeeded_FileItemMenuItems()
        {
        }

        protected override void AddNeeded_AddItemMenuItems()
        {
            // The chart entry is a submenu with two children, new chart and chart from file. Only
            // new chart gets shortcut text, below.
            _MainMenuAddtem.MenuItems.Add(_MainMenuAddtem_Chart);

            _MainMenuAddtem_Chart.MenuItems.Add(_MainMenuAddtem_ChartNew);
            _MainMenuAddtem_Chart.MenuItems.Add(_MainMenuAddtem_ChartFromFile);

            MenuItems.Add(_MainMenuAddtem);

            AddShortcutTextToMenu_NewChart();
        }

        /// <summary>
        /// Left empty, even though two entries whose field names carry the View prefix are placed
        /// under Tools below.
        /// </summary>
        protected override void AddNeeded_ViewMenuItems()
        {
        }

        protected override void AddNeeded_ToolsMenuItems()
        {
            _MainMenuToolsItem.MenuItems.Add(_MainMenuToolsItem_Watchlist);

            _MainMenuToolsItem.AddSeparator();
            // One separator sets the watchlist apart from alerts, alerts log and analysis center.
            // The last two use fields with the View prefix but appear here under Tools.
            _MainMenuToolsItem.MenuItems.Add(_MainMenuToolsItem_Alerts);
            _MainMenuToolsItem.MenuItems.Add(_MainMenuViewItem_Alerts_Log);
            _MainMenuToolsItem.MenuItems.Add(_MainMenuViewItem_AnalysisCenter);


            MenuItems.Add(_MainMenuToolsItem);
        }

        protected override void AddNeeded_TadawulMenuItems()
        {
        }

        protected override void AddNeeded_ConnectionMenuItems()
        {
            // Connect and disconnect reuse the fields with the MyAccount prefix, exactly as in the
            // back-testing menu.
            _MainMenuConnectionItem.MenuItems.Add(_MainMenuMyAccountItem_Connect);
            _MainMenuConnectionItem.MenuItems.Add(_MainMenuMyAccountItem_Disconnect);

            MenuItems.Add(_MainMenuConnectionItem);
        }

        protected override void AddNeeded_MyAccountMenuItems()
        {
            _MainMenuMyAccountItem.MenuItems.Add(_MainMenuMyAccountItem_UserPoints);
            _MainMenuMyAccountItem.MenuItems.Add(_MainMenuMyAccountItem_CurrentSubscriptions);
            _MainMenuMyAccountItem.MenuItems.Add(_MainMenuMyAccountItem_RenewSubscriptions);
            _MainMenuMyAccountItem.MenuItems.Add(_MainMenuMyAccountItem_AccountInfo);

            // On Mac the analysis separator, analyst account and video library are skipped
            // together, so the account menu ends at account info with no trailing separator.
            if (!GlobalFlags.IsMac)
            {
                _MainMenuMyAccountItem.MenuItems.Add(_MainMenuMyAccountItem_Analysis_Separator);
                _MainMenuMyAccountItem.MenuItems.Add(_MainMenuMyAccountItem_AnalystAccount);
                _MainMenuMyAccountItem.MenuItems.Add(_MainMenuMyAccountItem_VideoLibrary);
            }

            MenuItems.Add(_MainMenuMyAccountItem);
        }

        protected override void AddNeeded_SettingMenuItems()
        {
            _MainMenuSettingsItem.MenuItems.Add(_MainMenuSettingsItem_ApplicationFont);

            // The five font sizes, from Small to XXlarge, fill the submenu of the font entry added
            // just above.
            _MainMenuSettingsItem_ApplicationFont.MenuItems.Add(_MainMenuSettingsItem_ApplicationFont_Small);
            _MainMenuSettingsItem_ApplicationFont.MenuItems.Add(_MainMenuSettingsItem_ApplicationFont_Normal);
            _MainMenuSettingsItem_ApplicationFont.MenuItems.Add(_MainMenuSettingsItem_ApplicationFont_Large);
            _MainMenuSettingsItem_ApplicationFont.MenuItems.Add(_MainMenuSettingsItem_ApplicationFont_Xlarge);
            _MainMenuSettingsItem_ApplicationFont.MenuItems.Add(_MainMenuSettingsItem_ApplicationFont_XXlarge);


            _MainMenuSettingsItem.AddSeparator();

            _MainMenuSettingsItem.MenuItems.Add(_MainMenuSettingsItem_ApplicationTheme);

            _MainMenuSettingsItem.AddSeparator();

            _MainMenuSettingsItem.MenuItems.Add(_MainMenuSettingsItem_ChangeLanguage);

            _MainMenuSettingsItem.AddSeparator();

            _MainMenuSettingsItem.MenuItems.Add(_MainMenuSettingsItem_InternetConnection);

            _MainMenuSettingsItem.AddSeparator();

            // The ZenraNix entry and the separator after it are added or skipped as one, so Mac
            // builds never get two separators in a row.
            if (!GlobalFlags.IsMac)
            {
                _MainMenuSettingsItem.MenuItems.Add(_MainMenuSettingsItem_ZenraNix);

                _MainMenuSettingsItem.AddSeparator();
            }

            // Application settings is followed by the last separator, which sets apart the closing
            // pair.
            _MainMenuSettingsItem.MenuItems.Add(_MainMenuSettingsItem_ApplicationSettings);

            _MainMenuSettingsItem.AddSeparator();

            // _MainMenuSettingsItem_HOrder and _MainMenuSettingsItem_VOrder end the settings menu
            // as a pair, with no separator between them.
            _MainMenuSettingsItem.MenuItems.Add(_MainMenuSettingsItem_HOrder);
            _MainMenuSettingsItem.MenuItems.Add(_MainMenuSettingsItem_VOrder);

            MenuItems.Add(_MainMenuSettingsItem);
        }

        protected override void AddNeeded_HelpMenuItems()
        {
            _MainMenuHelpItem.MenuItems.Add(_MainMenuHelpItem_TechnicalSupport);
            // The technical-support gap is a named separator item, while the gap after remote
            // support comes from AddSeparator.
            _MainMenuHelpItem.MenuItems.Add(_MainMenuHelpItem_TechnicalSupport_Seperator);
            _MainMenuHelpItem.MenuItems.Add(_MainMenuHelpItem_RemoteSupport);
            _MainMenuHelpItem.AddSeparator();
            _MainMenuHelpItem.MenuItems.Add(_MainMenuHelpItem_HowToConnectTo);

            // The how-to-connect entry gets three children: ZenraNix, AmiBroker and others. Video
            // tutorials then follows it at the top level of Help.
            _MainMenuHelpItem_HowToConnectTo.MenuItems.Add(_MainMenuHelpItem_HowToConnectTo_ZenraNix);
            _MainMenuHelpItem_HowToConnectTo.MenuItems.Add(_MainMenuHelpItem_HowToConnectTo_AmiBroker);
            _MainMenuHelpItem_HowToConnectTo.MenuItems.Add(_MainMenuHelpItem_HowToConnectTo_Others);

            _MainMenuHelpItem.MenuItems.Add(_MainMenuHelpItem_VideoTutorials);
            _MainMenuHelpItem.AddSeparator();

            _MainMenuHelpItem.MenuItems.Add(_MainMenuHelpItem_DownloadMissingMarketsFlatFiles);
            // The flat-files download entry is followed by its own named separator item, which
            // sets upgrade and about apart at the end.
            _MainMenuHelpItem.MenuItems.Add(_MainMenuHelpItem_DownloadMissingMarketsFlatFiles_Seperator);

            _MainMenuHelpItem.MenuItems.Add(_MainMenuHelpItem_Upgrade);
            _MainMenuHelpItem.MenuItems.Add(_MainMenuHelpItem_AboutTickerChartLive);

            MenuItems.Add(_MainMenuHelpItem);
        }

        // This edition's pages are the workspaces: their entries show the workspace shortcuts.
        private void AddShortcutTextToMenu_SavePage()
        {
            // The save-page entry shows the save-workspace hot key, passed in its string form.
            AddShortcutTextToMenu(_MainMenuApplicationItem_SavePage, UIHotKey.HotKey_SaveWorkSpace.HotKeyAsString);
        }

        private void AddShortcutTextToMenu_SaveAsPage()
        {
            // The save-as entry likewise shows the save-workspace-as hot key.
            AddShortcutTextToMenu(_MainMenuApplicationItem_SavePageAs, UIHotKey.HotKey_SaveWorkSpaceAs.HotKeyAsString);
        }

        private void AddShortcutTextToMenu_NewChart()
        {
            // Labels only the new-chart child, not the chart-from-file entry beside it.
            AddShortcutTextToMenu(_MainMenuAddtem_ChartNew, UIHotKey.HotKey_NewChart.HotKeyAsString);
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
            // When disposing is false, managed objects are left alone, and components is null
            // unless InitializeComponent ran.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs on every path, so the base control's cleanup always happens.
            base.Dispose(disposing);
        }
    }
}
