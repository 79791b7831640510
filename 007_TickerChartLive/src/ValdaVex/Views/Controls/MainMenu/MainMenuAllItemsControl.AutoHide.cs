using FenvoVo.Menu.FlatMenu;

namespace TickerChartLive.Views.Controls.MainMenu
{
    /// <summary>
    /// The Settings > Toolbars > Auto Hide entries that BuildSettingsMenu creates without handlers;
    /// the main window reads them as mnuAutoHide* and attaches its handlers to them.
    /// </summary>
    public abstract partial class MainMenuAllItemsControl
    {
        protected FlatMenuSubItem _MainMenuSettingsItem_Toolbars_AutoHide = null;
        protected FlatMenuSubItem _MainMenuSettingsItem_Toolbars_Enable = null;
        protected FlatMenuSubItem _MainMenuSettingsItem_Toolbars_Disable = null;
        protected FlatMenuSubItem _MainMenuSettingsItem_Toolbars_Properties = null;

        public FlatMenuSubItem mnuAutoHideAll
        {
            get { return _MainMenuSettingsItem_Toolbars_AutoHide; }
        }

        public FlatMenuSubItem mnuAutoHideShowAll
        {
            get { return _MainMenuSettingsItem_Toolbars_Enable; }
        }

        public FlatMenuSubItem mnuAutoHideAutoHide
        {
            get { return _MainMenuSettingsItem_Toolbars_Disable; }
        }

        public FlatMenuSubItem mnuAutoHideHideAll
        {
            get { return _MainMenuSettingsItem_Toolbars_Properties; }
        }
    }
}
