/*
 * Builds the main menu's Settings drop-down: one top-level item plus the sub-items for toolbars,
 * font size, theme, culture, connection, ZenraNix files, application properties and screen
 * ordering. Each entry gets translated text from TcTextTranslation.ArabizingFormText, where every
 * call passes English text together with its own number, and gets colors, fonts and images read
 * from ObtaRia.Main.CurrentTheme at the moment the method runs. Click or DropDownOpening handlers
 * are attached while the items are created, but no item is placed under another here. Nesting and
 * the final choice of entries are left to AddNeeded_SettingMenuItems, which runs once every field
 * has been assigned.
 */
using System.Windows.Forms;
using Common;
using FenvoVo.Menu.FlatMenu;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.TextTranslation;

#region Division :File
namespace TickerChartLive.Views.Controls.MainMenu
{
    #region Division :Class
    public abstract partial class MainMenuAllItemsControl : FlatMenu
    {
        /// <summary>
        /// Every call builds fresh item objects and overwrites the _MainMenuSettingsItem fields,
        /// subscribing handlers only on the new objects, so it must run before anything reads those
        /// fields. The theme values copied into each item are the ones current when the method
        /// runs. Most blocks follow one pattern: text, sub-item colors, NormalFont and optional
        /// images, then an optional event subscription. The top-level item is the only one that
        /// uses Header2Font, the main-item colors and an explicit Margin.
        /// </summary>
        private void BuildSettingsMenu()
        {
        #region Division :Prop
        // The top-level Settings entry uses main-item colors and Header2Font, unlike the sub-items
        // below, and Margin is set to Padding.Empty only on this item.
        _MainMenuSettingsItem = new FlatMenuItem
		{
		ItemText = TcTextTranslation.ArabizingFormText("Settings", 60),
		TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_ForeColor,
		HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_ForeColor_MouseEnter,
		TextFont = ObtaRia.Main.CurrentTheme.Header2Font,
		ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings,
		ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_MouseEnter,
		Margin = Padding.Empty,
		};
		// Opening the Settings drop-down routes to an instance handler of this control, giving it
		// a point to act before the children are shown.
		_MainMenuSettingsItem.DropDownOpening += MainMenuSettingsItem_DropDownOpening;
		// The Toolbars entry carries no images, which sets it apart from the toolbar leaf entries
		// that use the Toolbars icon.
		_MainMenuSettingsItem_Toolbars = new FlatMenuSubItem
		{
		ItemText = TcTextTranslation.ArabizingFormText("Toolbars", 75),
		TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
		HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
		TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
		ItemImage = null,
		ItemHoverImage = null,
		};
		// The Toolbars entry reacts to its drop-down opening rather than to a click, consistent
		// with it being the parent of the toolbar entries that follow.
		_MainMenuSettingsItem_Toolbars.DropDownOpening += MBI_Toolbars_BeforeShow;
		// Tools - Alerts, Ticker Tape and News Ticker Tape all reuse the same Settings_Toolbars
		// image pair, so changing that theme image changes all three.
		_MainMenuSettingsItem_Toolbars_Tools = new FlatMenuSubItem
		{
		ItemText = TcTextTranslation.ArabizingFormText("Tools - Alerts", 83),
		TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
		HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
		TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
		ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars,
		ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars_MouseEnter,
		};
		// A click on Tools - Alerts is handled by an instance method of this control.
		_MainMenuSettingsItem_Toolbars_Tools.Click += MBI_Toolbars_Tools_Activate;
		// Market Summary is created without images, and no event is subscribed to it in this
		// method.
		_MainMenuSettingsItem_Toolbars_MarketSummary = new FlatMenuSubItem
		{
		ItemText = TcTextTranslation.ArabizingFormText("Market Summary", 84),
		TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
		HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
		TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
		ItemImage = null,
		ItemHoverImage = null,
		};
		// Shares the toolbar icon pair with Tools - Alerts and News Ticker Tape.
		_MainMenuSettingsItem_Toolbars_TickerTape = new FlatMenuSubItem
		{
		ItemText = TcTextTranslation.ArabizingFormText("Ticker Tape", 86),
		TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
		HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
		TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
		ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars,
		ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars_MouseEnter,
		};
		// Ticker Tape clicks go to this control's own handler.
		_MainMenuSettingsItem_Toolbars_TickerTape.Click += MBI_Toolbars_TickerTape_Activate;
		// One entry covers both the news ticker tape and the screens shortcut, and its text is
		// passed with its own number like every other entry.
		_MainMenuSettingsItem_Toolbars_NewsTape = new FlatMenuSubItem
		{
		ItemText = TcTextTranslation.ArabizingFormText("News Ticker Tape - Screens Shortcut", 168),
		TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
		HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
		TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
		ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars,
		ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars_MouseEnter,
		};
		// News Ticker Tape clicks go to this control's own handler.
		_MainMenuSettingsItem_Toolbars_NewsTape.Click += MBI_Toolbars_NewsTape_Activate;
		// Auto Hide has its own image pair and, unlike the leaf entries, no event subscribed here.
		_MainMenuSettingsItem_Toolbars_AutoHide = new FlatMenuSubItem
		{
		ItemText = TcTextTranslation.ArabizingFormText("Auto Hide", 89),
		TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
		HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
		TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
		ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_AutoHide,
		ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_AutoHide_MouseEnter,
		};
		// The Enable and Disable auto-hide entries are built as two separate items with no images
		// and no subscriptions in this method.
		_MainMenuSettingsItem_Toolbars_Enable = new FlatMenuSubItem
		{
		ItemText = TcTextTranslation.ArabizingFormText("Enable: Auto Hide", 90),
		TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
		HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
		TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
		ItemImage = null,
		ItemHoverImage = null,
		};
		// Counterpart of the Enable entry, configured identically apart from its text and number.
		_MainMenuSettingsItem_Toolbars_Disable = new FlatMenuSubItem
		{
		ItemText = TcTextTranslation.ArabizingFormText("Disable: Auto Hide", 91),
		TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
		HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
		TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
		ItemImage = null,
		ItemHoverImage = null,
		};
		// Toolbar Properties is created with no images and no event subscribed here.
		_MainMenuSettingsItem_Toolbars_Properties = new FlatMenuSubItem
		{
		ItemText = TcTextTranslation.ArabizingFormText("Toolbar Properties...", 92),
		TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
		HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
		TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
		ItemImage = null,
		ItemHoverImage = null,
		};
		// The Application Font Size parent has its own font-size image pair, while its five size
		// entries have none.
		_MainMenuSettingsItem_ApplicationFont = new FlatMenuSubItem
		{
		ItemText = TcTextTranslation.ArabizingFormText("Application Font Size", 11),
		TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
		HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
		TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
		ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_FontSize,
		ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_FontSize_MouseEnter,
		};
		// Like Toolbars, the font-size parent reacts to its drop-down opening, which lets that
		// handler look at the size children before they are displayed.
		_MainMenuSettingsItem_ApplicationFont.DropDownOpening += MBI_ApplicationFont_Opening;
		// The five size entries, Small, Normal, Large, Xlarge and XXlarge, are built identically
		// apart from text and number.
		_MainMenuSettingsItem_ApplicationFont_Small = new FlatMenuSubItem
		{
		ItemText = TcTextTranslation.ArabizingFormText("Small", 14),
		TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
		HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
		TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
		ItemImage = null,
		ItemHoverImage = null,
		};
		// All five size clicks are routed through TcAppSharedMethods instead of this control, with
		// one handler per size, so the sizing behaviour is defined outside this menu.
		_MainMenuSettingsItem_ApplicationFont_Small.Click += TcAppSharedMethods.MBI_ApplicationFont_Small_Activate;
		// Normal size entry, same configuration as Small.
		_MainMenuSettingsItem_ApplicationFont_Normal = new FlatMenuSubItem
		{
		ItemText = TcTextTranslation.ArabizingFormText("Normal", 15),
		TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
		HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
		TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
		ItemImage = null,
		ItemHoverImage = null,
		};
		// Routed through TcAppSharedMethods like the other sizes.
		_MainMenuSettingsItem_ApplicationFont_Normal.Click += TcAppSharedMethods.MBI_ApplicationFont_Normal_Activate;
		// Large size entry.
		_MainMenuSettingsItem_ApplicationFont_Large = new FlatMenuSubItem
		{
		ItemText = TcTextTranslation.ArabizingFormText("Large", 16),
		TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
		HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
		TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
		ItemImage = null,
		ItemHoverImage = null,
		};
		// Routed through TcAppSharedMethods.
		_MainMenuSettingsItem_ApplicationFont_Large.Click += TcAppSharedMethods.MBI_ApplicationFont_Large_Activate;
		// Xlarge size entry.
		_MainMenuSettingsItem_ApplicationFont_Xlarge = new FlatMenuSubItem
		{
		ItemText = TcTextTranslation.ArabizingFormText("Xlarge", 17),
		TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
		HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
		TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
		ItemImage = null,
		ItemHoverImage = null,
		};
		// Routed through TcAppSharedMethods.
		_MainMenuSettingsItem_ApplicationFont_Xlarge.Click += TcAppSharedMethods.MBI_ApplicationFont_Xlarge_Activate;
		// XXlarge size entry; its number breaks the sequence used by the other sizes, so it has to
		// be kept as written.
		_MainMenuSettingsItem_ApplicationFont_XXlarge = new FlatMenuSubItem
		{
		ItemText = TcTextTranslation.ArabizingFormText("XXlarge", 80),
		TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
		HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
		TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
		ItemImage = null,
		ItemHoverImage = null,
		};
		// The handler name uses "XXLarge" while the field uses "XXlarge", so a search for one
		// spelling will not find the other.
		_MainMenuSettingsItem_ApplicationFont_XXlarge.Click += TcAppSharedMethods.MBI_ApplicationFont_XXLarge_Activate;
		// The Theme entry uses Application_Settings_Image_ThemeSettings for both its normal and
		// hover image, so hovering does not change its icon.
		_MainMenuSettingsItem_ApplicationTheme = new FlatMenuSubItem
		{
		ItemText = TcTextTranslation.ArabizingFormText("Theme", 96),
		TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
		HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
		TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
		ItemImage = ObtaRia.Main.CurrentTheme.Application_Settings_Image_ThemeSettings,
		ItemHoverImage = ObtaRia.Main.CurrentTheme.Application_Settings_Image_ThemeSettings,
		};
		// Theme clicks are handled by this control.
		_MainMenuSettingsItem_ApplicationTheme.Click += MBI_ApplicationTheme_Activate;
		// Change Application Culture uses its own image pair.
		_MainMenuSettingsItem_ChangeLanguage = new FlatMenuSubItem
		{
		ItemText = TcTextTranslation.ArabizingFormText("Change Application Culture", 63),
		TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
		HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
		TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
		ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_ChangeLanguage,
		ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_ChangeLanguage_MouseEnter,
		};
		// The culture entry is bound to MBI_SwitchLanguage_Activate, whose name does not match the
		// field name.
		_MainMenuSettingsItem_ChangeLanguage.Click += MBI_SwitchLanguage_Activate;
		// Internet Connection has its own image pair.
		_MainMenuSettingsItem_InternetConnection = new FlatMenuSubItem
		{
		ItemText = TcTextTranslation.ArabizingFormText("Internet Connection...", 65),
		TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
		HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
		TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
		ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_InternetConnection,
		ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_InternetConnection_MouseEnter,
		};
		// Connection clicks go to MBI_InternetSettings_Activate on this control.
		_MainMenuSettingsItem_InternetConnection.Click += MBI_InternetSettings_Activate;
		// Only ZenraNix, the two screen-ordering entries and Close All Screens carry a
		// FeatureType. Any filtering by feature can act only on these four. The others have none
		// set here.
		_MainMenuSettingsItem_ZenraNix = new FlatMenuSubItem
		{
		FeatureType = FeatureType.Feature_ZenraNixFiles,
		ItemText = TcTextTranslation.ArabizingFormText("ZenraNix File Location...", 81),
		TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
		HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
		TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
		ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_ZenraNixData,
		ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_ZenraNixData_MouseEnter,
		};
		// ZenraNix clicks are handled by this control.
		_MainMenuSettingsItem_ZenraNix.Click += MBI_ZenraNixSettings_Activate;
		// Application Properties, like Theme, uses one image for both its normal and hover state.
		_MainMenuSettingsItem_ApplicationSettings = new FlatMenuSubItem
		{
		ItemText = TcTextTranslation.ArabizingFormText("CalsaNor Application Properties...", 148),
		TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
		HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
		TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
		ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Application,
		ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Application,
		};
		// Clicks open the handler for application properties on this control.
		_MainMenuSettingsItem_ApplicationSettings.Click += MBI_ApplicationProperties_Activate;
		// The horizontal and vertical ordering entries each carry their own FeatureType and image
		// pair.
		_MainMenuSettingsItem_HOrder = new FlatMenuSubItem
		{
		FeatureType = FeatureType.Feature_ViewOption_Window_OrderHorizontally,
		ItemText = TcTextTranslation.ArabizingFormText("Order Screens Horizontally", 61),
		TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
		HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
		TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
		ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_OrderScreensHorizontally,
		ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_OrderScreensHorizontally_MouseEnter,
		};
		// Horizontal ordering clicks go to MBI_Horizontally_Activate.
		_MainMenuSettingsItem_HOrder.Click += MBI_Horizontally_Activate;
		// Counterpart of the horizontal entry, with its own vertical feature and images.
		_MainMenuSettingsItem_VOrder = new FlatMenuSubItem
		{
		FeatureType = FeatureType.Feature_ViewOption_Window_OrderVertically,
		ItemText = TcTextTranslation.ArabizingFormText("Order Screens Vertically", 62),
		TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
		HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
		TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
		ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_OrderScreensVertically,
		ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_OrderScreensVertically_MouseEnter,
		};
		// Vertical ordering clicks go to MBI_Vertically_Activate.
		_MainMenuSettingsItem_VOrder.Click += MBI_Vertically_Activate;
		// Close All Screens reads its images from the MainMenu_FlatMenuSubItem_Image_Application
		// theme keys, not from the Settings image family used by the other entries.
		_MainMenuSettingsItem_CloseAllWindows = new FlatMenuSubItem
		{
		FeatureType = FeatureType.Feature_ViewOption_Window_CloseAllScreens,
		ItemText = TcTextTranslation.ArabizingFormText("Close All Screens", 76),
		TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
		HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
		TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
		ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_CloseAllWindows,
		ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_CloseAllWindows_MouseEnter,
		};
		// Close All Screens clicks go to MBI_CloseAll_Activate.
		_MainMenuSettingsItem_CloseAllWindows.Click += MBI_CloseAll_Activate;
			// This call has to stay last. Every field it may read is assigned above it, so moving
			// it earlier would hand it the previous values of the fields built after it.
			AddNeeded_SettingMenuItems();
			#endregion

		}
		}
	#endregion
}
#endregion
