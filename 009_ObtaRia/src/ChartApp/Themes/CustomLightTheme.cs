/*
 * Sets up a light colour scheme by subclassing cls_Theme_Light and overwriting its colour, image
 * and flag properties in one constructor. The base constructor runs first, so any property left
 * alone here keeps whatever value cls_Theme_Light gives it, and each assignment here replaces that
 * value. Colours are held in local variables so that surfaces meant to match share one value.
 * Images come from cls_Theme_LightBlue_Resources, whose static properties each fetch a bitmap by
 * key through one ResourceManager that is created on first use and uses its Culture setting.
 * Assignments run top to bottom, so a property set twice ends with the later value.
 */
namespace ChartApp.Themes;

using System.Drawing;
using ObtaRia;

/// <summary>
/// Declared internal, so only this assembly can create it. It has no state of its own beyond the
/// inherited theme properties it overwrites.
/// </summary>
internal class CustomLightTheme : cls_Theme_Light
{
    /// <summary>
    /// All the work happens here, once per instance, so each new CustomLightTheme repeats every
    /// assignment and reads every image property again.
    /// </summary>
    public CustomLightTheme()
    {
        // color is the main background for the window chrome. The ten properties below share it,
        // so changing this one value recolours the title, toolbar, ticker tape, dock panel and
        // child forms together.
        Color color = Color.FromArgb(239, 239, 242);
        MainForm_Title_TopHalf_BackColor1 = color;
        MainForm_Title_TopHalf_BackColor2 = color;
        MainForm_Title_BackColor = color;
        MainMenu_Toolbar_BackColor = color;
        TickerTape_BackgroundColor = color;
        MainForm_BackColor = color;
        DockPanelBackColor = color;
        Chart_InChart_Toolbar_BackColor = color;
        MainMenu_Toolbar_StatusbarItem_BorderColor = color;
        ChildForm_BackColor = color;
        Color color2 = Color.FromArgb(231, 232, 236);
        Menu_BackColor = color2;
        // color3 is the hover and active-tab highlight. Menu_SubItem_MouseHover_BackColor1 gets it
        // here but is overwritten with color8 further down, so editing this line alone does not
        // change that property.
        Color color3 = Color.FromArgb(248, 249, 250);
        Menu_SubItem_MouseHover_BackColor1 = color3;
        Menu_SubItem_MouseHover_BackColor2 = color3;
        MenuItem_MouseHover_BackColor1 = color3;
        MenuItem_MouseHover_BackColor2 = color3;
        TickerTape_Hover_BackgroundColor = color3;
        DockPanel_Document_ToolStrip_Tab_ActiveFocused_BackColor = color3;
        DockPanel_Docked_ToolStrip_Bottom_Tab_Active_BackColor = color3;
        DockPanel_Docked_ToolStrip_AutoHide_Tab_ActiveBackColor = color3;
        AutoHideToolbar_ActiveBackColor = color3;
        Color color4 = Color.FromArgb(248, 248, 248);
        MenuContext_HeaderBackColor = color4;
        Others_Filter_BackColor = color4;
        // The grid, chart and generic scrollbars share color5, so all three tracks look the same.
        Color color5 = Color.FromArgb(224, 224, 224);
        Grid_Scrollbar_BackColor = color5;
        Chart_Scrollbar_BackColor = color5;
        ScrollBarBackColor = color5;
        // The thumb uses color6 when idle and darkens to (106,106,106) under the mouse, which
        // gives the hover state more contrast against the (224,224,224) track.
        Color color6 = Color.FromArgb(188, 188, 188);
        ScrollBarThumbColorIdle = color6;
        ScrollBarThumbColorMouseOver = Color.FromArgb(106, 106, 106);
        // The grid header colours set here with color7 are replaced later by color9, so the header
        // is finally drawn in (14,99,156). The white header text and the white sorting arrow sit
        // on that darker final value.
        Color color7 = Color.FromArgb(233, 241, 245);
        Grid_Header_BackColor1 = color7;
        Grid_Header_BackColor2 = color7;
        Grid_Header_ForeColor = Color.White;
        AutoHideToolbar_MarketWatch_Item_Mouse_Hover_BackColor = Color.White;
        ListBox_BackColor = Color.White;
        MainMenu_Toolbar_Statusbar_ForeColor = Color.White;
        Others_LoadingData_TextColor = Color.White;
        MenuContext_HeaderForeColor = Color.Black;
        CustomDialogBox_BodyBackColor = Color.FromArgb(240, 240, 240);
        Others_LoadingData_BackColor = Color.FromArgb(202, 81, 0);
        IndexAnalysis_AlertColor = Color.FromArgb(252, 187, 161);
        DatePicker_Calender_DayLabels_BackColor = cls_Theme_Light_Palette.GRAY_C8C8C8;
        // From here on, images are read through cls_Theme_LightBlue_Resources. Each read calls
        // ResourceManager.GetObject with a resolved key and casts the result to Bitmap, so a
        // resource that is not found gives null.
        MainMenu_FlatMenuItem_Image_Application_MouseEnter = cls_Theme_LightBlue_Resources.tickerchart_icon_selected;
        MarketWatch_Properties_Image_DownHighlighted = cls_Theme_LightBlue_Resources.down_highlighted;
        MarketWatch_Properties_Image_UpHighlighted = cls_Theme_LightBlue_Resources.up_highlighted;
        Watchlist_Image_AddHighlighted = cls_Theme_LightBlue_Resources.watchlist_add_highlighted;
        Watchlist_Image_DeleteHighlighted = cls_Theme_LightBlue_Resources.watchlist_close_highlighted;
        Watchlist_Image_SelectAllHighlighted = cls_Theme_LightBlue_Resources.watchlist_tickbox_highlighted;
        MainMenu_Toolbar_Statusbar_Username = cls_Theme_LightBlue_Resources.footer_user;
        MainMenu_Toolbar_Statusbar_Subscription = cls_Theme_LightBlue_Resources.footer_subscription_duration;
        MainMenu_Toolbar_Statusbar_TechnicalSupport = cls_Theme_LightBlue_Resources.support;
        MainMenu_Toolbar_Statusbar_DownloadingUpdates = cls_Theme_LightBlue_Resources.footer_downloader;
        MainMenu_Toolbar_Statusbar_StreamingConnected = cls_Theme_LightBlue_Resources.footer_connected;
        MainMenu_Toolbar_Statusbar_StreamingDisconnected = cls_Theme_LightBlue_Resources.footer_disconnected;
        MainMenu_Toolbar_Statusbar_UserPoints = cls_Theme_LightBlue_Resources.points_ico;
        Chart_Scrollbar_CrossHereImageSelected = cls_Theme_LightBlue_Resources.toolbar_chartcenter_crosshair_selected;
        CompanyTrades_Filter_Selected = cls_Theme_LightBlue_Resources.filter_selected;
        MainMenu_FlatMenuItem_Image_Subscription_EnterActivitionCode = cls_Theme_LightBlue_Resources.enter_activation_code;
        // Each idle and MouseEnter pair below reads the same resource, so these menu items show no
        // image change on hover. Among the FlatMenuItem MouseEnter images, only
        // tickerchart_icon_selected above uses a resource of its own.
        MainMenu_FlatMenuItem_Image_Add = cls_Theme_LightBlue_Resources.add;
        MainMenu_FlatMenuItem_Image_Add_MouseEnter = cls_Theme_LightBlue_Resources.add;
        MainMenu_FlatMenuItem_Image_Help = cls_Theme_LightBlue_Resources.help;
        MainMenu_FlatMenuItem_Image_Help_MouseEnter = cls_Theme_LightBlue_Resources.help;
        MainMenu_FlatMenuItem_Image_View_LatestAnnouncements = cls_Theme_LightBlue_Resources.last_news;
        MainMenu_FlatMenuItem_Image_View_LatestAnnouncements_MouseEnter = cls_Theme_LightBlue_Resources.last_news;
        MainMenu_FlatMenuItem_Image_Settings = cls_Theme_LightBlue_Resources.settings;
        MainMenu_FlatMenuItem_Image_Settings_MouseEnter = cls_Theme_LightBlue_Resources.settings;
        MainMenu_FlatMenuItem_Image_Subscription = cls_Theme_LightBlue_Resources.subscription;
        MainMenu_FlatMenuItem_Image_Subscription_MouseEnter = cls_Theme_LightBlue_Resources.subscription;
        MainMenu_FlatMenuItem_Image_Settings_Application = cls_Theme_LightBlue_Resources.settings_appliacation;
        MainMenu_FlatMenuItem_Image_Settings_Application_MouseEnter = cls_Theme_LightBlue_Resources.settings_appliacation;
        MainMenu_FlatMenuItem_Image_Tools = cls_Theme_LightBlue_Resources.tools;
        Nordevio_MainMenu_Icon = cls_Theme_LightBlue_Resources.nordevio_main_icon;
        Nordevio_MainMenu_Icon_MouseEnter = cls_Theme_LightBlue_Resources.nordevio_main_icon;
        // This property uses the same icon as the line above it. Both read nordevio_main_icon.
        SeldaBex_MainMenu_Icon = cls_Theme_LightBlue_Resources.nordevio_main_icon;
        SeldaBex_MainMenu_Icon_MouseEnter = cls_Theme_LightBlue_Resources.nordevio_main_icon;
        // This pairs with the Tools image set before the icon lines and reads the same tools
        // resource.
        MainMenu_FlatMenuItem_Image_Tools_MouseEnter = cls_Theme_LightBlue_Resources.tools;
        MainMenu_FlatMenuItem_Image_View = cls_Theme_LightBlue_Resources.view;
        MainMenu_FlatMenuItem_Image_View_MouseEnter = cls_Theme_LightBlue_Resources.view;
        StatusBar_FontSizes = cls_Theme_LightBlue_Resources.statusbar_font_size;
        Statusbar_Cloud = cls_Theme_LightBlue_Resources.cloud_small;
        StatusBar_Workspace = cls_Theme_LightBlue_Resources.statusbar_workspace;
        // The explicit alpha of 255 makes these fully opaque, the same as the three-argument form.
        // Both properties share the (255,177,0) value.
        MainMenu_Toolbar_Statusbar_Subscription_Nearly_Ends = Color.FromArgb(255, 255, 177, 0);
        MainMenu_Toolbar_Statusbar_DelayedDataBackColor = Color.FromArgb(255, 255, 177, 0);
        // This is the only boolean setting in the constructor. It turns on the bottom border for
        // docked tool strips.
        DockPanel_Docked_ToolStrip_ShowBottomBorder = true;
        Chart_Toolbar_Live_TechnicalDrawings_BackColor = Color.FromArgb(216, 216, 216);
        // color8 is the light selection and hover fill. It overwrites
        // Menu_SubItem_MouseHover_BackColor1, which was set to color3 earlier.
        Color color8 = Color.FromArgb(242, 248, 255);
        ListBox_SelectedItem_BackColor1 = color8;
        ListBox_HoverItem_BackColor1 = color8;
        ListBox_HoverItem_BackColor2 = color8;
        Menu_SubItem_MouseHover_BackColor1 = color8;
        AutoCompleteTextBox_SelectedItemBackColor1 = color8;
        MenuItem_SelectedBackground = color8;
        Chart_ToolTip_BackColor = color8;
        Chart_Mini_Toolbar_Back_Color = color8;
        // FromArgb(alpha, color) keeps color8's RGB and replaces only its alpha. 50/255 is about
        // 20% opacity when idle and 150/255 is about 59% on hover, so the chart buttons look more
        // solid when the mouse is over them.
        Chart_MyDrawings_Button_BackColor_Idle = Color.FromArgb(50, color8);
        Chart_MyDrawings_Button_BackColor_Hover = Color.FromArgb(150, color8);
        Chart_MyTrades_Button_BackColor_Idle = Color.FromArgb(50, color8);
        Chart_MyTrades_Button_BackColor_Hover = Color.FromArgb(150, color8);
        Chart_Alerts_Button_BackColor_Idle = Color.FromArgb(50, color8);
        Chart_Alerts_Button_BackColor_Hover = Color.FromArgb(150, color8);
        ChartWaiting_BackColor = color8;
        // color9 overwrites Grid_Header_BackColor1/2 from color7 and also colours the status bar
        // and navigation bar. Four properties set here are overwritten later by color11:
        // ListBox_HoverItem_BorderColor, Menu_SubItem_MouseHover_BorderColor,
        // Button_BorderColor_MouseHover and AutoCompleteTextBox_SelectedItemBorderColor. Only
        // those later lines decide their values.
        Color color9 = Color.FromArgb(14, 99, 156);
        Grid_Header_BackColor1 = color9;
        Grid_Header_BackColor2 = color9;
        ListBox_SelectedItem_BorderColor = color9;
        ListBox_HoverItem_BorderColor = color9;
        MenuItem_MouseHover_BorderColor = color9;
        Toolbar_Item_ArrowHoverBorderColor = color9;
        AutoHideToolbar_MarketWatch_Item_Mouse_Hover_BorderColor = color9;
        Menu_SubItem_MouseHover_BorderColor = color9;
        TickerTape_Hover_BorderColor = color9;
        Button_BorderColor_MouseHover = color9;
        AutoCompleteTextBox_SelectedItemBorderColor = color9;
        MainMenu_Toolbar_Statusbar_BackColor = color9;
        NavigationBar_BackgroundColor = color9;
        // Navigation bar buttons use the darker (12,80,124) for both idle and hover, so hovering
        // shows no change. Checked buttons take (239,239,242), the same value as the main chrome
        // color.
        NavigationBar_Button_MouseHoverColor = Color.FromArgb(12, 80, 124);
        NavigationBar_Button_BackColor1 = Color.FromArgb(12, 80, 124);
        NavigationBar_Button_BackColor2 = Color.FromArgb(12, 80, 124);
        NavigationBar_Button_CheckedBackColor1 = Color.FromArgb(239, 239, 242);
        NavigationBar_Button_CheckedBackColor2 = Color.FromArgb(239, 239, 242);
        NavigationBar_Button_TextColor = Color.FromArgb(180, 180, 180);
        MainMenu_Toolbar_StatusbarItem_BackColor1 = color9;
        MainMenu_Toolbar_StatusbarItem_BackColor2 = color9;
        DockPanel_Docked_ToolStrip_Bottom_BorderColor = color9;
        Color color10 = Color.FromArgb(208, 229, 255);
        ListBox_SelectedItem_BackColor2 = color10;
        Menu_SubItem_MouseHover_BackColor2 = color10;
        AutoCompleteTextBox_SelectedItemBackColor2 = color10;
        TextButton_ButtonForeColorHover = Color.FromArgb(14, 112, 192);
        // color11 is the focus and selection border colour. CheckBoxBorderColorOuterFocus is set
        // to it twice in this group, so both lines must change together to recolour it.
        Color color11 = Color.FromArgb(61, 123, 173);
        CheckBoxBorderColorOuterFocus = color11;
        RadioButtonFocusedBorderColor = color11;
        MenuItem_SelectedBorder = color11;
        Chart_MeasureTool_BorderColor = color11;
        Button_BorderColor_MouseHover = color11;
        FocusBorderColor = color11;
        CheckBoxBorderColorOuterFocus = color11;
        ComboBoxBorderColorOnFoucs = color11;
        ComboBoxItemBorderColor = color11;
        AutoCompleteTextBox_SelectedItemBorderColor = color11;
        ListBox_HoverItem_BorderColor = color11;
        DockPanel_Document_SplitterColor = color11;
        Menu_SubItem_MouseHover_BorderColor = color11;
        Grid_SelectedRow_BackColor = Color.FromArgb(227, 242, 248);
        Grid_SelectedRow_BorderColor = Color.FromArgb(32, 80, 129);
        // color12 is the background for inactive tabs and strips. The float-window active
        // background set later uses the same (228,240,246) value, written inline.
        Color color12 = Color.FromArgb(228, 240, 246);
        AutoHideToolbar_NonActiveBackColor = color12;
        DockPanel_Docked_ToolStrip_AutoHide_Tab_InactiveBackColor = color12;
        DockPanel_Docked_ToolStrip_Bottom_Tab_Inactive_BackColor = color12;
        DockPanel_Document_ToolStrip_Tab_Inactive_BackColor = color12;
        DockPanel_Document_ToolStrip_BackColor = color12;
        Toolbar_Item_ArrowHoverBackColor = color12;
        DockPanel_Document_ToolStrip_Tab_MouseOver_BackColor = Color.FromArgb(184, 219, 239);
        // The border alphas for these buttons are 100/255 (about 39%) when idle and 200/255 (about
        // 78%) on hover. They sit above the weaker fill alphas set for the same buttons earlier.
        Color color13 = Color.FromArgb(123, 182, 223);
        Chart_ToolTip_BorderColor = color13;
        Chart_Mini_Toolbar_Border_Color = color13;
        Chart_MyDrawings_Button_BorderColor_Idle = Color.FromArgb(100, color13);
        Chart_MyDrawings_Button_BorderColor_Hover = Color.FromArgb(200, color13);
        Chart_MyTrades_Button_BorderColor_Idle = Color.FromArgb(100, color13);
        Chart_MyTrades_Button_BorderColor_Hover = Color.FromArgb(200, color13);
        Chart_Alerts_Button_BorderColor_Idle = Color.FromArgb(100, color13);
        Chart_Alerts_Button_BorderColor_Hover = Color.FromArgb(200, color13);
        ChartWaiting_BorderColor1 = color13;
        ChartWaiting_BorderColor2 = color13;
        Color color14 = Color.FromArgb(0, 105, 151);
        DatePicker_Week_StartColor = color14;
        DatePicker_Week_EndColor = color14;
        MainMenu_Toolbar_Statusbar_AutoSaveForeColor = color14;
        AutoHideToolBar_Filter_ForeColor = color14;
        Toolbar_Item_ArrowHoverColor = color14;
        Application_Settings_Image_ThemeSettings_CurrentTheme = cls_Theme_LightBlue_Resources.theme_preview;
        Grid_Header_SortingArrow_ForeColor = Color.White;
        // These are the header icons for grid columns. The analysis and news columns both read
        // news_mw_header.
        Grid_Flag_Hdr = cls_Theme_LightBlue_Resources.marketwatch_flag_header;
        Grid_Note_Hdr = cls_Theme_LightBlue_Resources.note_mw_header;
        Grid_Alert_Hdr = cls_Theme_LightBlue_Resources.alert_mw_header;
        Grid_News_Hdr = cls_Theme_LightBlue_Resources.news_mw_header;
        Grid_Analysis_Hdr = cls_Theme_LightBlue_Resources.news_mw_header;
        // The float-window backgrounds and borders use inline values instead of the shared locals.
        // (14,99,156) here equals color9 and (228,240,246) equals color12, so changing those
        // locals does not reach these lines.
        DockPanel_FloatWindow_ActiveBackColor = Color.FromArgb(228, 240, 246);
        DockPanel_FloatWindow_ActiveBackColor2 = Color.FromArgb(228, 240, 246);
        DockPanel_FloatWindow_ActiveBackColor3 = Color.FromArgb(228, 240, 246);
        DockPanel_FloatWindow_ActiveBackColor4 = Color.FromArgb(228, 240, 246);
        DockPanelInternalBorderColor = Color.FromArgb(14, 99, 156);
        DockPanel_FloatWindow_ActiveBorderColor = Color.FromArgb(14, 99, 156);
        DockPanel_FloatWindow_InactiveBorderColor = Color.FromArgb(14, 99, 156);
        DockPanel_FloatWindow_InactiveBackColor = Color.FromArgb(215, 231, 240);
        DockPanel_FloatWindow_InactiveBackColor1 = Color.FromArgb(215, 231, 240);
        DockPanel_FloatWindow_InactiveBackColor2 = Color.FromArgb(215, 231, 240);
        DockPanel_FloatWindow_InactiveBackColor3 = Color.FromArgb(215, 231, 240);
        DockPanel_FloatWindow_InactiveBackColor4 = Color.FromArgb(215, 231, 240);
        RecorderStartFooter = cls_Theme_LightBlue_Resources.start_record_icon_footer_small;
        // Alpha 255 is given explicitly, so these colours are opaque, just like the three-argument
        // calls.
        ColumnsSummary_Header_BackColor = Color.FromArgb(255, 113, 113, 113);
        ColumnsSummary_Grid_BackColor = Color.FromArgb(255, 224, 224, 224);
        TradeStationBuyAndSell_PriceVolume_BuyNotSelected_BackColor = Color.FromArgb(255, 228, 228, 228);
        TradeStationBuyAndSell_PriceVolume_SellNotSelected_BackColor = Color.FromArgb(255, 228, 228, 228);
        TradeStationBuyAndSell_PriceVolume_NotSelectedHoverd_BackColor = Color.FromArgb(255, 222, 222, 222);
        ToolBarTools_Category_BackColor = Color.White;
        // The login button's hover colour differs from its idle colour only in green, which drops
        // from 175 to 165. Its white text stays the same in both states.
        MainMenu_Toolbar_Statusbar_LoginButton_IdleBackColor = Color.FromArgb(255, 95, 175, 244);
        MainMenu_Toolbar_Statusbar_LoginButton_HoverBackColor = Color.FromArgb(255, 95, 165, 244);
        MainMenu_Toolbar_Statusbar_LoginButton_ForeColor = Color.White;
    }
}
