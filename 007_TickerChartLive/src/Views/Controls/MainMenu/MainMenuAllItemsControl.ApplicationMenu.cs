/*
 * Builds the application drop-down of the main menu as a fixed set of item objects, each stored in
 * its own field so other members of this partial class can reach it later. BuildApplicationMenu
 * constructs every item, styles it from ObtaRia.Main.CurrentTheme, gives it a translated label
 * through ArabizingFormText and wires its Click handler. Items fall into groups: page commands, a
 * local workspace section, a cloud workspace section, an About entry and a separator. Two centred
 * headers sit at the top, and Close and Settings sit at the bottom. The method only creates and
 * configures these objects; its final call to AddNeeded_ApplicationMenuItems is the one remaining
 * step, so that call must stay after every field is assigned.
 */
namespace TickerChartLive.Views.Controls.MainMenu {
    public abstract partial class MainMenuAllItemsControl : FenvoVo.Menu.FlatMenu.FlatMenu {
        
        /// <summary>
        /// Each call replaces every item field with a new instance. Objects from an earlier call
        /// keep their own event subscriptions, and this method never unsubscribes them. The theme
        /// properties are read once, here, for each item.
        /// </summary>
        private void BuildApplicationMenu() {
            // The top-level item is the entry the user clicks to open the drop-down. All the
            // sub-items below are separate objects and are not attached to it anywhere in this
            // method.
            _MainMenuApplicationItem = new FenvoVo.Menu.ApplicationMenu.ApplicationMenuItem();
            // The top item's label is set explicitly rather than left at the control's default.
            // Its look comes from the image, hover image and Custom1 style set below.
            _MainMenuApplicationItem.ItemText = "";
            // The top item uses the FlatMenuItem colour keys, while the sub-items use the
            // FlatMenuSubItem keys. Editing one theme group does not change the other.
            _MainMenuApplicationItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_ForeColor;
            _MainMenuApplicationItem.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_ForeColor_MouseEnter;
            _MainMenuApplicationItem.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Application;
            _MainMenuApplicationItem.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Application_MouseEnter;
            // Custom1 is used only on this top item. The separator further down uses Custom2, so
            // the two styles are not interchangeable here.
            _MainMenuApplicationItem.Style = FenvoVo.CustomMenu.Utilities.FlatMenuItemStyle.Custom1;
            // This is the only DropDownOpening subscription in the method. Any per-opening
            // adjustment of the sub-items is left to MBI_ApplicationMenu_BeforeShow rather than
            // done at build time.
            _MainMenuApplicationItem.DropDownOpening += MBI_ApplicationMenu_BeforeShow;

            // The page group starts here. Its five items and the close-all item share one
            // template: sub-item fore colours, NormalFont, Normal positioning, a page image pair
            // and a Click handler. None of them sets FeatureType.
            _MainMenuApplicationItem_NewPage = new FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem();
            // Each label is produced from an English text and an integer, both passed to
            // ArabizingFormText. No two calls in this method use the same integer.
            _MainMenuApplicationItem_NewPage.ItemText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("New Page", 0);
            _MainMenuApplicationItem_NewPage.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuApplicationItem_NewPage.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuApplicationItem_NewPage.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _MainMenuApplicationItem_NewPage.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_NewPage;
            _MainMenuApplicationItem_NewPage.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_NewPage_MouseEnter;
            // Normal positioning keeps the item in the ordinary flow of the list. Only the two
            // headers (Centered_Top) and Close and Settings (Centered_Bottom) are placed
            // differently.
            _MainMenuApplicationItem_NewPage.ItemPositioning = FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem.EnumItemPositioning.Normal;
            // The page handlers are instance methods of this class, so each item is tied to the
            // control instance that built it.
            _MainMenuApplicationItem_NewPage.Click += MBI_NewPage_Activate;

            _MainMenuApplicationItem_OpenPage = new FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem();
            _MainMenuApplicationItem_OpenPage.ItemText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Open Page", 1);
            _MainMenuApplicationItem_OpenPage.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuApplicationItem_OpenPage.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuApplicationItem_OpenPage.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _MainMenuApplicationItem_OpenPage.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_OpenPage;
            _MainMenuApplicationItem_OpenPage.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_OpenPage_MouseEnter;
            _MainMenuApplicationItem_OpenPage.ItemPositioning = FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem.EnumItemPositioning.Normal;
            // This handler is separate from MBI_OpenWorkSpace_Activate, which the workspace Open
            // item uses, although both items share the same images.
            _MainMenuApplicationItem_OpenPage.Click += MBI_OpenPage_Activate;

            _MainMenuApplicationItem_ReloadPage = new FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem();
            _MainMenuApplicationItem_ReloadPage.ItemText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Reload Page", 2);
            _MainMenuApplicationItem_ReloadPage.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuApplicationItem_ReloadPage.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuApplicationItem_ReloadPage.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _MainMenuApplicationItem_ReloadPage.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_ReloadPage;
            _MainMenuApplicationItem_ReloadPage.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_ReloadPage_MouseEnter;
            _MainMenuApplicationItem_ReloadPage.ItemPositioning = FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem.EnumItemPositioning.Normal;
            // This handler is distinct from the workspace reload handler. The two reload items
            // differ in action but share one image pair.
            _MainMenuApplicationItem_ReloadPage.Click += MBI_ReloadPage_Activate;

            _MainMenuApplicationItem_SavePage = new FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem();
            _MainMenuApplicationItem_SavePage.ItemText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Save Page", 3);
            _MainMenuApplicationItem_SavePage.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuApplicationItem_SavePage.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuApplicationItem_SavePage.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _MainMenuApplicationItem_SavePage.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_SavePage;
            _MainMenuApplicationItem_SavePage.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_SavePage_MouseEnter;
            _MainMenuApplicationItem_SavePage.ItemPositioning = FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem.EnumItemPositioning.Normal;
            // This handler is distinct from MBI_SavePageAs_Activate on the next item. Both items
            // show the same image.
            _MainMenuApplicationItem_SavePage.Click += MBI_SavePage_Activate;

            _MainMenuApplicationItem_SavePageAs = new FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem();
            _MainMenuApplicationItem_SavePageAs.ItemText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Save Page As ...", 4);
            _MainMenuApplicationItem_SavePageAs.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuApplicationItem_SavePageAs.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuApplicationItem_SavePageAs.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            // Save Page As has no image of its own. It reuses the Save Page pair, so replacing
            // that theme image changes both entries.
            _MainMenuApplicationItem_SavePageAs.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_SavePage;
            _MainMenuApplicationItem_SavePageAs.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_SavePage_MouseEnter;
            _MainMenuApplicationItem_SavePageAs.ItemPositioning = FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem.EnumItemPositioning.Normal;
            // This is the only difference in behaviour from Save Page. Text, colours, font and
            // images otherwise follow the same template.
            _MainMenuApplicationItem_SavePageAs.Click += MBI_SavePageAs_Activate;

            // The label text and the field name differ; the item is wired to MBI_CloseAll_Activate
            // below.
            _MainMenuApplicationItem_CloseAllWindows = new FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem();
            _MainMenuApplicationItem_CloseAllWindows.ItemText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Close All Pages", 76);
            _MainMenuApplicationItem_CloseAllWindows.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuApplicationItem_CloseAllWindows.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuApplicationItem_CloseAllWindows.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _MainMenuApplicationItem_CloseAllWindows.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_CloseAllWindows;
            _MainMenuApplicationItem_CloseAllWindows.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_CloseAllWindows_MouseEnter;
            _MainMenuApplicationItem_CloseAllWindows.ItemPositioning = FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem.EnumItemPositioning.Normal;
            // This is the last page-group item. Like the other page items, it carries no
            // FeatureType.
            _MainMenuApplicationItem_CloseAllWindows.Click += MBI_CloseAll_Activate;

            // The local workspace section header is a plain sub-item restyled as a label. It uses
            // the MenuContext header colours and a back colour, LargeFont, no images and no Click
            // handler.
            _MainMenuApplicationItem_LocalWorkSpaceHeader = new FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem();
            _MainMenuApplicationItem_LocalWorkSpaceHeader.ItemText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Local WorkSpaces", 158);
            // The headers take their colours from the MenuContext keys rather than the MainMenu
            // keys used by the clickable items, so they are themed with context menus. They set no
            // HoverTextColor, unlike the clickable items.
            _MainMenuApplicationItem_LocalWorkSpaceHeader.TextColor = ObtaRia.Main.CurrentTheme.MenuContext_HeaderForeColor;
            _MainMenuApplicationItem_LocalWorkSpaceHeader.ItemBackColor = ObtaRia.Main.CurrentTheme.MenuContext_HeaderBackColor;
            _MainMenuApplicationItem_LocalWorkSpaceHeader.TextFont = ObtaRia.Main.CurrentTheme.LargeFont;
            // Both images are set to null explicitly, so the header row carries no icon even if
            // the item type would otherwise supply one.
            _MainMenuApplicationItem_LocalWorkSpaceHeader.ItemImage = null;
            _MainMenuApplicationItem_LocalWorkSpaceHeader.ItemHoverImage = null;
            // Combined with the missing Click subscription, this leaves the header as a static
            // caption within the list.
            _MainMenuApplicationItem_LocalWorkSpaceHeader.Selectable = false;
            _MainMenuApplicationItem_LocalWorkSpaceHeader.ItemPositioning = FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem.EnumItemPositioning.Normal;

            // The four local workspace items all carry FeatureType.HypCharts. That is the only
            // property setting them apart from the page template, besides their handlers and
            // images.
            _MainMenuApplicationItem_NewWorkSpace = new FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem();
            // The page items leave FeatureType unset, while this group and the cloud group each
            // use their own value. Any code that filters items by feature would treat the three
            // groups differently.
            _MainMenuApplicationItem_NewWorkSpace.FeatureType = Common.FeatureType.HypCharts;
            _MainMenuApplicationItem_NewWorkSpace.ItemText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("New", 99);
            _MainMenuApplicationItem_NewWorkSpace.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuApplicationItem_NewWorkSpace.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuApplicationItem_NewWorkSpace.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            // New workspace reuses the New Page image pair, Open reuses Open Page, and Reload
            // reuses Reload Page. Only the two save items below have dedicated workspace images.
            _MainMenuApplicationItem_NewWorkSpace.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_NewPage;
            _MainMenuApplicationItem_NewWorkSpace.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_NewPage_MouseEnter;
            _MainMenuApplicationItem_NewWorkSpace.Click += MBI_NewWorkSpace_Activate;
            // This is the only item in the method with a CustomPurposeImage. A fresh instance is
            // assigned first, so the two image assignments that follow have an object to write to.
            _MainMenuApplicationItem_NewWorkSpace.CustomPurposeImage = new FenvoVo.CustomPurposeImage();
            // The two icons here come from the theme's Help_Media keys: one for the inactive state
            // and one for the highlighted state.
            _MainMenuApplicationItem_NewWorkSpace.CustomPurposeImage.InactiveImage = ObtaRia.Main.CurrentTheme.Help_Media_Icon;
            _MainMenuApplicationItem_NewWorkSpace.CustomPurposeImage.HighlightedImage = ObtaRia.Main.CurrentTheme.Help_Highlighted_Media_Icon;
            // Clicking the extra image raises a separate event from the item's own Click, so it is
            // routed to OnHelpImageClick_NewWorkSpace rather than to MBI_NewWorkSpace_Activate.
            _MainMenuApplicationItem_NewWorkSpace.OnCustomPurposeImageClickEvent += OnHelpImageClick_NewWorkSpace;
            _MainMenuApplicationItem_NewWorkSpace.ItemPositioning = FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem.EnumItemPositioning.Normal;

            // This item follows the template of New but has no extra image. Its label text uses
            // the integer 100, which is unrelated to any other field.
            _MainMenuApplicationItem_OpenWorkSpace = new FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem();
            _MainMenuApplicationItem_OpenWorkSpace.FeatureType = Common.FeatureType.HypCharts;
            _MainMenuApplicationItem_OpenWorkSpace.ItemText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Open ...", 100);
            _MainMenuApplicationItem_OpenWorkSpace.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuApplicationItem_OpenWorkSpace.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuApplicationItem_OpenWorkSpace.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _MainMenuApplicationItem_OpenWorkSpace.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_OpenPage;
            _MainMenuApplicationItem_OpenWorkSpace.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_OpenPage_MouseEnter;
            _MainMenuApplicationItem_OpenWorkSpace.ItemPositioning = FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem.EnumItemPositioning.Normal;
            _MainMenuApplicationItem_OpenWorkSpace.Click += MBI_OpenWorkSpace_Activate;

            // The Reload item shares its images with Reload Page, but its Click goes to the
            // workspace reload handler below.
            _MainMenuApplicationItem_ReloadWorkSpace = new FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem();
            _MainMenuApplicationItem_ReloadWorkSpace.FeatureType = Common.FeatureType.HypCharts;
            _MainMenuApplicationItem_ReloadWorkSpace.ItemText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Reload", 104);
            _MainMenuApplicationItem_ReloadWorkSpace.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuApplicationItem_ReloadWorkSpace.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuApplicationItem_ReloadWorkSpace.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _MainMenuApplicationItem_ReloadWorkSpace.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_ReloadPage;
            _MainMenuApplicationItem_ReloadWorkSpace.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_ReloadPage_MouseEnter;
            _MainMenuApplicationItem_ReloadWorkSpace.ItemPositioning = FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem.EnumItemPositioning.Normal;
            _MainMenuApplicationItem_ReloadWorkSpace.Click += MBI_ReloadWorkSpace_Activate;

            // Unlike New, Open and Reload, Save has its own SaveWorkSpace image pair in the theme.
            _MainMenuApplicationItem_SaveWorkSpace = new FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem();
            _MainMenuApplicationItem_SaveWorkSpace.FeatureType = Common.FeatureType.HypCharts;
            _MainMenuApplicationItem_SaveWorkSpace.ItemText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Save", 101);
            _MainMenuApplicationItem_SaveWorkSpace.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuApplicationItem_SaveWorkSpace.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuApplicationItem_SaveWorkSpace.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            // This pair is specific to the workspace save, so changing Save Page's image does not
            // affect this item.
            _MainMenuApplicationItem_SaveWorkSpace.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_SaveWorkSpace;
            _MainMenuApplicationItem_SaveWorkSpace.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_SaveWorkSpace_MouseEnter;
            _MainMenuApplicationItem_SaveWorkSpace.ItemPositioning = FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem.EnumItemPositioning.Normal;
            _MainMenuApplicationItem_SaveWorkSpace.Click += MBI_SaveWorkSpace_Activate;

            // Save As gets its own SaveAsWorkSpace images, unlike Save Page As, which reuses the
            // Save Page images.
            _MainMenuApplicationItem_SaveWorkSpaceAs = new FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem();
            _MainMenuApplicationItem_SaveWorkSpaceAs.FeatureType = Common.FeatureType.HypCharts;
            _MainMenuApplicationItem_SaveWorkSpaceAs.ItemText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Save As ...", 102);
            _MainMenuApplicationItem_SaveWorkSpaceAs.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuApplicationItem_SaveWorkSpaceAs.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuApplicationItem_SaveWorkSpaceAs.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _MainMenuApplicationItem_SaveWorkSpaceAs.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_SaveAsWorkSpace;
            _MainMenuApplicationItem_SaveWorkSpaceAs.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_SaveAsWorkSpace_MouseEnter;
            _MainMenuApplicationItem_SaveWorkSpaceAs.ItemPositioning = FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem.EnumItemPositioning.Normal;
            _MainMenuApplicationItem_SaveWorkSpaceAs.Click += MBI_SaveWorkSpaceAs_Activate;

            // The cloud section header has the same setup as the local header. It assigns
            // Selectable after positioning rather than before, with the same values.
            _MainMenuApplicationItem_CloudWorkSpaceHeader = new FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem();
            _MainMenuApplicationItem_CloudWorkSpaceHeader.ItemText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Cloud WorkSpaces", 159);
            _MainMenuApplicationItem_CloudWorkSpaceHeader.TextColor = ObtaRia.Main.CurrentTheme.MenuContext_HeaderForeColor;
            _MainMenuApplicationItem_CloudWorkSpaceHeader.ItemBackColor = ObtaRia.Main.CurrentTheme.MenuContext_HeaderBackColor;
            _MainMenuApplicationItem_CloudWorkSpaceHeader.TextFont = ObtaRia.Main.CurrentTheme.LargeFont;
            _MainMenuApplicationItem_CloudWorkSpaceHeader.ItemImage = null;
            _MainMenuApplicationItem_CloudWorkSpaceHeader.ItemHoverImage = null;
            _MainMenuApplicationItem_CloudWorkSpaceHeader.ItemPositioning = FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem.EnumItemPositioning.Normal;
            _MainMenuApplicationItem_CloudWorkSpaceHeader.Selectable = false;

            // The four cloud items carry FeatureType.HypCharts_CloudSync, a different value from
            // the local workspace items. Each of them has a dedicated cloud image pair.
            _MainMenuApplicationItem_OpenCloudWorkSpace = new FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem();
            _MainMenuApplicationItem_OpenCloudWorkSpace.FeatureType = Common.FeatureType.HypCharts_CloudSync;
            _MainMenuApplicationItem_OpenCloudWorkSpace.ItemPositioning = FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem.EnumItemPositioning.Normal;
            _MainMenuApplicationItem_OpenCloudWorkSpace.ItemText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Open Cloud ...", 157);
            _MainMenuApplicationItem_OpenCloudWorkSpace.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuApplicationItem_OpenCloudWorkSpace.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuApplicationItem_OpenCloudWorkSpace.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _MainMenuApplicationItem_OpenCloudWorkSpace.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_OpenCloudWorkSpace;
            _MainMenuApplicationItem_OpenCloudWorkSpace.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_OpenCloudWorkSpace_MouseEnter;
            // Cloud actions are handled by static methods on TcAppSharedMethods rather than by
            // methods of this control. The same handlers can therefore serve items built by other
            // menus, and they hold no link to this instance.
            _MainMenuApplicationItem_OpenCloudWorkSpace.Click += TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.CloudWorkSpacesManager_ItemClick;

            // This item is wired to SaveWorkSpaceOnCloud_ItemClick, separate from the Save As
            // handler on the next item.
            _MainMenuApplicationItem_SaveCloudWorkSpace = new FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem();
            _MainMenuApplicationItem_SaveCloudWorkSpace.FeatureType = Common.FeatureType.HypCharts_CloudSync;
            _MainMenuApplicationItem_SaveCloudWorkSpace.ItemPositioning = FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem.EnumItemPositioning.Normal;
            _MainMenuApplicationItem_SaveCloudWorkSpace.ItemText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Save Cloud", 153);
            _MainMenuApplicationItem_SaveCloudWorkSpace.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuApplicationItem_SaveCloudWorkSpace.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuApplicationItem_SaveCloudWorkSpace.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _MainMenuApplicationItem_SaveCloudWorkSpace.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_SaveCloudWorkSpace;
            _MainMenuApplicationItem_SaveCloudWorkSpace.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_SaveCloudWorkSpace_MouseEnter;
            // This static subscription is made on a fresh item each time the method runs. The
            // previously built item still holds its own subscription.
            _MainMenuApplicationItem_SaveCloudWorkSpace.Click += TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.SaveWorkSpaceOnCloud_ItemClick;

            // Save Cloud As follows the same cloud template, using its SaveAsCloudWorkSpace image
            // keys.
            _MainMenuApplicationItem_SaveAsCloudWorkSpace = new FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem();
            _MainMenuApplicationItem_SaveAsCloudWorkSpace.FeatureType = Common.FeatureType.HypCharts_CloudSync;
            _MainMenuApplicationItem_SaveAsCloudWorkSpace.ItemPositioning = FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem.EnumItemPositioning.Normal;
            _MainMenuApplicationItem_SaveAsCloudWorkSpace.ItemText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Save Cloud As ...", 154);
            _MainMenuApplicationItem_SaveAsCloudWorkSpace.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuApplicationItem_SaveAsCloudWorkSpace.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuApplicationItem_SaveAsCloudWorkSpace.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _MainMenuApplicationItem_SaveAsCloudWorkSpace.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_SaveAsCloudWorkSpace;
            _MainMenuApplicationItem_SaveAsCloudWorkSpace.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_SaveAsCloudWorkSpace_MouseEnter;
            // This handler name differs from the Save handler only by the "As" prefix. Swapping
            // the two would silently exchange the actions of adjacent entries.
            _MainMenuApplicationItem_SaveAsCloudWorkSpace.Click += TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.SaveAsWorkSpaceOnCloud_ItemClick;

            // Update Cloud is the last cloud item. Its handler is UpdateCloudWorkSpace_ItemClick.
            _MainMenuApplicationItem_UpdateCloudWorkSpace = new FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem();
            _MainMenuApplicationItem_UpdateCloudWorkSpace.FeatureType = Common.FeatureType.HypCharts_CloudSync;
            _MainMenuApplicationItem_UpdateCloudWorkSpace.ItemPositioning = FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem.EnumItemPositioning.Normal;
            _MainMenuApplicationItem_UpdateCloudWorkSpace.ItemText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Update Cloud", 155);
            _MainMenuApplicationItem_UpdateCloudWorkSpace.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuApplicationItem_UpdateCloudWorkSpace.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuApplicationItem_UpdateCloudWorkSpace.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _MainMenuApplicationItem_UpdateCloudWorkSpace.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_UpdateCloudWorkSpace;
            _MainMenuApplicationItem_UpdateCloudWorkSpace.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_UpdateCloudWorkSpace_MouseEnter;
            // This is the last of the four static cloud handlers; none of the local workspace
            // items uses a static handler.
            _MainMenuApplicationItem_UpdateCloudWorkSpace.Click += TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.UpdateCloudWorkSpace_ItemClick;

            // The separator item sets only a style and positioning, with no text, font, colours,
            // images or handler. Its appearance depends entirely on the Custom2 style.
            _MainMenuApplicationItem_SperatorItem_2 = new FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem();
            _MainMenuApplicationItem_SperatorItem_2.Style = FenvoVo.CustomMenu.Utilities.FlatMenuItemStyle.Custom2;
            _MainMenuApplicationItem_SperatorItem_2.ItemPositioning = FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem.EnumItemPositioning.Normal;

            // About TickerChart uses the ordinary sub-item template. Its ItemPositioning is
            // assigned before the colours rather than after, with the same effect as the other
            // items.
            _MainMenuApplicationItem_AboutTickerChart = new FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem();
            _MainMenuApplicationItem_AboutTickerChart.ItemText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("About TickerChart", 9);
            _MainMenuApplicationItem_AboutTickerChart.ItemPositioning = FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem.EnumItemPositioning.Normal;
            _MainMenuApplicationItem_AboutTickerChart.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuApplicationItem_AboutTickerChart.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuApplicationItem_AboutTickerChart.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _MainMenuApplicationItem_AboutTickerChart.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_AboutTickerChart;
            _MainMenuApplicationItem_AboutTickerChart.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_AboutTickerChart_MouseEnter;
            // Its Click goes to the instance handler MBI_AboutTickerChart_Activate, like the page
            // commands.
            _MainMenuApplicationItem_AboutTickerChart.Click += MBI_AboutTickerChart_Activate;

            // The Application and Page headers use ApplicationMenuHeaderFlatMenuSubItem rather
            // than ApplicationMenuSubItem, unlike the local and cloud section headers.
            _MainMenuApplicationItem_ApplicationHeader = new FenvoVo.Menu.ApplicationMenu.ApplicationMenuHeaderFlatMenuSubItem();
            _MainMenuApplicationItem_ApplicationHeader.ItemText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Application", 10);
            _MainMenuApplicationItem_ApplicationHeader.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItemHeader_ForeColor;
            // HoverTextColor is set to the same key as TextColor, so the header's text colour does
            // not change when the pointer moves over it.
            _MainMenuApplicationItem_ApplicationHeader.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItemHeader_ForeColor;
            _MainMenuApplicationItem_ApplicationHeader.TextFont = ObtaRia.Main.CurrentTheme.LargeFont;
            _MainMenuApplicationItem_ApplicationHeader.ItemImage = null;
            _MainMenuApplicationItem_ApplicationHeader.ItemHoverImage = null;
            // Centered_Top is used only by this header and the Page header. It separates them from
            // the Normal flow used by the rest of the list.
            _MainMenuApplicationItem_ApplicationHeader.ItemPositioning = FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem.EnumItemPositioning.Centered_Top;
            // The header is neither selectable nor wired to any event, so it serves only as a
            // caption.
            _MainMenuApplicationItem_ApplicationHeader.Selectable = false;

            // The Page header repeats the Application header's setup with different text. Any
            // change to one header's styling should normally be mirrored in the other.
            _MainMenuApplicationItem_PageHeader = new FenvoVo.Menu.ApplicationMenu.ApplicationMenuHeaderFlatMenuSubItem();
            _MainMenuApplicationItem_PageHeader.ItemText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Page", 103);
            _MainMenuApplicationItem_PageHeader.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItemHeader_ForeColor;
            _MainMenuApplicationItem_PageHeader.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItemHeader_ForeColor;
            _MainMenuApplicationItem_PageHeader.TextFont = ObtaRia.Main.CurrentTheme.LargeFont;
            _MainMenuApplicationItem_PageHeader.ItemImage = null;
            _MainMenuApplicationItem_PageHeader.ItemHoverImage = null;
            // This header shares Centered_Top positioning with the Application header.
            _MainMenuApplicationItem_PageHeader.ItemPositioning = FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem.EnumItemPositioning.Centered_Top;
            _MainMenuApplicationItem_PageHeader.Selectable = false;

            // Close and Settings are the only two items constructed with the boolean constructor
            // argument. They also receive explicit padding values.
            _MainMenuApplicationItem_Close = new FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem(true);
            // Selection padding is zeroed on both Close and Settings, while content padding is 3
            // on the left and right and 1 on the top and bottom.
            _MainMenuApplicationItem_Close.SelectionPadding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            _MainMenuApplicationItem_Close.ContentPadding = new System.Windows.Forms.Padding(3, 1, 3, 1);
            _MainMenuApplicationItem_Close.ItemText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Close", 18);
            _MainMenuApplicationItem_Close.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuApplicationItem_Close.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuApplicationItem_Close.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _MainMenuApplicationItem_Close.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_Close;
            _MainMenuApplicationItem_Close.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_Close_MouseEnter;
            // Centered_Bottom is shared only with Settings, which keeps these two apart from the
            // list above.
            _MainMenuApplicationItem_Close.ItemPositioning = FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem.EnumItemPositioning.Centered_Bottom;
            // Close is routed to MBI_Exit_Activate rather than to the close-all handler used by
            // the page group.
            _MainMenuApplicationItem_Close.Click += MBI_Exit_Activate;

            // Settings repeats the Close setup, including the constructor argument, padding, font
            // and colours, with its own text, images and handler.
            _MainMenuApplicationItem_Settings = new FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem(true);
            _MainMenuApplicationItem_Settings.SelectionPadding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            _MainMenuApplicationItem_Settings.ContentPadding = new System.Windows.Forms.Padding(3, 1, 3, 1);
            _MainMenuApplicationItem_Settings.ItemText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Settings", 19);
            _MainMenuApplicationItem_Settings.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuApplicationItem_Settings.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuApplicationItem_Settings.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _MainMenuApplicationItem_Settings.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_Settings;
            _MainMenuApplicationItem_Settings.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_Settings_MouseEnter;
            _MainMenuApplicationItem_Settings.ItemPositioning = FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem.EnumItemPositioning.Centered_Bottom;
            // The Settings entry triggers MBI_ApplicationProperties_Activate.
            _MainMenuApplicationItem_Settings.Click += MBI_ApplicationProperties_Activate;
            // This call comes last, after every field above has been assigned and configured. This
            // method itself adds no item to any collection, so any placement of these items into
            // the menu happens from here.
            AddNeeded_ApplicationMenuItems();

            }
        }
}
