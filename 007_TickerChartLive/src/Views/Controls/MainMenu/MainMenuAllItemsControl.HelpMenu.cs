/*
 * Builds the Help entry of the main flat menu as one top-level FlatMenuItem, sixteen
 * FlatMenuSubItem entries and three FlatMenuStripSeparator objects, each kept in a field of this
 * partial class. Every entry takes its caption from TcTextTranslation.ArabizingFormText, given a
 * language key and a number, and its colours, font and images from ObtaRia.Main.CurrentTheme, so
 * the look follows whatever theme is current when BuildHelpMenu runs. Clicks go to handler
 * methods, one of which lives on TcAppSharedMethods, and the top item also listens for
 * DropDownOpening. The method only creates and configures these objects and attaches none of them
 * to a parent, then calls AddNeeded_HelpMenuItems once every field has been assigned.
 */
using Common;
using System.Net.Http;
using System.Windows.Forms;
using FenvoVo.Menu;
using FenvoVo.Menu.FlatMenu;
using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views;
using TickerChartLive.Views.Controls;
using ObtaRia;

namespace TickerChartLive.Views.Controls.MainMenu
{
    public abstract partial class MainMenuAllItemsControl : FlatMenu
    {



        //\HelpMenuItem?=========================================================================

        private void BuildHelpMenu()
        {

            //1=========================================================Item(MainMenuHelpItem)
            _MainMenuHelpItem = new FlatMenuItem();
            // The caption is computed once, at build time, from the language key and the number
            // passed with it; nothing later in this method sets ItemText again, so a new language
            // only shows if the item is rebuilt or its text is reassigned elsewhere.
            _MainMenuHelpItem.ItemText = TcTextTranslation.ArabizingFormText(TickerChartEasyLanguage.MainMenu.MainMenuHelpItem, 66);
            // The top item reads the MainMenu_FlatMenuItem colour pair, while every sub-item below
            // reads the MainMenu_FlatMenuSubItem pair, so the two levels can be themed apart.
            _MainMenuHelpItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_ForeColor;
            _MainMenuHelpItem.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_ForeColor_MouseEnter;
            // Only the top item uses Header2Font; every sub-item in this method gets NormalFont,
            // which gives the menu bar entry a heavier look than its drop-down rows.
            _MainMenuHelpItem.TextFont = ObtaRia.Main.CurrentTheme.Header2Font;
            // Normal and hover images are read separately so the icon can swap on mouse-over; both
            // are taken from the theme object current at this moment.
            _MainMenuHelpItem.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Help;
            _MainMenuHelpItem.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Help_MouseEnter;
            // A zero margin on all four sides is set only on the top item; none of the sub-items
            // sets Margin here, so they keep whatever default their type has.
            _MainMenuHelpItem.Margin = Padding.Empty;
            // A fresh FlatMenuItem is created on each call, so running BuildHelpMenu twice does
            // not stack two subscriptions on one object, though the earlier instance keeps its own
            // handler.
            _MainMenuHelpItem.DropDownOpening += MainMenuHelpItem_DropDownOpening;

            //2-------------------------------------------------------Item(MainMenuHelpItem_TechnicalSupport)
            _MainMenuHelpItem_TechnicalSupport = new FlatMenuSubItem();
            // From here on every entry is a FlatMenuSubItem and repeats the same pattern: caption,
            // sub-item colour pair, NormalFont, optional images, then a Click handler.
            _MainMenuHelpItem_TechnicalSupport.ItemText = TcTextTranslation.ArabizingFormText(TickerChartEasyLanguage.MainMenu.MainMenuHelpItem_TechnicalSupport, 109);
            _MainMenuHelpItem_TechnicalSupport.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuHelpItem_TechnicalSupport.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuHelpItem_TechnicalSupport.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _MainMenuHelpItem_TechnicalSupport.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Support;
            // The same theme image is used for both the normal and hover state here, so on
            // mouse-over only the text colour changes for this row.
            _MainMenuHelpItem_TechnicalSupport.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Support;
            // Unlike the other rows, this handler is a member of TcAppSharedMethods rather than of
            // this class, so the click behaviour is shared with any other place that subscribes
            // the same method.
            _MainMenuHelpItem_TechnicalSupport.Click += TcAppSharedMethods.MBI_TechnicalSupport_Activate;

            //3-------------------------------------------------------Seperator
            _MainMenuHelpItem_TechnicalSupport_Seperator = new FlatMenuStripSeparator();

            //4-------------------------------------------------------Item(MainMenuHelpItem_RemoteSupport)
            _MainMenuHelpItem_RemoteSupport = new FlatMenuSubItem();
            // The separator created just above sits in its own field and gets no properties, so
            // its appearance is whatever FlatMenuStripSeparator gives by default.
            _MainMenuHelpItem_RemoteSupport.ItemText = TcTextTranslation.ArabizingFormText(TickerChartEasyLanguage.MainMenu.MainMenuHelpItem_RemoteSupport, 72);
            _MainMenuHelpItem_RemoteSupport.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuHelpItem_RemoteSupport.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuHelpItem_RemoteSupport.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _MainMenuHelpItem_RemoteSupport.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Help_RemoteSupport;
            _MainMenuHelpItem_RemoteSupport.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Help_RemoteSupport_MouseEnter;
            // This and the later unqualified handler names resolve to members of this class or its
            // base types, not to TcAppSharedMethods.
            _MainMenuHelpItem_RemoteSupport.Click += MBI_RemoteSupportProgram_Activate;

            //5-------------------------------------------------------Item(MainMenuHelpItem_HowToConnectTo)
            _MainMenuHelpItem_HowToConnectTo = new FlatMenuSubItem();
            // This row sets a caption, colours and font but, unlike its neighbours, is given
            // neither images nor a Click handler in this method.
            _MainMenuHelpItem_HowToConnectTo.ItemText = TcTextTranslation.ArabizingFormText(TickerChartEasyLanguage.MainMenu.MainMenuHelpItem_HowToConnectTo, 93);
            _MainMenuHelpItem_HowToConnectTo.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuHelpItem_HowToConnectTo.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            // The four rows that follow reuse the same text colour pair and font as this one, so
            // changing the theme's sub-item colours affects them all together.
            _MainMenuHelpItem_HowToConnectTo.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;

            //5-1--------------------------------------------------Item(MainMenuHelpItem_HowToConnectTo_ZenraNix)
            _MainMenuHelpItem_HowToConnectTo_ZenraNix = new FlatMenuSubItem();
            // Each of the four connection rows that follow has its own theme image pair and its
            // own Click handler, so they can be reordered or removed one by one without touching
            // the others.
            _MainMenuHelpItem_HowToConnectTo_ZenraNix.ItemText = TcTextTranslation.ArabizingFormText(TickerChartEasyLanguage.MainMenu.MainMenuHelpItem_HowToConnectTo_ZenraNix, 67);
            _MainMenuHelpItem_HowToConnectTo_ZenraNix.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuHelpItem_HowToConnectTo_ZenraNix.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuHelpItem_HowToConnectTo_ZenraNix.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _MainMenuHelpItem_HowToConnectTo_ZenraNix.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Help_ConnectWithZenraNix;
            _MainMenuHelpItem_HowToConnectTo_ZenraNix.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Help_ConnectWithZenraNix_MouseEnter;
            // Subscribing with += on a newly created object means exactly one handler is attached
            // per build of this row.
            _MainMenuHelpItem_HowToConnectTo_ZenraNix.Click += MBI_LinkWithZenraNix_Activate;

            //5-2--------------------------------------------------Item(MainMenuHelpItem_HowToConnectTo_AmiBroker)
            _MainMenuHelpItem_HowToConnectTo_AmiBroker = new FlatMenuSubItem();
            // Same pattern as the row above; only the language key, the number, the theme images
            // and the handler differ.
            _MainMenuHelpItem_HowToConnectTo_AmiBroker.ItemText = TcTextTranslation.ArabizingFormText(TickerChartEasyLanguage.MainMenu.MainMenuHelpItem_HowToConnectTo_AmiBroker, 68);
            _MainMenuHelpItem_HowToConnectTo_AmiBroker.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuHelpItem_HowToConnectTo_AmiBroker.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuHelpItem_HowToConnectTo_AmiBroker.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _MainMenuHelpItem_HowToConnectTo_AmiBroker.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Help_ConnectWithAmiBroker;
            _MainMenuHelpItem_HowToConnectTo_AmiBroker.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Help_ConnectWithAmiBroker_MouseEnter;
            _MainMenuHelpItem_HowToConnectTo_AmiBroker.Click += MBI_LinkWithAmiBroker_Activate;

            //5-3--------------------------------------------------Item(MainMenuHelpItem_HowToConnectTo_Excel)
            _MainMenuHelpItem_HowToConnectTo_Excel = new FlatMenuSubItem();
            // Same pattern again; its images and handler are separate members, so the three
            // connection rows do not share state through this code.
            _MainMenuHelpItem_HowToConnectTo_Excel.ItemText = TcTextTranslation.ArabizingFormText(TickerChartEasyLanguage.MainMenu.MainMenuHelpItem_HowToConnectTo_Excel, 69);
            _MainMenuHelpItem_HowToConnectTo_Excel.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuHelpItem_HowToConnectTo_Excel.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuHelpItem_HowToConnectTo_Excel.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _MainMenuHelpItem_HowToConnectTo_Excel.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Help_ConnectWithExcel;
            _MainMenuHelpItem_HowToConnectTo_Excel.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Help_ConnectWithExcel_MouseEnter;
            _MainMenuHelpItem_HowToConnectTo_Excel.Click += MBI_LinkWithExcel_Activate;

            //5-5--------------------------------------------------Item(MainMenuHelpItem_HowToConnectTo_Others)
            _MainMenuHelpItem_HowToConnectTo_Others = new FlatMenuSubItem();
            // Last of the connection rows in this method; it takes the OtherPrograms image pair
            // from the theme.
            _MainMenuHelpItem_HowToConnectTo_Others.ItemText = TcTextTranslation.ArabizingFormText(TickerChartEasyLanguage.MainMenu.MainMenuHelpItem_HowToConnectTo_Others, 70);
            _MainMenuHelpItem_HowToConnectTo_Others.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuHelpItem_HowToConnectTo_Others.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuHelpItem_HowToConnectTo_Others.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _MainMenuHelpItem_HowToConnectTo_Others.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Help_ConnectWithOtherPrograms;
            _MainMenuHelpItem_HowToConnectTo_Others.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Help_ConnectWithOtherPrograms_MouseEnter;
            _MainMenuHelpItem_HowToConnectTo_Others.Click += MBI_LinkWithOtherApplications_Activate;

            //6-------------------------------------------------------Item(MainMenuHelpItem_VideoTutorials)
            _MainMenuHelpItem_VideoTutorials = new FlatMenuSubItem();
            // The video tutorials row is built like the other sub-items, with its own theme images
            // and Click handler.
            _MainMenuHelpItem_VideoTutorials.ItemText = TcTextTranslation.ArabizingFormText(TickerChartEasyLanguage.MainMenu.MainMenuHelpItem_VideoTutorials, 71);
            _MainMenuHelpItem_VideoTutorials.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuHelpItem_VideoTutorials.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuHelpItem_VideoTutorials.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _MainMenuHelpItem_VideoTutorials.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Help_VideoTutorials;
            _MainMenuHelpItem_VideoTutorials.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Help_VideoTutorials_MouseEnter;
            _MainMenuHelpItem_VideoTutorials.Click += MBI_videoTutorial_Activate;

            //7-------------------------------------------------------Item(MainMenuHelpItem_Shortcuts)
            _MainMenuHelpItem_Shortcuts = new FlatMenuSubItem();
            // This caption, like the two security rows below, is built with the number 0 instead
            // of a non-zero value as in most other rows.
            _MainMenuHelpItem_Shortcuts.ItemText = TcTextTranslation.ArabizingFormText(TickerChartEasyLanguage.MainMenu.MainMenuHelpItem_Shortcuts, 0);
            _MainMenuHelpItem_Shortcuts.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuHelpItem_Shortcuts.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuHelpItem_Shortcuts.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            // Both images are set to null explicitly, so this row shows text only, in both the
            // normal and hover state.
            _MainMenuHelpItem_Shortcuts.ItemImage = null;
            _MainMenuHelpItem_Shortcuts.ItemHoverImage = null;
            // The handler is attached even though the row has no image, so it is still clickable
            // in the usual way.
            _MainMenuHelpItem_Shortcuts.Click += MBI_ShortcutsHelp_Activate;


            //8-------------------------------------------------------Item(MainMenuHelpItem_SecuringWorkSpace)
            _MainMenuHelpItem_SecuringWorkSpace = new FlatMenuSubItem();
            // FeatureType is set on only two rows in this method, this one with FeatureType.Any
            // and the filter equation row with TcWFilterEquation; the rest leave it unset here.
            _MainMenuHelpItem_SecuringWorkSpace.FeatureType = global::Common.FeatureType.Any;
            _MainMenuHelpItem_SecuringWorkSpace.ItemText = TcTextTranslation.ArabizingFormText(TickerChartEasyLanguage.MainMenu.MainMenuHelpItem_SecuringWorkSpace, 0);
            _MainMenuHelpItem_SecuringWorkSpace.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuHelpItem_SecuringWorkSpace.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuHelpItem_SecuringWorkSpace.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            // This row assigns no images at all, not even null, so it keeps whatever images
            // FlatMenuSubItem starts with.
            _MainMenuHelpItem_SecuringWorkSpace.Click += SecuringWorkSpaceActivate;

            //9-------------------------------------------------------Item(MainMenuHelpItem_SecuringTradingStrategy)
            _MainMenuHelpItem_SecuringTradingStrategy = new FlatMenuSubItem();
            // This row sets neither FeatureType nor images, and its caption also uses the number
            // 0.
            _MainMenuHelpItem_SecuringTradingStrategy.ItemText = TcTextTranslation.ArabizingFormText(TickerChartEasyLanguage.MainMenu.MainMenuHelpItem_SecuringTradingStrategy, 0);
            _MainMenuHelpItem_SecuringTradingStrategy.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuHelpItem_SecuringTradingStrategy.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuHelpItem_SecuringTradingStrategy.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            // Handler names in this row and the one above lack the MBI_ prefix the others use, so
            // look for them by their exact names.
            _MainMenuHelpItem_SecuringTradingStrategy.Click += SecuringTradingStrategyActivate;

            //10-------------------------------------------------------Item(MainMenuHelpItem_UploadFilterEquation)
            _MainMenuHelpItem_UploadFilterEquation = new FlatMenuSubItem();
            // This row is tagged with FeatureType.TcWFilterEquation; what the tag controls is
            // decided outside this method.
            _MainMenuHelpItem_UploadFilterEquation.FeatureType = global::Common.FeatureType.TcWFilterEquation;
            _MainMenuHelpItem_UploadFilterEquation.ItemText = TcTextTranslation.ArabizingFormText(TickerChartEasyLanguage.MainMenu.MainMenuHelpItem_UploadFilterEquation, 105);
            _MainMenuHelpItem_UploadFilterEquation.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuHelpItem_UploadFilterEquation.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuHelpItem_UploadFilterEquation.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            // Images are cleared to null, the same as the Shortcuts row, so this row is text only.
            _MainMenuHelpItem_UploadFilterEquation.ItemImage = null;
            _MainMenuHelpItem_UploadFilterEquation.ItemHoverImage = null;
            _MainMenuHelpItem_UploadFilterEquation.Click += MBI_UploadFilterEquation_Activate;


            //10-------------------------------------------------------Item(MainMenuHelpItem_TechnicaStrategyTemplates)
            _MainMenuHelpItem_TechnicaStrategyTemplates = new FlatMenuSubItem();
            // The field name and the language key are spelled differently here; keep each exactly
            // as written, because other code refers to the names as they stand.
            _MainMenuHelpItem_TechnicaStrategyTemplates.ItemText = TcTextTranslation.ArabizingFormText(TickerChartEasyLanguage.MainMenu.MainMenuHelpItem_TechnicalStrategyTemaples, 106);
            _MainMenuHelpItem_TechnicaStrategyTemplates.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuHelpItem_TechnicaStrategyTemplates.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuHelpItem_TechnicaStrategyTemplates.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _MainMenuHelpItem_TechnicaStrategyTemplates.ItemImage = null;
            _MainMenuHelpItem_TechnicaStrategyTemplates.ItemHoverImage = null;
            // The separator created right after this row is stored in its own field; like the
            // others it is only constructed here.
            _MainMenuHelpItem_TechnicaStrategyTemplates.Click += MBI_TechnicalStrategyTemplates_Activate;


            //10-------------------------------------------------------Seperator
            _MainMenuHelpItem_TechnicaStrategyTemplates_seperator = new FlatMenuStripSeparator();


            //10-------------------------------------------------------Item(MainMenuHelpItem_DownloadMissingMarketsFlatFiles)
            _MainMenuHelpItem_DownloadMissingMarketsFlatFiles = new FlatMenuSubItem();
            // This caption is built from its key with the number 166, the largest value passed in
            // this method.
            _MainMenuHelpItem_DownloadMissingMarketsFlatFiles.ItemText = TcTextTranslation.ArabizingFormText(TickerChartEasyLanguage.MainMenu.MainMenuHelpItem_DownloadMissingMarketsFlatFiles, 166);
            _MainMenuHelpItem_DownloadMissingMarketsFlatFiles.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuHelpItem_DownloadMissingMarketsFlatFiles.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuHelpItem_DownloadMissingMarketsFlatFiles.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            // The normal image comes from the Settings theme member while the hover image comes
            // from a DownloadFlatFiles member, so the two states show different icons.
            _MainMenuHelpItem_DownloadMissingMarketsFlatFiles.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings;
            _MainMenuHelpItem_DownloadMissingMarketsFlatFiles.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_DownloadFlatFiles_MouseEnter;
            // The separator created after this row is the last of the three separators built in
            // this method.
            _MainMenuHelpItem_DownloadMissingMarketsFlatFiles.Click += MBI_DownloadMissingMarketsFlatFiles_Activate;

            //10-------------------------------------------------------Seperator
            _MainMenuHelpItem_DownloadMissingMarketsFlatFiles_Seperator = new FlatMenuStripSeparator();

            //11-------------------------------------------------------Item(MainMenuHelpItem_Upgrade)
            _MainMenuHelpItem_Upgrade = new FlatMenuSubItem();
            // The upgrade row reuses Settings-named theme images, although it sits under Help.
            _MainMenuHelpItem_Upgrade.ItemText = TcTextTranslation.ArabizingFormText(TickerChartEasyLanguage.MainMenu.MainMenuHelpItem_Upgrade, 64);
            _MainMenuHelpItem_Upgrade.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuHelpItem_Upgrade.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuHelpItem_Upgrade.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _MainMenuHelpItem_Upgrade.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_UpgradeTickerChartLive;
            _MainMenuHelpItem_Upgrade.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_UpgradeTickerChartLive_MouseEnter;
            // The handler is attached whether or not the row ends up enabled by the next line.
            _MainMenuHelpItem_Upgrade.Click += MBI_AutoUpdate_Activate;
            // Enabled is evaluated once, when the menu is built, from
            // OsUtils.IsAdminstratorUser(); if the user's rights change later, this row keeps the
            // value it got here unless something sets Enabled again.
            _MainMenuHelpItem_Upgrade.Enabled = OsUtils.IsAdminstratorUser();

            //12-------------------------------------------------------Item(MainMenuHelpItem_AboutTickerChart)
            _MainMenuHelpItem_AboutTickerChartLive = new FlatMenuSubItem();
            // The about row reads images from MainMenu_FlatMenuSubItem theme members, while the
            // rows above read MainMenu_FlatMenuItem members.
            _MainMenuHelpItem_AboutTickerChartLive.ItemText = TcTextTranslation.ArabizingFormText(TickerChartEasyLanguage.MainMenu.MainMenuHelpItem_AboutTickerChartLive, 74);
            _MainMenuHelpItem_AboutTickerChartLive.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuHelpItem_AboutTickerChartLive.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuHelpItem_AboutTickerChartLive.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _MainMenuHelpItem_AboutTickerChartLive.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_AboutTickerChart;
            _MainMenuHelpItem_AboutTickerChartLive.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_AboutTickerChart_MouseEnter;
            // This is the last item configured; every Help field is assigned by this point.
            _MainMenuHelpItem_AboutTickerChartLive.Click += MBI_AboutTickerChart_Activate;

            // This runs only after every item and separator field above has been created, so
            // anything it does with those fields finds them already assigned rather than null from
            // this build.
            AddNeeded_HelpMenuItems();
        }
    }
}
