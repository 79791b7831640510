/*
 * Builds the My Account drop-down of the main menu. It creates one top-level item plus sub-items
 * for reloading, offline and online modes, connecting and disconnecting, user points,
 * subscriptions, account details, the analyst pages, the video library and following markets,
 * along with two separators. Each item is created, given translated text, theme colors, a font and
 * images, and wired to a click handler. Almost all handlers are static methods on
 * TcAppSharedMethods; following markets and the drop-down opening event go to instance methods of
 * this class. No item is attached to a collection here: the method ends by calling
 * AddNeeded_MyAccountMenuItems once every field is set.
 */
namespace TickerChartLive.Views.Controls.MainMenu
{
    using System;
    using FenvoVo.Menu;
    using FenvoVo.Menu.FlatMenu;
    using Common;
    using TickerChartDocking.Docking;
    using TickerChartLib.TickerForm;
    using TickerChartLive.Services;
    using TickerChartLive.Services.ApplicationsSharedMethods;
    using ApplicationsSharedMethods = TickerChartLive.Services.ApplicationsSharedMethods;
    using TickerChartLive.Services.TextTranslation;
    using ObtaRia;

    public abstract partial class MainMenuAllItemsControl : FlatMenu
    {
        #region MyAccount

        /// <summary>
        /// Creates new item objects on every call and stores them in the instance fields, replacing
        /// any earlier ones. Handlers attached to replaced items stay on those old objects rather
        /// than being doubled on the new ones. Within the method, order matters mainly in that
        /// AddNeeded_MyAccountMenuItems runs last, after every field below has been assigned.
        /// </summary>
        void BuildMyAccountMenu()
        {
            #region MyAccount

            // The top-level entry is a FlatMenuItem, while everything under it is a
            // FlatMenuSubItem or a FlatMenuStripSeparator.
            this._MainMenuMyAccountItem = new FlatMenuItem();
            // Each label comes from TcTextTranslation.ArabizingFormText, given a TextList entry's
            // Text and a numeric argument. Every item in this method follows the same pattern with
            // its own pair of values.
            this._MainMenuMyAccountItem.ItemText = TcTextTranslation.ArabizingFormText(TextList.ApplicationTextInfo_109.Text, 56);
            // Colors, font and images are read from ObtaRia.Main.CurrentTheme at the moment each
            // property is assigned. The values used are therefore those of the theme that is
            // current when this method runs.
            this._MainMenuMyAccountItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_ForeColor;
            this._MainMenuMyAccountItem.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_ForeColor_MouseEnter;
            // The top-level item uses Header2Font, whereas every sub-item below uses NormalFont.
            this._MainMenuMyAccountItem.TextFont = ObtaRia.Main.CurrentTheme.Header2Font;
            this._MainMenuMyAccountItem.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Subscription;
            this._MainMenuMyAccountItem.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Subscription_MouseEnter;
            // Padding.Empty sets a zero margin on all four sides of the top-level item.
            this._MainMenuMyAccountItem.Margin = System.Windows.Forms.Padding.Empty;
            // MainMenuMyAccountItem_DropDownOpening is the only handler attached to the top-level
            // item. It fires each time its drop-down opens, not once at build time.
            this._MainMenuMyAccountItem.DropDownOpening += new EventHandler(this.MainMenuMyAccountItem_DropDownOpening);

            #region Connections

            // Reloading Application
            this._MainMenuMyAccountItem_ReConnect = new FlatMenuSubItem();
            // The reload, offline and online items carry no FeatureType, unlike the subscription,
            // analyst, video and market items further down. Each of these three is wired directly
            // to its own static handler on TcAppSharedMethods.
            this._MainMenuMyAccountItem_ReConnect.ItemText = TcTextTranslation.ArabizingFormText(TextList.SettingsTextInfo_94.Text, 186);
            this._MainMenuMyAccountItem_ReConnect.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this._MainMenuMyAccountItem_ReConnect.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            this._MainMenuMyAccountItem_ReConnect.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this._MainMenuMyAccountItem_ReConnect.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_ReloadPage;
            // The normal and hover images are the same resource, so hovering changes only the text
            // color. Most sub-items below do the same; the current subscription, renew, account
            // details and analyst profile items switch to a MouseEnter image instead.
            this._MainMenuMyAccountItem_ReConnect.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_ReloadPage;
            this._MainMenuMyAccountItem_ReConnect.Click += new EventHandler(ApplicationsSharedMethods.TcAppSharedMethods.ReConnect_Activate);

            // Disconnect
            this._MainMenuMyAccountItem_OfflineMode = new FlatMenuSubItem();
            this._MainMenuMyAccountItem_OfflineMode.ItemText = TcTextTranslation.ArabizingFormText(TextList.SettingsTextInfo_92.Text, 184);
            this._MainMenuMyAccountItem_OfflineMode.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this._MainMenuMyAccountItem_OfflineMode.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            this._MainMenuMyAccountItem_OfflineMode.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            // The offline and online items take their images from MainMenu_FlatMenuItem_ theme
            // entries rather than the MainMenu_FlatMenuSubItem_ entry used by the reload item.
            this._MainMenuMyAccountItem_OfflineMode.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Connection_Disconnect;
            this._MainMenuMyAccountItem_OfflineMode.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Connection_Disconnect;
            this._MainMenuMyAccountItem_OfflineMode.Click += new EventHandler(ApplicationsSharedMethods.TcAppSharedMethods.OfflineMode_Activate);

            // Connect
            this._MainMenuMyAccountItem_OnlineMode = new FlatMenuSubItem();
            this._MainMenuMyAccountItem_OnlineMode.ItemText = TcTextTranslation.ArabizingFormText(TextList.SettingsTextInfo_91.Text, 185);
            this._MainMenuMyAccountItem_OnlineMode.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this._MainMenuMyAccountItem_OnlineMode.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            this._MainMenuMyAccountItem_OnlineMode.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this._MainMenuMyAccountItem_OnlineMode.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Connection_Connect;
            this._MainMenuMyAccountItem_OnlineMode.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Connection_Connect;
            this._MainMenuMyAccountItem_OnlineMode.Click += new EventHandler(ApplicationsSharedMethods.TcAppSharedMethods.OnlineMode_Activate);

            // Line
            this._MainMenuMyAccountItem_Connect_Seperator = new FlatMenuStripSeparator();


            // Connect MB
            this._MainMenuMyAccountItem_Connect = new FlatMenuSubItem();
            this._MainMenuMyAccountItem_Connect.ItemText = TcTextTranslation.ArabizingFormText(TextList.SettingsTextInfo_52.Text, 54);
            this._MainMenuMyAccountItem_Connect.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this._MainMenuMyAccountItem_Connect.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            this._MainMenuMyAccountItem_Connect.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            // The connect and disconnect items use the theme's Nordevio_Connect and
            // Nordevio_Disconnect images, with no separate hover image.
            this._MainMenuMyAccountItem_Connect.ItemImage = ObtaRia.Main.CurrentTheme.Nordevio_Connect;
            this._MainMenuMyAccountItem_Connect.ItemHoverImage = ObtaRia.Main.CurrentTheme.Nordevio_Connect;
            // Connect and disconnect both subscribe MBI_ConnectDisconnect_Activate. Any difference
            // between the two clicks is therefore decided inside that shared handler, from the
            // sender or from state it reads.
            this._MainMenuMyAccountItem_Connect.Click += new EventHandler(ApplicationsSharedMethods.TcAppSharedMethods.MBI_ConnectDisconnect_Activate);

            // Disconnect MB
            this._MainMenuMyAccountItem_Disconnect = new FlatMenuSubItem();
            this._MainMenuMyAccountItem_Disconnect.ItemText = TcTextTranslation.ArabizingFormText(TextList.SettingsTextInfo_53.Text, 55);
            this._MainMenuMyAccountItem_Disconnect.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this._MainMenuMyAccountItem_Disconnect.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            this._MainMenuMyAccountItem_Disconnect.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this._MainMenuMyAccountItem_Disconnect.ItemImage = ObtaRia.Main.CurrentTheme.Nordevio_Disconnect;
            this._MainMenuMyAccountItem_Disconnect.ItemHoverImage = ObtaRia.Main.CurrentTheme.Nordevio_Disconnect;
            this._MainMenuMyAccountItem_Disconnect.Click += new EventHandler(ApplicationsSharedMethods.TcAppSharedMethods.MBI_ConnectDisconnect_Activate);
            #endregion

            #region Subscription

            // User Points
            this._MainMenuMyAccountItem_UserPoints = new FlatMenuSubItem();
            // From here on, every sub-item is tagged with a FeatureType value. This method only
            // assigns the tag; it never reads it.
            this._MainMenuMyAccountItem_UserPoints.FeatureType = FeatureType.UserProfile_MyAccount_UserPoints;
            this._MainMenuMyAccountItem_UserPoints.ItemText = TcTextTranslation.ArabizingFormText(TextList.SettingsTextInfo_50.Text, 314);
            this._MainMenuMyAccountItem_UserPoints.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this._MainMenuMyAccountItem_UserPoints.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            this._MainMenuMyAccountItem_UserPoints.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this._MainMenuMyAccountItem_UserPoints.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_MyPoints;
            this._MainMenuMyAccountItem_UserPoints.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_MyPoints;
            // Clicking user points calls the static MBI_UserPoints_Activate. As a standard
            // EventHandler, it receives the clicked item as sender.
            this._MainMenuMyAccountItem_UserPoints.Click += new EventHandler(ApplicationsSharedMethods.TcAppSharedMethods.MBI_UserPoints_Activate);

            // Current Subscription
            this._MainMenuMyAccountItem_CurrentSubscriptions = new FlatMenuSubItem();
            this._MainMenuMyAccountItem_CurrentSubscriptions.FeatureType = FeatureType.UserProfile_MyAccount_CurrentSubscription;
            this._MainMenuMyAccountItem_CurrentSubscriptions.ItemText = TcTextTranslation.ArabizingFormText(TextList.SettingsTextInfo_51.Text, 57);
            this._MainMenuMyAccountItem_CurrentSubscriptions.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this._MainMenuMyAccountItem_CurrentSubscriptions.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            this._MainMenuMyAccountItem_CurrentSubscriptions.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this._MainMenuMyAccountItem_CurrentSubscriptions.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Subscription_CurrentSubscription;
            this._MainMenuMyAccountItem_CurrentSubscriptions.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Subscription_CurrentSubscription_MouseEnter;
            this._MainMenuMyAccountItem_CurrentSubscriptions.Click += new EventHandler(ApplicationsSharedMethods.TcAppSharedMethods.MBI_ViewCurrentSubscriptions);

            // Renew Subscription
            this._MainMenuMyAccountItem_RenewSubscriptions = new FlatMenuSubItem();
            // The current subscription, renew and account details items each pair a
            // UserProfile_MyAccount_ FeatureType with a handler of their own. Their images have
            // MouseEnter variants, so these items change image on hover.
            this._MainMenuMyAccountItem_RenewSubscriptions.FeatureType = FeatureType.UserProfile_MyAccount_RenewSubscription;
            this._MainMenuMyAccountItem_RenewSubscriptions.ItemText = TcTextTranslation.ArabizingFormText(TextList.SettingsTextInfo_54.Text, 58);
            this._MainMenuMyAccountItem_RenewSubscriptions.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this._MainMenuMyAccountItem_RenewSubscriptions.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            this._MainMenuMyAccountItem_RenewSubscriptions.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this._MainMenuMyAccountItem_RenewSubscriptions.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Subscription_RenewSubscription;
            this._MainMenuMyAccountItem_RenewSubscriptions.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Subscription_RenewSubscription_MouseEnter;
            this._MainMenuMyAccountItem_RenewSubscriptions.Click += new EventHandler(ApplicationsSharedMethods.TcAppSharedMethods.MBI_RenewSubscription_Activate);

            // Account Detalis
            this._MainMenuMyAccountItem_AccountInfo = new FlatMenuSubItem();
            this._MainMenuMyAccountItem_AccountInfo.FeatureType = FeatureType.UserProfile_MyAccount_AccountDetails;
            this._MainMenuMyAccountItem_AccountInfo.ItemText = TcTextTranslation.ArabizingFormText(TextList.SettingsTextInfo_55.Text, 59);
            this._MainMenuMyAccountItem_AccountInfo.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this._MainMenuMyAccountItem_AccountInfo.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            this._MainMenuMyAccountItem_AccountInfo.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this._MainMenuMyAccountItem_AccountInfo.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Subscription_AccountDetails;
            this._MainMenuMyAccountItem_AccountInfo.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Subscription_AccountDetails_MouseEnter;
            this._MainMenuMyAccountItem_AccountInfo.Click += new EventHandler(ApplicationsSharedMethods.TcAppSharedMethods.MBI_AccountInformation_Activate);

            // Line
            this._MainMenuMyAccountItem_Analysis_Separator = new FlatMenuStripSeparator();

            // Analyst Profile
            this._MainMenuMyAccountItem_AnalystAccount = new FlatMenuSubItem();
            // The analyst separator just above, like the connection separator earlier, is only
            // constructed with no properties set. It therefore keeps FlatMenuStripSeparator's
            // defaults and takes nothing from the theme.
            this._MainMenuMyAccountItem_AnalystAccount.FeatureType = FeatureType.UserProfile_MyAccount_AnalysisInformation;
            this._MainMenuMyAccountItem_AnalystAccount.ItemText = TcTextTranslation.ArabizingFormText(TextList.SettingsTextInfo_52.Text, 164);
            this._MainMenuMyAccountItem_AnalystAccount.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this._MainMenuMyAccountItem_AnalystAccount.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            this._MainMenuMyAccountItem_AnalystAccount.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this._MainMenuMyAccountItem_AnalystAccount.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Subscription_MyAnalysis_AccountInfo;
            this._MainMenuMyAccountItem_AnalystAccount.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Subscription_MyAnalysis_AccountInfo_MouseEnter;
            // The analyst profile item is handled by MBI_MyAccount_Activate, a different handler
            // from MBI_AccountInformation_Activate, which account details uses above.
            this._MainMenuMyAccountItem_AnalystAccount.Click += new EventHandler(ApplicationsSharedMethods.TcAppSharedMethods.MBI_MyAccount_Activate);

            // Analyst Community
            this._MainMenuMyAccountItem_OpenAnalystAccountInCommunity = new FlatMenuSubItem();
            this._MainMenuMyAccountItem_OpenAnalystAccountInCommunity.FeatureType = FeatureType.UserProfile_MyAccount_AnalystCommunity;
            this._MainMenuMyAccountItem_OpenAnalystAccountInCommunity.ItemText = TcTextTranslation.ArabizingFormText(TextList.CommunityTextInfo_77.Text, 125);
            this._MainMenuMyAccountItem_OpenAnalystAccountInCommunity.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this._MainMenuMyAccountItem_OpenAnalystAccountInCommunity.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            this._MainMenuMyAccountItem_OpenAnalystAccountInCommunity.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this._MainMenuMyAccountItem_OpenAnalystAccountInCommunity.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Subscription_MyAnalysis;
            this._MainMenuMyAccountItem_OpenAnalystAccountInCommunity.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Subscription_MyAnalysis;

            this._MainMenuMyAccountItem_OpenAnalystAccountInCommunity.Click += new EventHandler(ApplicationsSharedMethods.TcAppSharedMethods.MBI_OpenAnalystAccountInCommunity_Activate);


            //Video Library
            this._MainMenuMyAccountItem_VideoLibrary = new FlatMenuSubItem();
            // Although it is built inside the Subscription region, the video library uses
            // FeatureType.TickerChartVideoLibrary rather than a UserProfile_MyAccount_ value. Its
            // RecorderStartSmall image serves for both the normal and hover states.
            this._MainMenuMyAccountItem_VideoLibrary.FeatureType = FeatureType.TickerChartVideoLibrary;
            this._MainMenuMyAccountItem_VideoLibrary.ItemText = TcTextTranslation.ArabizingFormText(TextList.CommunityTextInfo_76.Text, 124);
            this._MainMenuMyAccountItem_VideoLibrary.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this._MainMenuMyAccountItem_VideoLibrary.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            this._MainMenuMyAccountItem_VideoLibrary.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this._MainMenuMyAccountItem_VideoLibrary.ItemImage = ObtaRia.Main.CurrentTheme.RecorderStartSmall;
            this._MainMenuMyAccountItem_VideoLibrary.ItemHoverImage = ObtaRia.Main.CurrentTheme.RecorderStartSmall;
            this._MainMenuMyAccountItem_VideoLibrary.Click += new EventHandler(ApplicationsSharedMethods.TcAppSharedMethods.MBI_VideoLibrary_Activate);

            #endregion

            #region Following Markets

            // Following Markets
            this._MainMenuMyAccountItem_FollowingMarkets = new FlatMenuSubItem();
            // Following markets is tagged Hide_International_Index_Equity. It reuses the
            // international indices view image for both states.
            this._MainMenuMyAccountItem_FollowingMarkets.FeatureType = FeatureType.Hide_International_Index_Equity;
            this._MainMenuMyAccountItem_FollowingMarkets.ItemText = TcTextTranslation.ArabizingFormText(TextList.SettingsTextInfo_93.Text, 187);
            this._MainMenuMyAccountItem_FollowingMarkets.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this._MainMenuMyAccountItem_FollowingMarkets.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            this._MainMenuMyAccountItem_FollowingMarkets.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this._MainMenuMyAccountItem_FollowingMarkets.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_InternationalIndecies;
            this._MainMenuMyAccountItem_FollowingMarkets.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_InternationalIndecies;
            // This is the only sub-item whose click goes to an instance method of this class
            // instead of a static TcAppSharedMethods handler. Its handler therefore runs with
            // access to this control's members.
            this._MainMenuMyAccountItem_FollowingMarkets.Click += new EventHandler(MainMenuMyAccountItem_FollowingMarkets_Click);
            #endregion

            // This is called only after every item and both separators exist, so none of the
            // fields set here is null or stale when it runs. Calling it earlier would find them
            // unset on a first build, or still holding the previous call's objects on later
            // builds.
            AddNeeded_MyAccountMenuItems();
            #endregion
        }
        #endregion
    }
}
