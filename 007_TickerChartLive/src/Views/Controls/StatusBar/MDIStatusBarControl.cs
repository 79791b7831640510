/*
 * Builds and drives the application's bottom status bar as a set of flat items, each with its own
 * separator, hosted in a StatusBarControl subclass. The constructor builds every item through
 * BuildStatusbar, subscribes to shared recording events and starts timers that refresh the clock
 * and hide temporary messages. The heart beat, account and workspace items rebuild their context
 * menus from current connection, login and authorization state every time they open. Outside code
 * changes what is shown through the public Update*, Show*, Hide* and Start* methods, which toggle
 * each item together with its separator and then repaint.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FenvoVo;
using FenvoVo.CustomStatusBar;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using Common;
using Common.ServerLogger;
using TickerChartDocking.Docking;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.AutoSave;
using TickerChartLive.Services.CloudWorkSpaces;
using TickerChartLive.Services.CurrentSubscriptions;
using TickerChartLive.Services.Login;
using TickerChartLive.Services.OpenLinkInBrowser;
using TickerChartLive.Services.Recorder.Utils;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.WorkSpace;
using TickerChartLive.Views.Dialogs.Watchlist;
using TickerChartLive.Views.Screens.TickerChartMDI;

namespace TickerChartLive.Views.Controls.StatusBar
{
    /// <summary>
    /// Most of the state is held in protected item fields so derived status bars can reach them.
    /// Visibility is the main state: items are created once in BuildStatusbar and later shown or
    /// hidden rather than added or removed. Items that exist only inside a context menu are
    /// recreated on each opening.
    /// </summary>
    public class MDIStatusBarControl : StatusBarControl
    {
        #region Construction

        /// <summary>
        /// Order matters here. BuildStatusbar must run before the timers are created, because the
        /// timer handlers touch lblBarDateTime, lblStatusAutoSaving and lblFailedUpdatingDatabase
        /// and would fail on null items. BuildStatusbar is virtual and is called from this
        /// constructor, so a derived override runs before the derived class's own constructor body.
        /// </summary>
        public MDIStatusBarControl()
        {
            // Creates every item and adds it to Controls; nothing below may touch an item field
            // before this call.
            BuildStatusbar();

            // These three handlers switch the bar into and out of recording mode and forward
            // progress; they come from the shared application methods, not from this control.
            TcAppSharedMethods.Recording += OnRecording;
            TcAppSharedMethods.RecordingFinished += RecordingFinished;
            TcAppSharedMethods.RecordingStarted += RecordingStarted;

            // One-shot timer for the "auto saving" label: it is not enabled here,
            // StartAutoSaveTimer starts it, and its tick hides the label and stops the timer after
            // 3000 ms.
            autoSaveTimer = new System.Windows.Forms.Timer();
            autoSaveTimer.Tick += TimerAutoSaveRemoveStatusBarLabel;
            autoSaveTimer.Interval = 3000;

            // Refreshes the clock label once per second. The label shows only hours and minutes,
            // so a change of minute appears within at most one second of the boundary.
            statusBarDateTimeTimer = new System.Windows.Forms.Timer();
            statusBarDateTimeTimer.Interval = 1000;
            statusBarDateTimeTimer.Tick += TimerStatusBarDateTime_Tick;
            statusBarDateTimeTimer.Enabled = true;

            // Enabled at construction, so its first tick fires about 5 seconds later, hides the
            // already hidden failure label and stops itself. After that it only runs again when
            // StartFailedUpdatingDatabaseTimer restarts it for another 5-second display.
            failedUpdatingDatabaseTimer = new System.Windows.Forms.Timer();
            failedUpdatingDatabaseTimer.Interval = 5000;
            failedUpdatingDatabaseTimer.Tick += FailedUpdatingDatabaseTimer_Tick;
            failedUpdatingDatabaseTimer.Enabled = true;
            
        }

        #endregion

        #region Building

        /// <summary>
        /// Creates all status bar items in a fixed order and adds each to Controls, nearly always
        /// placing a separator item just before the item it belongs to. Items from the heart beat
        /// down to the failed-update label choose Gravity.RlRight for Arabic and Gravity.LrLeft
        /// otherwise. Items from My Account onward invert that choice, so the two groups are placed
        /// by opposite rules. Items that report transient states start with Visible = false and are
        /// revealed later by the public state methods.
        /// </summary>
        protected virtual void BuildStatusbar()
        {
            //Heart beat
            btnHeartBeat = new FlatStatusbarMenuItem
            {
                IsStatusbarItem = true,
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_NoHeartBeat,
                Gravity = (Common.GlobalFlags.IsArabic ? Gravity.RlRight : Gravity.LrLeft),
                NonResizableFont = true,
                ContentPadding = new Padding(4, 0, 4, 0),
                SelectionPadding = new Padding(Common.GlobalFlags.IsArabic ? 10 : 0, 4, Common.GlobalFlags.IsArabic ? 0 : 10, 4),
                RightToLeft = RightToLeft,
                ImageToTextSpacing = 0
            };
            // The heart beat menu is not built here; BtnHeartBeat_ContextMenuOnOpening fills it
            // each time it opens, so it reflects the connection state at that moment.
            btnHeartBeat.OnItemContextMenuOpening += BtnHeartBeat_ContextMenuOnOpening;
            Controls.Add(btnHeartBeat);

            //Datetime control seperator
            lblDateTime_Separator = new FlatStatusbarItem
            {
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Separator,
                Selectable = false,
                ContentPadding = new Padding(0, 0, 0, 0),
                Gravity = (Common.GlobalFlags.IsArabic ? Gravity.RlRight : Gravity.LrLeft),
                RightToLeft = RightToLeft
            };
            // Like every separator, this one only shows the theme's separator image and is not
            // selectable; NeedToRefreshVisibleItems toggles it together with the clock.
            Controls.Add(lblDateTime_Separator);

            // Datetime Control
            lblBarDateTime = new FlatStatusbarItem
            {
                MenuSubItem_IdleBackColor = Color.Transparent,
                ItemImage = null,
                ItemText = ConversionUtils.ToString(DateTime.Now, @"hh:mm tt"),
                TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_ForeColor,
                Selectable = false,
                ContentPadding = new Padding(2, 0, 2, 0),
                Gravity = (Common.GlobalFlags.IsArabic ? Gravity.RlRight : Gravity.LrLeft),
                RightToLeft = RightToLeft
            };
            // The clock is display only (Selectable = false) and is hidden while recording.
            Controls.Add(lblBarDateTime);

            btnTechnicalSupport_Separator = new FlatStatusbarItem
            {
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Separator,
                Selectable = false,
                ContentPadding = new Padding(0, 0, 0, 0),
                Gravity = (Common.GlobalFlags.IsArabic ? Gravity.RlRight : Gravity.LrLeft),
                RightToLeft = RightToLeft
            };
            Controls.Add(btnTechnicalSupport_Separator);

            // Shows only an icon, with empty item text; the translated "Contact Us" text appears
            // as the tooltip, and a click goes to the shared technical support handler.
            btnTechnicalSupport = new FlatStatusbarItem
            {
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_TechnicalSupport,
                ItemText = "",
                TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_ForeColor,
                ItemClick = TcAppSharedMethods.MBI_TechnicalSupport_Activate,
                Gravity = (Common.GlobalFlags.IsArabic ? Gravity.RlRight : Gravity.LrLeft),
                ContentPadding = new Padding(2, 0, 2, 0),
                SelectionPadding = new Padding(0, 4, 0, 4),
                ItemToolTip = TcTextTranslation.ArabizingFormText("Contact Us", 317),
                RightToLeft = RightToLeft
            };
            Controls.Add(btnTechnicalSupport);

            btnOfflineMode_Separator = new FlatStatusbarItem
            {
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Separator,
                Selectable = false,
                ContentPadding = new Padding(0, 0, 0, 0),
                Gravity = (Common.GlobalFlags.IsArabic ? Gravity.RlRight : Gravity.LrLeft),
                RightToLeft = RightToLeft
            };
            Controls.Add(btnOfflineMode_Separator);

            // Starts visible with the "Streaming Disconnected" text. UpdateConnectionButtonState
            // hides it, and OfflineModeStarted shows it again in place of the login/logout button.
            btnOfflineMode = new FlatStatusbarItem
            {
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_StreamingDisconnected,
                ItemText = TcTextTranslation.ArabizingFormText("Streaming Disconnected", 240),
                BackColor = Color.Transparent,
                TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_ForeColor,
                RightToLeft = (Common.GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No),
                Gravity = (Common.GlobalFlags.IsArabic ? Gravity.RlRight : Gravity.LrLeft),
                ContentPadding = new Padding(5, 0, 5, 0),
                SelectionPadding = new Padding(0, 4, 0, 4)
            };
            // Clicking the disconnected-streaming item opens the login dialog, through
            // MBI_OfflineMode_Activate.
            btnOfflineMode.ItemClick += MBI_OfflineMode_Activate;
            Controls.Add(btnOfflineMode);


            btnConnectDisconnect_Separator = new FlatStatusbarItem
            {
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Separator,
                Selectable = false,
                ContentPadding = new Padding(0, 0, 0, 0),
                Gravity = (Common.GlobalFlags.IsArabic ? Gravity.RlRight : Gravity.LrLeft),
                RightToLeft = RightToLeft
            };
            Controls.Add(btnConnectDisconnect_Separator);

            // Starts in its Login look. UpdateConnectionButtonState later switches text, image and
            // colors between Login and Logout, while the click handler stays the same shared
            // connect/disconnect method in both looks.
            btnConnectDisconnect = new FlatStatusbarItem
            {
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_Login,
                ItemText = TcTextTranslation.ArabizingFormText("Login", 9),
                MenuSubItem_IdleBackColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_LoginButton_IdleBackColor,
                MenuSubItem_MouseHover_BackColor1 = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_LoginButton_HoverBackColor,
                MenuSubItem_MouseHover_BackColor2 = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_LoginButton_HoverBackColor,
                TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_LoginButton_ForeColor,
                ItemClick = TcAppSharedMethods.MBI_ConnectDisconnect_Activate,
                RightToLeft = RightToLeft,
                Gravity = (Common.GlobalFlags.IsArabic ? Gravity.RlRight : Gravity.LrLeft),
                ContentPadding = new Padding(5, 0, 5, 0),
                SelectionPadding = new Padding(0, 4, 0, 4)
            };
            Controls.Add(btnConnectDisconnect);


            //Subscribe
            btnSubscribe_Separator = new FlatStatusbarItem
            {
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Separator,
                Selectable = false,
                ContentPadding = new Padding(0, 0, 0, 0),
                Gravity = (Common.GlobalFlags.IsArabic ? Gravity.RlRight : Gravity.LrLeft),
                RightToLeft = RightToLeft
            };
            Controls.Add(btnSubscribe_Separator);

            // The subscribe button starts visible here. UpdateConnectionButtonState then shows it,
            // with its separator, only for the ThirdPartyVisitor login type.
            btnSubcribe = new FlatStatusbarItem
            {
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_Subscribe_Icon,
                MenuSubItem_IdleBackColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_Subcribe_IdleBackColor,
                MenuSubItem_MouseHover_BackColor1 = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_Subscribe_HoverBackColor,
                MenuSubItem_MouseHover_BackColor2 = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_Subscribe_HoverBackColor,
                TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_LoginButton_ForeColor,
                ItemText = TcTextTranslation.ArabizingFormText("Subscribe", 8),
                ItemClick = TcAppSharedMethods.MBI_Subscribe_Activate,
                RightToLeft = RightToLeft,
                Gravity = Common.GlobalFlags.IsArabic ? Gravity.RlRight : Gravity.LrLeft,
                ContentPadding = new Padding(5, 0, 5, 0),
                SelectionPadding = new Padding(0, 4, 0, 4)
            };
            Controls.Add(btnSubcribe);

            btnConnectionError_Separator = new FlatStatusbarItem
            {
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Separator,
                Selectable = false,
                Visible = false,
                ContentPadding = new Padding(0, 0, 0, 0),
                Gravity = (Common.GlobalFlags.IsArabic ? Gravity.RlRight : Gravity.LrLeft),
                RightToLeft = RightToLeft
            };
            Controls.Add(btnConnectionError_Separator);

            // Starts hidden with an empty translated text; UpdateConnectionErrorState sets both
            // its visibility and its message.
            btnConnectionError = new FlatStatusbarItem
            {
                ItemImage = null,
                ItemText = TcTextTranslation.ArabizingFormText("", 0),
                TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_ForeColor,
                RightToLeft = RightToLeft,
                Gravity = (Common.GlobalFlags.IsArabic ? Gravity.RlRight : Gravity.LrLeft),
                ContentPadding = new Padding(0, 0, 0, 0),
                SelectionPadding = new Padding(0, 4, 0, 4),
                Visible = false,
                Selectable = false
            };
            Controls.Add(btnConnectionError);

            picDownloadingUpdates_Separator = new FlatStatusbarItem
            {
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Separator,
                Selectable = false,
                ContentPadding = new Padding(0, 0, 0, 0),
                Gravity = (Common.GlobalFlags.IsArabic ? Gravity.RlRight : Gravity.LrLeft),
                Visible = false,
                RightToLeft = RightToLeft,
            };
            Controls.Add(picDownloadingUpdates_Separator);

            // The animated image is sized to the theme image's width plus 2 pixels, so its width
            // is fixed at build time from the current theme. It is shown and hidden together with
            // lblLoadingData and its separator.
            picDownloadingUpdates = new AnimatedImageItem
            {
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_DownloadingUpdates,
                Visible = false,
                Gravity = (Common.GlobalFlags.IsArabic ? Gravity.RlRight : Gravity.LrLeft),
                Width = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_DownloadingUpdates.Width + 2,
                RightToLeft = RightToLeft,
            };
            Controls.Add(picDownloadingUpdates);

            // Holds the default "Loading Historical Data..." text, which ShowHistoricalDataState
            // overwrites with its message and HideHistoricalDataState restores.
            lblLoadingData = new FlatStatusbarItem
            {
                ItemImage = null,
                ItemText = TcTextTranslation.ArabizingFormText("Loading Historical Data...", 308),
                TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_ForeColor,
                Gravity = (Common.GlobalFlags.IsArabic ? Gravity.RlRight : Gravity.LrLeft),
                Visible = false,
                Selectable = false,
                RightToLeft = RightToLeft,
                ContentPadding = new Padding(0, 0, 0, 0),
                SelectionPadding = new Padding(0, 4, 0, 4)
            };
            Controls.Add(lblLoadingData);

            lblStatusAutoSaving_Separator = new FlatStatusbarItem
            {
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Separator,
                Selectable = false,
                Visible = false,
                ContentPadding = new Padding(0, 0, 0, 0),
                Gravity = (Common.GlobalFlags.IsArabic ? Gravity.RlRight : Gravity.LrLeft),
                RightToLeft = RightToLeft
            };
            Controls.Add(lblStatusAutoSaving_Separator);

            // The literal "AutoSaving" is only an initial value; StartAutoSaveTimer replaces it
            // with the caller's message before the label becomes visible.
            lblStatusAutoSaving = new FlatStatusbarItem
            {
                ItemText = @"AutoSaving",
                TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_AutoSaveForeColor,
                Gravity = (Common.GlobalFlags.IsArabic ? Gravity.RlRight : Gravity.LrLeft),
                Selectable = false,
                Visible = false,
                SelectionPadding = new Padding(0, 4, 0, 4),
                RightToLeft = RightToLeft
            };
            Controls.Add(lblStatusAutoSaving);

            SepFailedUpdatingDatabase = new FlatStatusbarItem
            {
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Separator,
                Selectable = false,
                Visible = false,
                ContentPadding = new Padding(0, 0, 0, 0),
                Gravity = (Common.GlobalFlags.IsArabic ? Gravity.RlRight : Gravity.LrLeft),
                RightToLeft = RightToLeft
            };
            Controls.Add(SepFailedUpdatingDatabase);

            // Uses the subscription-nearly-ends theme color for the "Update failed" text. It stays
            // hidden until StartFailedUpdatingDatabaseTimer shows it for 5 seconds.
            lblFailedUpdatingDatabase = new FlatStatusbarItem
            {
                ItemText = TcTextTranslation.ArabizingFormText("Update failed", 17),
                TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_Subscription_Nearly_Ends,
                Gravity = (Common.GlobalFlags.IsArabic ? Gravity.RlRight : Gravity.LrLeft),
                Selectable = false,
                Visible = false,
                ContentPadding = new Padding(0, 0, 0, 0),
                SelectionPadding = new Padding(0, 4, 0, 4),
                RightToLeft = RightToLeft
            };
            Controls.Add(lblFailedUpdatingDatabase);

            // MyAccount
            btnMyAccount = new FlatStatusbarMenuItem
            {
                ItemImage = ObtaRia.Main.CurrentTheme.StatusBar_Username,
                ItemText = TcTextTranslation.ArabizingFormText("My Account", 12),
                TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_ForeColor,
                Gravity = !Common.GlobalFlags.IsArabic ? Gravity.RlRight : Gravity.LrLeft,
                ContentPadding = new Padding(5, 0, 0, 0),
                SelectionPadding = new Padding(0, 4, 0, 4),
                RightToLeft = RightToLeft,
            };
            btnMyAccount.OnItemContextMenuOpening += BtnMyAccount_ContextMenuOnOpening;
            Controls.Add(btnMyAccount);

            btnCurrentWorkSpaceName_Separator = new FlatStatusbarItem
            {
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Separator,
                Selectable = false,
                ContentPadding = new Padding(0, 0, 0, 0),
                Gravity = !Common.GlobalFlags.IsArabic ? Gravity.RlRight : Gravity.LrLeft,
                RightToLeft = RightToLeft
            };
            // When the WorkSpaceStatusBar feature is not authorized, the separator and name item
            // are still created, so the fields are never null, but they are never added to
            // Controls and so never appear.
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.WorkSpaceStatusBar))
            {
                Controls.Add(btnCurrentWorkSpaceName_Separator);
            }

            // Its ItemText holds the current workspace name: "My WorkSpace" until
            // UpdateWorkSpaceName sets it. The workspace menu header copies this text when the
            // menu opens.
            btnCurrentWorkSpaceName = new FlatStatusbarMenuItem
            {
                ItemImage = ObtaRia.Main.CurrentTheme.CloudWorkSpaces_CloudSmall,
                ItemText = "My WorkSpace",
                TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_ForeColor,
                Gravity = !Common.GlobalFlags.IsArabic ? Gravity.RlRight : Gravity.LrLeft,
                IsStatusbarItem = true,
                NonResizableFont = true,
                RightToLeft = RightToLeft,
                SelectionPadding = new Padding(0, 4, 0, 4)
            };
            btnCurrentWorkSpaceName.OnItemContextMenuOpening += BtnCurrentWorkSpaceName_ContextMenuOnOpening;
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.WorkSpaceStatusBar))
            {
                Controls.Add(btnCurrentWorkSpaceName);
            }
            
            btnSubscriptionExpiry_Separator = new FlatStatusbarItem
            {
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Separator,
                Selectable = false,
                ContentPadding = new Padding(0, 0, 0, 0),
                Gravity = !Common.GlobalFlags.IsArabic ? Gravity.RlRight : Gravity.LrLeft,
                RightToLeft = RightToLeft,
                Visible = false,
            };
            Controls.Add(btnSubscriptionExpiry_Separator);

            // Starts hidden with empty text. UpdateSubscriptionExpiryState fills in the
            // least-end-date message, and clicking opens the subscribe link in the browser.
            btnSubscriptionExpiry = new FlatStatusbarItem
            {
                ItemText = "",
                TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_Subscription_Nearly_Ends,
                Gravity = !Common.GlobalFlags.IsArabic ? Gravity.RlRight : Gravity.LrLeft,
                ContentPadding = new Padding(0, 0, 0, 0),
                SelectionPadding = new Padding(0, 4, 0, 4),
                RightToLeft = RightToLeft,
                Visible = false
            };
            btnSubscriptionExpiry.Click += BtnSubscribtionNearlyEnds_Click;
            Controls.Add(btnSubscriptionExpiry);

            btnDelayedData_Separator = new FlatStatusbarItem
            {
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Separator,
                Selectable = false,
                ContentPadding = new Padding(0, 0, 0, 0),
                Gravity = !Common.GlobalFlags.IsArabic ? Gravity.RlRight : Gravity.LrLeft,
                RightToLeft = RightToLeft
            };
            Controls.Add(btnDelayedData_Separator);

            // The DELAYED marker starts visible. UpdateConnectionButtonState keeps it, with its
            // separator, visible for every login type except Subscriber.
            btnDelayedData = new FlatStatusbarItem
            {
                ItemText = TcTextTranslation.ArabizingFormText("DELAYED", 11),
                TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_Subscription_Nearly_Ends,
                Gravity = !Common.GlobalFlags.IsArabic ? Gravity.RlRight : Gravity.LrLeft,
                ContentPadding = new Padding(0, 0, 0, 0),
                SelectionPadding = new Padding(0, 4, 0, 4),
                RightToLeft = RightToLeft
            };
            btnDelayedData.Click += BtnDelayedData_Click;
            Controls.Add(btnDelayedData);
        }



        //Heart Beat control
        private void BtnHeartBeat_ContextMenuOnOpening(object sender, EventArgs e)
        {
            // The menu is emptied and rebuilt on every opening, so the three item fields below
            // always refer to the instances created by the latest opening. Only the items that
            // match the current state are added. Cases: OnlineMode not authorized gives only
            // Re-Connect; authorized and connected gives Re-Connect and Go Offline; authorized and
            // disconnected gives only Go Online.
            btnHeartBeat.MenuItems.Clear();
            var isConnected = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.IsConnectedToInternet;
            var isOnlineModeAuthorized = AuthorizationService.Instance.IsAuthorized(FeatureType.OnlineMode);
            // Offline here means the user may work offline and there is no internet connection;
            // without OnlineMode authorization the bar never counts as offline, whatever the
            // connection state.
            var isOffline = isOnlineModeAuthorized && !isConnected;

            // All three items are always created and wired, even those not added, so the fields
            // are never null after the first opening.
            btnHeartBeat_ReConnect = new FlatContextMenuSubItem
            {
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_ReloadPage,
                ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_ReloadPage,
                RightToLeft = RightToLeft,
                ItemText = TcTextTranslation.ArabizingFormText("Re-Connect", 186)
            };

            btnHeartBeat_ReConnect.Click += TcAppSharedMethods.ReConnect_Activate;
            if (isOffline == false)
                btnHeartBeat.MenuItems.Add(btnHeartBeat_ReConnect);

            btnHeartBeat_OfflineMode = new FlatContextMenuSubItem
            {
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Connection_Disconnect,
                ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Connection_Disconnect,
                RightToLeft = RightToLeft,
                ItemText = TcTextTranslation.ArabizingFormText("Go Offline", 184)
            };

            btnHeartBeat_OfflineMode.Click += TcAppSharedMethods.OfflineMode_Activate;
            if (isOnlineModeAuthorized && isConnected)
                btnHeartBeat.MenuItems.Add(btnHeartBeat_OfflineMode);

            btnHeartBeat_OnlineMode = new FlatContextMenuSubItem
            {
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Connection_Connect,
                ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Connection_Connect,
                RightToLeft = RightToLeft,
                ItemText = TcTextTranslation.ArabizingFormText("Go Online", 185)
            };

            btnHeartBeat_OnlineMode.Click += TcAppSharedMethods.OnlineMode_Activate;
            if (isOffline)
                btnHeartBeat.MenuItems.Add(btnHeartBeat_OnlineMode);
        }


        // Current workspace name
        private void BtnCurrentWorkSpaceName_ContextMenuOnOpening(object sender, EventArgs e)
        {
            // Rebuilds the whole workspace menu on each opening: a header with the current name,
            // five local workspace commands, a separator, four cloud commands, a separator and the
            // recent-workspaces submenu. Enabled states are computed at the end from the current
            // workspace and cloud info, so they match the moment the menu opens.
            btnCurrentWorkSpaceName.MenuItems.Clear();

            //1. Current workspace name
            btnWorkSpaceName = new FlatContextMenuSubItemHeader
            {
                ItemImage = null,
                ItemHoverImage = null,
                RightToLeft = RightToLeft,
                ItemText = btnCurrentWorkSpaceName.ItemText
            };
            btnCurrentWorkSpaceName.MenuItems.Add(btnWorkSpaceName);


            //2. Add new workspace
            btnAddWorkspace = new FlatContextMenuSubItem
            {
                FeatureType = FeatureType.WorkSpaces,
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_NewPage,
                ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_NewPage_MouseEnter,
                ItemText = TcTextTranslation.ArabizingFormText("New WorkSpace", 99),
                RightToLeft = RightToLeft
            };
            btnAddWorkspace.Click += BtnAddWorkspace_Click;
            btnCurrentWorkSpaceName.MenuItems.Add(btnAddWorkspace);


            //3. Open workspace
            btnOpenWorkspace = new FlatContextMenuSubItem
            {
                FeatureType = FeatureType.WorkSpaces,
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_ReloadPage,
                ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_ReloadPage_MouseEnter,
                ItemText = TcTextTranslation.ArabizingFormText("Open WorkSpace", 100),
                RightToLeft = RightToLeft
            };
            btnOpenWorkspace.Click += BtnOpenWorkspace_Click;
            btnCurrentWorkSpaceName.MenuItems.Add(btnOpenWorkspace);


            //4. Reload workspace
            btnReloadWorkspace = new FlatContextMenuSubItem
            {
                FeatureType = FeatureType.WorkSpaces,
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_OpenPage,
                ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_OpenPage_MouseEnter,
                ItemText = TcTextTranslation.ArabizingFormText("Reload Workspace", 104),
                RightToLeft = RightToLeft
            };
            btnReloadWorkspace.Click += BtnReloadWorkspace_Click;
            btnCurrentWorkSpaceName.MenuItems.Add(btnReloadWorkspace);


            //5. Save workspace
            btnSaveWorkspace = new FlatContextMenuSubItem
            {
                FeatureType = FeatureType.WorkSpaces,
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_SaveWorkSpace,
                ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_SaveWorkSpace_MouseEnter,
                ItemText = TcTextTranslation.ArabizingFormText("Save WorkSpace", 101),
                RightToLeft = RightToLeft
            };
            btnSaveWorkspace.Click += BtnSaveWorkspace_Click;
            btnCurrentWorkSpaceName.MenuItems.Add(btnSaveWorkspace);


            //6. Save workspce as
            btnSaveWorkspaceAs = new FlatContextMenuSubItem
            {
                FeatureType = FeatureType.WorkSpaces,
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_SaveAsWorkSpace,
                ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_SaveAsWorkSpace_MouseEnter,
                ItemText = TcTextTranslation.ArabizingFormText("Save As WorkSpace...", 102),
                RightToLeft = RightToLeft
            };
            btnSaveWorkspaceAs.Click += BtnSaveWorkspaceAs_Click;
            btnCurrentWorkSpaceName.MenuItems.Add(btnSaveWorkspaceAs);

            btnCurrentWorkSpaceName.AddSeparator();



            //7. Save WorkSpace On Cloud
            btnCloud_SaveWorkSpaceOnCloud = new FlatContextMenuSubItem
            {
                FeatureType = FeatureType.WorkSpaceOnCloud,
                ItemImage = ObtaRia.Main.CurrentTheme.CloudWorkSpaces_CloudUpload,
                ItemHoverImage = ObtaRia.Main.CurrentTheme.CloudWorkSpaces_CloudUpload,
                ItemText = TcTextTranslation.ArabizingFormText("Save WorkSpace On Cloud", 153),
                RightToLeft = RightToLeft,
                Enabled = !WorkSpaceService.IsSecuredWorkSpace
            };
            btnCloud_SaveWorkSpaceOnCloud.Click += TcAppSharedMethods.SaveWorkSpaceOnCloud_ItemClick;
            btnCurrentWorkSpaceName.MenuItems.Add(btnCloud_SaveWorkSpaceOnCloud);

            //8. Save As WorkSpace On Cloud
            btnCloud_SaveAsWorkSpaceOnCloud = new FlatContextMenuSubItem
            {
                FeatureType = FeatureType.WorkSpaceOnCloud,
                ItemImage = ObtaRia.Main.CurrentTheme.CloudWorkSpaces_CloudUpload,
                ItemHoverImage = ObtaRia.Main.CurrentTheme.CloudWorkSpaces_CloudUpload,
                ItemText = TcTextTranslation.ArabizingFormText("Save As WorkSpace On Cloud", 154),
                RightToLeft = RightToLeft
            };
            btnCloud_SaveAsWorkSpaceOnCloud.Click += TcAppSharedMethods.SaveAsWorkSpaceOnCloud_ItemClick;
            btnCurrentWorkSpaceName.MenuItems.Add(btnCloud_SaveAsWorkSpaceOnCloud);

            //9. Update Cloud WorkSpace
            btnCloud_UpdateCloudWorkSpace = new FlatContextMenuSubItem
            {
                FeatureType = FeatureType.WorkSpaceOnCloud,
                ItemImage = ObtaRia.Main.CurrentTheme.CloudWorkSpaces_CloudDownload,
                ItemHoverImage = ObtaRia.Main.CurrentTheme.CloudWorkSpaces_CloudDownload,
                ItemText = TcTextTranslation.ArabizingFormText("Update Cloud WorkSpace", 155),
                RightToLeft = RightToLeft
            };
            btnCloud_UpdateCloudWorkSpace.Click += TcAppSharedMethods.UpdateCloudWorkSpace_ItemClick;
            btnCurrentWorkSpaceName.MenuItems.Add(btnCloud_UpdateCloudWorkSpace);

            //10. Cloud WorkSpaces Manager
            btnCloud_CloudWorkSpacesManager = new FlatContextMenuSubItem
            {
                FeatureType = FeatureType.WorkSpaceOnCloud,
                ItemImage = ObtaRia.Main.CurrentTheme.CloudWorkSpaces_CloudSmall,
                ItemHoverImage = ObtaRia.Main.CurrentTheme.CloudWorkSpaces_CloudSmall,
                ItemText = TcTextTranslation.ArabizingFormText("Cloud WorkSpaces", 156),
                RightToLeft = RightToLeft
            };
            btnCloud_CloudWorkSpacesManager.Click += TcAppSharedMethods.CloudWorkSpacesManager_ItemClick;
            btnCurrentWorkSpaceName.MenuItems.Add(btnCloud_CloudWorkSpacesManager);

            btnCurrentWorkSpaceName.AddSeparator();

            //11. workspaces (recently used)
            btnRecentWorkspaces = new FlatContextMenuSubItem
            {
                ItemImage = ObtaRia.Main.CurrentTheme.StatusBar_Workspace,
                ItemText = TcTextTranslation.ArabizingFormText("WorkSpaces (Recently Used)", 13),
                RightToLeft = RightToLeft,
                Enabled = ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.LastLoadedWorkSpaces.Count > 0
            };
            if (btnRecentWorkspaces.Enabled)
            {
                // A blank header is added as a placeholder so the submenu has content before it
                // first opens; the drop-down handler clears it and adds the real entries.
                btnRecentWorkspaces.MenuItems.Add(new FlatContextMenuSubItemHeader());
            }
            btnRecentWorkspaces.DropDownOpening += BtnRecentWorkspaces_DropDownOpening;
            btnCurrentWorkSpaceName.MenuItems.Add(btnRecentWorkspaces);

            var isSecuredWorkSpace = WorkSpaceService.IsSecuredWorkSpace;

            btnCloud_SaveWorkSpaceOnCloud.Enabled = !isSecuredWorkSpace;

            // Update Cloud WorkSpace is enabled only when a local cloud workspace info file is
            // read back and has a non-empty Name; a null result or an empty name disables it.
            LocalCloudWorkSpaceFileInfo wsInfo = WorkSpaceOnCloudService.Instance.ReadCloudWorkSpaceInfoFile();
            btnCloud_UpdateCloudWorkSpace.Enabled = wsInfo != null && !string.IsNullOrEmpty(wsInfo.Name);
        }

        /// <summary>
        /// Order matters: the current workspace is saved first, then the tar handling step may end
        /// in a logout, and only when it does not is a new workspace created. An unauthorized user
        /// gets the reason message and nothing is saved.
        /// </summary>
        private void BtnAddWorkspace_Click(object sender, EventArgs eventArgs)
        {
            UnAuthorizedFeatureReason reason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.WorkSpaces, out reason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.WorkSpaces, TcAppSharedMethods.MainForm, reason);

                return;
            }
            WorkSpaceService.Manager.SaveCurrentWorkSpace();
            bool LoggedOut;
            // If this step reports that the user was logged out, the method stops, so no new
            // workspace is created after a logout.
            WorkSpaceService.Manager.HandleSavingWorkSpaceTarIfNeeded(out LoggedOut);
            if (LoggedOut)
                return;
            WorkSpaceService.Manager.CreateNewWorkSpace();
        }

        /// <summary>
        /// Lets the user pick either a page file or a workspace file in one dialog, then branches
        /// on the chosen file's extension. Cancelling the dialog or picking a file that no longer
        /// exists does nothing. Any exception raised while opening is logged to the server logger
        /// and not shown to the user.
        /// </summary>
        private void BtnOpenWorkspace_Click(object sender, EventArgs eventArgs)
        {
            UnAuthorizedFeatureReason reason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.WorkSpaces, out reason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.WorkSpaces, TcAppSharedMethods.MainForm, reason);

                return;
            }
            try
            {
                var title = TcTextTranslation.ArabizingFormText("Open WorkSpace", 113);
                // Builds an OpenFileDialog filter with one description and two patterns. With
                // extensions ".a" and ".b" it gives "Supported Page/Workspaces ([.a],
                // [.b])|*.a;*.b", so both file kinds appear together.
                var filter = string.Format("Supported Page/Workspaces ([{0}], [{1}])|*{0};*{1}", FilesPaths.WORKSPACE_EXTENSION, FilesPaths.LIVE_PAGE_EXTENSION);


                var defaultFolderPath = Common.AppConfiguration.GetInstance.MdiWorkSpaceDir;
                // Falls back to the user's desktop when no workspace folder has been remembered,
                // whether the setting is null or empty.
                defaultFolderPath = !string.IsNullOrEmpty(defaultFolderPath) ? defaultFolderPath : FilesPaths.UserDeskTopPath;

                string path;
                if (FileUtils.TryOpenFileUsingOpenFileDialog(this, title, defaultFolderPath, filter, out path))
                {
                    var fileInfo = new FileInfo(path);
                    if (fileInfo.Exists)
                    {
                        // Only an exact match with the page extension opens the file as a page;
                        // any other extension, the workspace one included, takes the workspace
                        // branch.
                        if (fileInfo.Extension == FilesPaths.LIVE_PAGE_EXTENSION)
                        {
                            // Remembers the folder for the next page save, opens the page in the
                            // MDI page manager, records it as the selected page in the main form
                            // settings and restarts the auto-save timer so autosave counts from
                            // the newly opened page.
                            Common.AppConfiguration.GetInstance.MdiPageSaveDir = Path.GetDirectoryName(path);
                            MDI.Instance.PageManager.OpenPage(path);
                            TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance
                                                                                                .ApplicationProperties.MainFormSettings.SelectedPage = path;
                            AutoSaveService.Instance.ReStartAutoSaveTimer();
                        }
                        else
                        {
                            // The workspace branch follows the same save-then-check-logout order
                            // as BtnAddWorkspace_Click before opening the chosen tar workspace; a
                            // logout in between stops before the open.
                            Common.AppConfiguration.GetInstance.MdiWorkSpaceDir = Path.GetDirectoryName(path);
                            WorkSpaceService.Manager.SaveCurrentWorkSpace();
                            bool LoggedOut;
                            WorkSpaceService.Manager.HandleSavingWorkSpaceTarIfNeeded(out LoggedOut);
                            if (LoggedOut)
                                return;
                            WorkSpaceService.Manager.OpenTarWorkSpace(path, true);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Reload is refused with an error message when cloud workspaces are authorized and a cloud
        /// workspace info file is present. Otherwise the user is asked a yes/no question and the
        /// workspace reloads only on Yes. As in the other workspace handlers, an unauthorized user
        /// sees only the reason message.
        /// </summary>
        private void BtnReloadWorkspace_Click(object sender, EventArgs eventArgs)
        {
            UnAuthorizedFeatureReason reason;

            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.WorkSpaces, out reason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.WorkSpaces, TcAppSharedMethods.MainForm, reason);

                return;
            }

            // Both conditions must hold for the refusal: a present info file without
            // WorkSpaceOnCloud authorization still reaches the reload question.
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.WorkSpaceOnCloud) && WorkSpaceOnCloudService.Instance.ReadCloudWorkSpaceInfoFile() != null)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(title: TcTextTranslation.ArabizingFormText("چیٹجشٰک", 0),
                                                                           note: "",
                                                                           message: TcTextTranslation.ArabizingFormText("You cannot reload a WorkSpace on Cloud.", 15)),
                                              TcAppSharedMethods.MainForm,
                                              false);
            }

            else if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(title: TcTextTranslation.ArabizingFormText("چیٹجشٰک", 0),
                                                                                        note: "",
                                                                                        message: TcTextTranslation.ArabizingFormText("Do you want to reload the WorkSpace?", 12)),
                                                      TcAppSharedMethods.MainForm,
                                                      false) == DialogResult.Yes)
            {
                WorkSpaceService.Manager.ReloadWorkSpace();
            }
        }

        /// <summary>
        /// After the authorization check, saving is passed straight to the workspace manager.
        /// </summary>
        private void BtnSaveWorkspace_Click(object sender, EventArgs eventArgs)
        {
            UnAuthorizedFeatureReason reason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.WorkSpaces, out reason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.WorkSpaces,
                                                                TcAppSharedMethods.MainForm,
                                                                reason);
                return;
            }
            WorkSpaceService.Manager.SaveWorkSpace();
        }

        /// <summary>
        /// Same authorization guard as the other workspace commands, then Save As goes to the
        /// workspace manager.
        /// </summary>
        private void BtnSaveWorkspaceAs_Click(object sender, EventArgs eventArgs)
        {
            UnAuthorizedFeatureReason reason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.WorkSpaces,
                                                            out reason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.WorkSpaces,
                                                                TcAppSharedMethods.MainForm,
                                                                reason);

                return;
            }

            WorkSpaceService.Manager.SaveWorkSpaceAs();
        }

        /// <summary>
        /// Fills the recent-workspaces submenu each time it drops down, replacing the placeholder
        /// or earlier entries. Paths whose files no longer exist are removed from the saved
        /// settings for good, not just hidden. Each remaining path becomes an item whose Tag holds
        /// the path for the shared open-recent handler.
        /// </summary>
        private void BtnRecentWorkspaces_DropDownOpening(object sender, EventArgs e)
        {
            btnRecentWorkspaces.MenuItems.Clear();

            // Iterates over an ArrayList copy so that removing a missing path from the settings
            // list inside the loop does not change the collection being enumerated.
            foreach (string workSpace in new ArrayList(ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.LastLoadedWorkSpaces))
            {
                if (!File.Exists(workSpace))
                {
                    ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.LastLoadedWorkSpaces.Remove(workSpace);
                }
                else
                {
                    // The visitor workspace stays in the settings but is listed only when the
                    // current login type is Visitor.
                    if (GlobalFlags.LoginType != AppLoginType.Visitor
                        && workSpace == WorkSpaceService.Manager.VISITOR_WORKSPACE_TAR_PATH)
                        continue; // don't show the visitor's workspace

                    FlatContextMenuSubItem item = new FlatContextMenuSubItem();

                    // Every entry except the original tar path needs the WorkSpaces feature, so
                    // the original workspace stays usable without that authorization.
                    if (workSpace != WorkSpaceUtils.GetOriginalTarPath)
                        item.FeatureType = FeatureType.WorkSpaces;

                    item.ItemImage = ObtaRia.Main.CurrentTheme.WorkspaceIcon;
                    item.ItemHoverImage = ObtaRia.Main.CurrentTheme.WorkspaceIcon;
                    item.Tag = workSpace;
                    item.Click += TcAppSharedMethods.MBI_OpenRecentWorkSpace_Activate;
                    item.RightToLeft = RightToLeft;

                    // Known paths get translated display names; any other path shows only its file
                    // name without extension, so "D:\Work\Morning" with any extension is listed as
                    // "Morning".
                    if (workSpace == WorkSpaceService.Manager.MY_WORKSPACE_TAR_PATH)
                    {
                        item.ItemText = TcTextTranslation.ArabizingFormText("My WorkSpace", 1);
                    }
                    else if (workSpace == WorkSpaceService.Manager.VISITOR_WORKSPACE_TAR_PATH)
                    {
                        item.ItemText = TcTextTranslation.ArabizingFormText("One Time Usage WorkSpace", 7);
                    }
                    else
                    {
                        item.ItemText = Path.GetFileNameWithoutExtension(workSpace);
                    }

                    btnRecentWorkspaces.MenuItems.Add(item);
                }
            }
        }

        // My Account
        private void BtnMyAccount_ContextMenuOnOpening(object sender, EventArgs e)
        {
            // Rebuilds the account menu on each opening. It holds a header with the user name, or
            // the translated "Visitor" for visitors, then login or logout, the same connection
            // entries as the heart beat menu, and the account, analyst and market items. Every
            // item is recreated each time, so the fields point at the latest menu only.
            btnMyAccount.MenuItems.Clear();

            btnUsername = new FlatContextMenuSubItemHeader
            {
                ItemImage = ObtaRia.Main.CurrentTheme.StatusBar_Username,
                ItemHoverImage = ObtaRia.Main.CurrentTheme.StatusBar_Username,
                RightToLeft = RightToLeft,
                ItemText = GlobalFlags.LoginType != AppLoginType.Visitor
                    ? ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName
                    : TcTextTranslation.ArabizingFormText("Visitor", 183),
                Selectable = false
            };
            btnMyAccount.MenuItems.Add(btnUsername);

            // Login is listed only for the Visitor login type, and Logout for every other type,
            // ThirdPartyVisitor included; both route to the same shared connect/disconnect
            // handler.
            BtnMyAccountItem_Connect = new FlatContextMenuSubItem
            {
                ItemText = TcTextTranslation.ArabizingFormText("Login", 9),
                TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
                HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
                TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
                ItemImage = ObtaRia.Main.CurrentTheme.Nordevio_Connect,
                ItemHoverImage = ObtaRia.Main.CurrentTheme.Nordevio_Connect,
                RightToLeft = RightToLeft
            };
            BtnMyAccountItem_Connect.Click += TcAppSharedMethods.MBI_ConnectDisconnect_Activate;
            if (GlobalFlags.LoginType == AppLoginType.Visitor)
            {
                btnMyAccount.MenuItems.Add(BtnMyAccountItem_Connect);
            }

            BtnMyAccountItem_Disconnect = new FlatContextMenuSubItem
            {
                ItemText = TcTextTranslation.ArabizingFormText("Logout", 10),
                TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
                HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
                TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
                ItemImage = ObtaRia.Main.CurrentTheme.Nordevio_Disconnect,
                ItemHoverImage = ObtaRia.Main.CurrentTheme.Nordevio_Disconnect,
                RightToLeft = RightToLeft
            };
            BtnMyAccountItem_Disconnect.Click += TcAppSharedMethods.MBI_ConnectDisconnect_Activate;
            if (GlobalFlags.LoginType != AppLoginType.Visitor)
            {
                btnMyAccount.MenuItems.Add(BtnMyAccountItem_Disconnect);
            }

            // Same three-case rule as the heart beat menu: Re-Connect unless offline, Go Offline
            // when authorized and connected, Go Online when authorized and disconnected.
            var isConnected = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.IsConnectedToInternet;
            var isOnlineModeAuthorized = AuthorizationService.Instance.IsAuthorized(FeatureType.OnlineMode);
            var isOffline = isOnlineModeAuthorized && !isConnected;

            btnReConnect = new FlatContextMenuSubItem
            {
                ItemText = TcTextTranslation.ArabizingFormText("Re-Connect", 186),
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_ReloadPage,
                ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_ReloadPage,
                RightToLeft = RightToLeft
            };

            btnReConnect.Click += TcAppSharedMethods.ReConnect_Activate;
            if (isOffline == false)
                btnMyAccount.MenuItems.Add(btnReConnect);

            BtnMyAccountItem_OfflineMode = new FlatContextMenuSubItem
            {
                ItemText = TcTextTranslation.ArabizingFormText("Go Offline", 184),
                TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
                HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
                TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Connection_Disconnect,
                ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Connection_Disconnect,
                RightToLeft = RightToLeft
            };
            BtnMyAccountItem_OfflineMode.Click += TcAppSharedMethods.OfflineMode_Activate;
            if (isOnlineModeAuthorized && isConnected)
                btnMyAccount.MenuItems.Add(BtnMyAccountItem_OfflineMode);

            BtnMyAccountItem_OnlineMode = new FlatContextMenuSubItem
            {
                ItemText = TcTextTranslation.ArabizingFormText("Go Online", 185),
                TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
                HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
                TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Connection_Connect,
                ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Connection_Connect,
                RightToLeft = RightToLeft
            };
            BtnMyAccountItem_OnlineMode.Click += TcAppSharedMethods.OnlineMode_Activate;
            if (isOffline)
                btnMyAccount.MenuItems.Add(BtnMyAccountItem_OnlineMode);

            btnMyAccount.MenuItems.Add(new FlatMenuStripSeparator());

            // From here on, items are always added. Each carries a FeatureType, and its shared
            // handler or the menu control deals with authorization.
            BtnMyAccountItem_UserPoints = new FlatContextMenuSubItem
            {
                FeatureType = FeatureType.MyPoint,
                ItemText = TcTextTranslation.ArabizingFormText("My Points", 314),
                TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
                HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
                TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_MyPoints,
                ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_MyPoints,
                RightToLeft = RightToLeft
            };
            BtnMyAccountItem_UserPoints.Click += TcAppSharedMethods.MBI_UserPoints_Activate;

            btnMyAccount.MenuItems.Add(BtnMyAccountItem_UserPoints);

            BtnMyAccountItem_CurrentSubscriptions = new FlatContextMenuSubItem()
            {
                FeatureType = FeatureType.CurrentTransaction,
                ItemText = TcTextTranslation.ArabizingFormText("View Transactions", 57),
                TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
                HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
                TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Subscription_CurrentSubscription,
                ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Subscription_CurrentSubscription_MouseEnter,
                RightToLeft = RightToLeft
            };
            BtnMyAccountItem_CurrentSubscriptions.Click += TcAppSharedMethods.MBI_ViewCurrentSubscriptions;

            btnMyAccount.MenuItems.Add(BtnMyAccountItem_CurrentSubscriptions);

            BtnMyAccountItem_RenewSubscriptions = new FlatContextMenuSubItem()
            {
                FeatureType = FeatureType.Subscribe,
                ItemText = TcTextTranslation.ArabizingFormText("Subscribe", 58),
                TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
                HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
                TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Subscription_RenewSubscription,
                ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Subscription_RenewSubscription_MouseEnter,
                RightToLeft = RightToLeft
            };
            BtnMyAccountItem_RenewSubscriptions.Click += TcAppSharedMethods.MBI_RenewSubscription_Activate;

            btnMyAccount.MenuItems.Add(BtnMyAccountItem_RenewSubscriptions);

            BtnMyAccountItem_AccountInfo = new FlatContextMenuSubItem
            {
                FeatureType = FeatureType.AccountInformation,
                ItemText = TcTextTranslation.ArabizingFormText("Account Information", 59),
                TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
                HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
                TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Subscription_AccountDetails,
                ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Subscription_AccountDetails_MouseEnter,
                RightToLeft = RightToLeft
            };
            BtnMyAccountItem_AccountInfo.Click += TcAppSharedMethods.MBI_AccountInformation_Activate;

            btnMyAccount.MenuItems.Add(BtnMyAccountItem_AccountInfo);

            btnMyAccount.MenuItems.Add(new FlatMenuStripSeparator());

            // These two analyst items are added with a FeatureType but with no Click handler
            // attached here.
            BtnMyAccountItem_AnalystAccount = new FlatContextMenuSubItem
            {
                FeatureType = FeatureType.MyAnalysis_Analyst,
                ItemText = TcTextTranslation.ArabizingFormText("Analyst Account", 164),
                TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
                HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
                TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Subscription_MyAnalysis_AccountInfo,
                ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Subscription_MyAnalysis_AccountInfo_MouseEnter,
                RightToLeft = RightToLeft
            };

            btnMyAccount.MenuItems.Add(BtnMyAccountItem_AnalystAccount);

            BtnMyAccountItem_OpenAnalystAccountInCommunity = new FlatContextMenuSubItem
            {
                FeatureType = FeatureType.MyAnalysis_MyCommunity,
                ItemText = TcTextTranslation.ArabizingFormText("Open Analyst Account in Community", 125),
                TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
                HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
                TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Subscription_MyAnalysis,
                ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Subscription_MyAnalysis,
                RightToLeft = RightToLeft
            };
            btnMyAccount.MenuItems.Add(BtnMyAccountItem_OpenAnalystAccountInCommunity);

            // The Video Library entry is neither created nor added on Mac, so
            // BtnMyAccountItem_VideoLibrary stays null there until a non-Mac opening sets it.
            if (!GlobalFlags.IsMac)
            {
                BtnMyAccountItem_VideoLibrary = new FlatContextMenuSubItem
                {
                    FeatureType = FeatureType.MyAnalysis_VideoLibrary,
                    ItemText = TcTextTranslation.ArabizingFormText("Video Library", 124),
                    TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
                    HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
                    TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
                    ItemImage = ObtaRia.Main.CurrentTheme.RecorderStartSmall,
                    ItemHoverImage = ObtaRia.Main.CurrentTheme.RecorderStartSmall,
                    RightToLeft = RightToLeft
                };
                BtnMyAccountItem_VideoLibrary.Click += TcAppSharedMethods.MBI_VideoLibrary_Activate;

                btnMyAccount.MenuItems.Add(BtnMyAccountItem_VideoLibrary);
            }


            // Following Markets uses the local handler, which checks the UserStocks authorization
            // and connectivity before opening the watchlist dialog.
            BtnMyAccountItem_FollowingMarkets = new FlatContextMenuSubItem()
            {
                FeatureType = FeatureType.UserStocks,
                ItemText = TcTextTranslation.ArabizingFormText("Following Markets", 187),
                TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
                HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
                TextFont = ObtaRia.Main.CurrentTheme.NormalFont,
                RightToLeft = RightToLeft,
                ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_InternationalIndecies,
                ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_InternationalIndecies
            };
            BtnMyAccountItem_FollowingMarkets.Click += BtnMyAccountItem_FollowingMarkets_Click;
            btnMyAccount.MenuItems.Add(BtnMyAccountItem_FollowingMarkets);
        }

        /// <summary>
        /// Handler for the "Streaming Disconnected" item: it asks the login service to show its
        /// dialog with the automatic login process.
        /// </summary>
        private void MBI_OfflineMode_Activate(object sender, EventArgs e)
        {
            LoginService.Instance.ShowLoginDialog(LoginProcess.Auto);
        }

        #endregion

        #region Events Handlers

        /// <summary>
        /// Rewrites the clock text every second with the same format used at build time.
        /// </summary>
        private void TimerStatusBarDateTime_Tick(object sender, EventArgs e)
        {
            lblBarDateTime.ItemText = ConversionUtils.ToString(DateTime.Now, "hh:mm tt");
        }

        /// <summary>
        /// One-shot end of the auto-save notice: it hides the label and its separator, repaints at
        /// once with Refresh and stops the timer, so the tick fires only once per
        /// StartAutoSaveTimer call.
        /// </summary>
        private void TimerAutoSaveRemoveStatusBarLabel(object sender, EventArgs e)
        {
            lblStatusAutoSaving.Visible = false;

            if (lblStatusAutoSaving_Separator != null)
                lblStatusAutoSaving_Separator.Visible = false;

            Refresh();
            autoSaveTimer.Stop();

        }

        /// <summary>
        /// Hides the failure label and its separator together, repaints and stops, making each
        /// display last one 5-second interval.
        /// </summary>
        private void FailedUpdatingDatabaseTimer_Tick(object sender, EventArgs e)
        {
            lblFailedUpdatingDatabase.Visible = SepFailedUpdatingDatabase.Visible = false;
            Refresh();
            failedUpdatingDatabaseTimer.Stop();
        }


        /// <summary>
        /// Recording of content that is currently floating, whether a FloatWindow or a floating
        /// DockContent, leaves the bar unchanged. Any other content switches the bar into recording
        /// mode, and the visible items are refreshed after the switch so the refresh sees the new
        /// mode.
        /// </summary>
        private void RecordingStarted(object sender, RecordStartedEventArgs eventArgs)
        {
            // The `is` test comes first, so the cast can never yield null when IsFloat is read.
            if (eventArgs.Content is FloatWindow && (eventArgs.Content as FloatWindow).IsFloat)
                return;

            if (eventArgs.Content is DockContent && (eventArgs.Content as DockContent).IsFloat)
                return;

            EnterRecordingMode();

            NeedToRefreshVisibleItems();
        }

        /// <summary>
        /// Unlike RecordingStarted this has no floating check, so any finished recording leaves
        /// recording mode and restores the items hidden while recording.
        /// </summary>
        private void RecordingFinished(object sender, EventArgs eventArgs)
        {
            ExitRecordingMode();

            NeedToRefreshVisibleItems();
        }

        /// <summary>
        /// Passes each recording progress event to the inherited UpdateStatus.
        /// </summary>
        private void OnRecording(object sender, RecordingEventArgs e)
        {
            UpdateStatus(e);
        }

        /// <summary>
        /// Clicking DELAYED shows the unauthorized message when the LogoutAndLogin feature is not
        /// authorized.
        /// </summary>
        private void BtnDelayedData_Click(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason reason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.LogoutAndLogin, out reason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.LogoutAndLogin, TcAppSharedMethods.MainForm, reason);
                return;
            }
        }

        /// <summary>
        /// Opens the configured subscribe link through the browser service, passing null for its
        /// second argument.
        /// </summary>
        private void BtnSubscribtionNearlyEnds_Click(object sender, EventArgs e)
        {
            var link = Common.AppConfiguration.GetInstance.Links.Link_Subscribe;
            OpenLinkInBrowserService.Instance.OpenWebsiteLink(link, null);
        }

        /// <summary>
        /// Opens the predefined watchlists dialog modally, but only when UserStocks is authorized
        /// and the application reports an internet connection. Without a connection it shows an
        /// error message box instead.
        /// </summary>
        private void BtnMyAccountItem_FollowingMarkets_Click(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason reason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.UserStocks, out reason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.UserStocks, TcAppSharedMethods.MainForm, reason);

                return;
            }

            bool isConnected = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.IsConnectedToInternet;

            if (!isConnected)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("چیٹجشٰک", 0),
                                                                           "",
                                                                           TcTextTranslation.ArabizingFormText("ذاس فؿزشش ٌٍٓ ذه العممةةة", 6)), 
                                                                           TcAppSharedMethods.MainForm,
                                                                           false);
            }
            else
            {
                PredefinedWatchlistsDialog predefinedWatchlistsDialog = new PredefinedWatchlistsDialog();
                predefinedWatchlistsDialog.ShowDialog();
            }
        }


        /// <summary>
        /// Shows msg in the auto-save label for 3 seconds; without AutoSave authorization nothing
        /// is shown. Stopping before starting restarts the countdown. A call at 0 s followed by
        /// another at 2 s hides the label at 5 s, not 3 s, showing the second message.
        /// </summary>
        public void StartAutoSaveTimer(string msg)
        {
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.AutoSave) == false)
                return;

            autoSaveTimer.Stop();
            lblStatusAutoSaving.ItemText = msg;

            // The separator null check lets a derived build that omits this separator still use
            // the method.
            if (lblStatusAutoSaving_Separator != null)
                lblStatusAutoSaving_Separator.Visible = true;

            lblStatusAutoSaving.Visible = true;
            Refresh();
            autoSaveTimer.Start();
        }

        /// <summary>
        /// Shows the "Update failed" label and its separator for 5 seconds. Repeated calls restart
        /// the countdown just as StartAutoSaveTimer does, and Refresh repaints synchronously before
        /// the timer starts.
        /// </summary>
        public void StartFailedUpdatingDatabaseTimer()
        {
           failedUpdatingDatabaseTimer.Stop();
           lblFailedUpdatingDatabase.Visible = SepFailedUpdatingDatabase.Visible = true;
           Refresh();
           failedUpdatingDatabaseTimer.Start();
        }

        /// <summary>
        /// Copies the workspace manager's current name into the status item. The workspace menu
        /// header reads it on its next opening, and Invalidate schedules the repaint.
        /// </summary>
        public virtual void UpdateWorkSpaceName()
        {
            var currentWorkSpaceName = WorkSpaceService.Manager.GetCurrentWorkSpaceName();

            btnCurrentWorkSpaceName.ItemText = currentWorkSpaceName;

            Invalidate();
        }

        /// <summary>
        /// Sets the account item's text and color from the login type. Visitor and
        /// ThirdPartyVisitor use the warning color, and each of the three types passes a different
        /// translation id. A login type not listed here leaves the text and color unchanged, though
        /// the bar is still invalidated.
        /// </summary>
        public virtual void UpdateAccountTypeText()
        {
            switch (GlobalFlags.LoginType)
            {
                case AppLoginType.Visitor:
                    btnMyAccount.ItemText = TcTextTranslation.ArabizingFormText("My Account", 15);
                    btnMyAccount.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_Subscription_Nearly_Ends;
                    break;
                case AppLoginType.ThirdPartyVisitor:
                    btnMyAccount.ItemText = TcTextTranslation.ArabizingFormText("My Account", 16);
                    btnMyAccount.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_Subscription_Nearly_Ends;
                    break;
                case AppLoginType.Subscriber:
                    btnMyAccount.ItemText = TcTextTranslation.ArabizingFormText("My Account", 12);
                    btnMyAccount.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_ForeColor;
                    break;
            }

            Invalidate();
        }

        /// <summary>
        /// Sets the login/logout button and the login-dependent items from the current login type.
        /// Visitor sees Login, DELAYED and no Subscribe; ThirdPartyVisitor sees Logout, DELAYED and
        /// Subscribe; Subscriber sees Logout with neither. It always shows the login/logout pair
        /// and hides the offline item, which undoes the swap OfflineModeStarted makes.
        /// </summary>
        public virtual void UpdateConnectionButtonState()
        {
            if (GlobalFlags.LoginType == AppLoginType.Visitor)
            {
                btnConnectDisconnect.ItemText = TcTextTranslation.ArabizingFormText("Login", 9);
                btnConnectDisconnect.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_Login;
                btnConnectDisconnect.MenuSubItem_IdleBackColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_LoginButton_IdleBackColor;
                btnConnectDisconnect.MenuSubItem_MouseHover_BackColor1 = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_LoginButton_HoverBackColor;
                btnConnectDisconnect.MenuSubItem_MouseHover_BackColor2 = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_LoginButton_HoverBackColor;
                btnConnectDisconnect.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_LoginButton_ForeColor;
            }
            else
            {
                btnConnectDisconnect.ItemText = TcTextTranslation.ArabizingFormText("Logout", 10);
                btnConnectDisconnect.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_Logout;
                btnConnectDisconnect.MenuSubItem_IdleBackColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_LogoutButton_IdleBackColor;
                btnConnectDisconnect.MenuSubItem_MouseHover_BackColor1 = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_LogoutButton_HoverBackColor;
                btnConnectDisconnect.MenuSubItem_MouseHover_BackColor2 = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_LogoutButton_HoverBackColor;
                btnConnectDisconnect.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_LoginButton_ForeColor;
            }

            // Chained assignment: the item and its separator always get the same visibility value.
            btnDelayedData.Visible = btnDelayedData_Separator.Visible = (GlobalFlags.LoginType != AppLoginType.Subscriber);
            btnSubscribe_Separator.Visible = btnSubcribe.Visible = (GlobalFlags.LoginType == AppLoginType.ThirdPartyVisitor);

            btnConnectDisconnect_Separator.Visible = btnConnectDisconnect.Visible = true;
            btnOfflineMode_Separator.Visible = btnOfflineMode.Visible = false;

            // For non-subscribers the expiry notice is forced hidden. For Subscriber it keeps
            // whatever UpdateSubscriptionExpiryState last set.
            if (GlobalFlags.LoginType != AppLoginType.Subscriber)
                btnSubscriptionExpiry.Visible = btnSubscriptionExpiry_Separator.Visible = false;

            Refresh();
        }

        /// <summary>
        /// Shows the expiry item with the least-end-date message only when the subscription is
        /// nearly ending. When it is not, this method leaves the item unchanged.
        /// </summary>
        public virtual void UpdateSubscriptionExpiryState()
        {
            if (CurrentSubscriptionsService.Instance.IsSubscriptionNearlyEnds)
            {
                btnSubscriptionExpiry.Visible = btnSubscriptionExpiry_Separator.Visible = true;

                btnSubscriptionExpiry.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_Subscription_Nearly_Ends;
                btnSubscriptionExpiry.ItemText = CurrentSubscriptionsService.Instance.LeastEndDateMessage;
            }
        }

        /// <summary>
        /// Hides the loading label, the animated image and its separator together. It restores the
        /// default loading text, so the label never keeps a stale caller message while hidden.
        /// </summary>
        public void HideHistoricalDataState()
        {
            lblLoadingData.ItemText = TcTextTranslation.ArabizingFormText("Loading Historical Data...", 308);
            if (picDownloadingUpdates_Separator != null)
                picDownloadingUpdates_Separator.Visible = false;
            picDownloadingUpdates.Visible = false;
            lblLoadingData.Visible = false;

            Invalidate();
        }

        /// <summary>
        /// Shows message next to the animated download image. The separator's null check matches
        /// HideHistoricalDataState, so a derived build may omit it.
        /// </summary>
        public void ShowHistoricalDataState(string message)
        {
            lblLoadingData.ItemText = message;
            if (picDownloadingUpdates_Separator != null)
                picDownloadingUpdates_Separator.Visible = true;
            picDownloadingUpdates.Visible = true;
            lblLoadingData.Visible = true;

            Invalidate();
        }

        /// <summary>
        /// Shows or hides the error item and its separator together. The default empty message
        /// means a hide call also clears the previous error text.
        /// </summary>
        public virtual void UpdateConnectionErrorState(bool errorState, string errorMessage = "")
        {
            btnConnectionError_Separator.Visible = errorState;
            btnConnectionError.Visible = errorState;
            btnConnectionError.ItemText = errorMessage;
            Invalidate();
        }

        /// <summary>
        /// Each call selects one of two heart beat images from flipState, so a caller alternating
        /// true and false makes the icon pulse. OfflineModeStarted replaces it with the
        /// no-heartbeat image.
        /// </summary>
        public virtual void HeartBeatStateChanged(bool flipState)
        {
            btnHeartBeat.ItemImage = flipState
                ? ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_HeartBeat1
                : ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_HeartBeat2;
        }
        /// <summary>
        /// Only with OnlineMode authorization does this swap the login/logout button for the
        /// offline item and show the no-heartbeat image; otherwise the bar is left unchanged.
        /// UpdateConnectionButtonState reverses the swap.
        /// </summary>
        public virtual void OfflineModeStarted()
        {
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.OnlineMode))
            {

                btnOfflineMode_Separator.Visible = true;
                btnOfflineMode.Visible = true;
                btnHeartBeat.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_NoHeartBeat;
                btnConnectDisconnect.Visible = false;
                btnConnectDisconnect_Separator.Visible = false;
            }
        }
        /// <summary>
        /// Hides the account, workspace, support and clock items, with their separators, while
        /// InRecordMode is true, and shows them again when it is false. The null checks keep it
        /// from failing for a derived build that does not create some items. The workspace pair
        /// gets Visible set even when it was never added to Controls.
        /// </summary>
        public virtual void NeedToRefreshVisibleItems()
        {
            if (btnMyAccount != null)
                btnMyAccount.Visible = !InRecordMode;
            if (btnCurrentWorkSpaceName_Separator != null)
                btnCurrentWorkSpaceName_Separator.Visible = !InRecordMode;
            if (btnCurrentWorkSpaceName != null)
                btnCurrentWorkSpaceName.Visible = !InRecordMode;
            if (btnTechnicalSupport_Separator != null)
                btnTechnicalSupport_Separator.Visible = !InRecordMode;
            if (btnTechnicalSupport != null)
                btnTechnicalSupport.Visible = !InRecordMode;
            if (lblDateTime_Separator != null)
                lblDateTime_Separator.Visible = !InRecordMode;
            if (lblBarDateTime != null)
                lblBarDateTime.Visible = !InRecordMode;

            Invalidate();
        }
        #endregion

        #region Items - Normal
        /// <summary>
        /// The heart beat item's image shows connection activity, and its menu is rebuilt on each
        /// opening from the three sub-item fields below.
        /// </summary>
        protected FlatStatusbarMenuItem btnHeartBeat;
        /// <summary>
        /// These three are replaced on every heart beat menu opening; whichever were not added for
        /// the current state are still held here.
        /// </summary>
        protected FlatContextMenuSubItem btnHeartBeat_ReConnect;
        protected FlatContextMenuSubItem btnHeartBeat_OfflineMode;
        protected FlatContextMenuSubItem btnHeartBeat_OnlineMode;

        /// <summary>
        /// Each separator field below pairs with the item declared after it, and the state methods
        /// always toggle the two together.
        /// </summary>
        protected FlatStatusbarItem lblDateTime_Separator;
        protected FlatStatusbarItem lblBarDateTime;

        protected FlatStatusbarItem btnTechnicalSupport_Separator;
        protected FlatStatusbarItem btnTechnicalSupport;

        protected FlatStatusbarItem btnOfflineMode_Separator;
        protected FlatStatusbarItem btnOfflineMode;

        protected FlatStatusbarItem btnSubscribe_Separator;
        protected FlatStatusbarItem btnSubcribe;

        protected FlatStatusbarItem btnConnectDisconnect_Separator;
        protected FlatStatusbarItem btnConnectDisconnect;


        protected FlatStatusbarItem btnConnectionError_Separator;
        protected FlatStatusbarItem btnConnectionError;

        /// <summary>
        /// The animated image, the loading label and this separator together make up the
        /// historical-data loading indicator.
        /// </summary>
        protected FlatStatusbarItem picDownloadingUpdates_Separator;
        protected AnimatedImageItem picDownloadingUpdates;
        protected FlatStatusbarItem lblLoadingData;

        /// <summary>
        /// Auto-save notice pair, shown for 3 seconds by StartAutoSaveTimer.
        /// </summary>
        protected FlatStatusbarItem lblStatusAutoSaving_Separator;
        protected FlatStatusbarItem lblStatusAutoSaving;

        /// <summary>
        /// Failed-update notice pair, shown for 5 seconds by StartFailedUpdatingDatabaseTimer.
        /// </summary>
        protected FlatStatusbarItem lblFailedUpdatingDatabase;
        protected FlatStatusbarItem SepFailedUpdatingDatabase;

        // MyAccount
        protected FlatStatusbarMenuItem btnMyAccount;

        // CurrentWorkSpaceName
        protected FlatStatusbarItem btnCurrentWorkSpaceName_Separator;
        /// <summary>
        /// Created in every build, but added to Controls only with WorkSpaceStatusBar
        /// authorization; its ItemText is the current workspace name.
        /// </summary>
        protected FlatStatusbarMenuItem btnCurrentWorkSpaceName;
        /// <summary>
        /// Recreated with each workspace menu opening, as are all of the workspace and cloud
        /// sub-items declared below.
        /// </summary>
        protected FlatContextMenuSubItemHeader btnWorkSpaceName;

        protected FlatContextMenuSubItem btnAddWorkspace;
        protected FlatContextMenuSubItem btnOpenWorkspace;
        protected FlatContextMenuSubItem btnReloadWorkspace;
        protected FlatContextMenuSubItem btnSaveWorkspace;
        protected FlatContextMenuSubItem btnSaveWorkspaceAs;

        protected FlatContextMenuSubItem btnCloud_SaveWorkSpaceOnCloud;
        protected FlatContextMenuSubItem btnCloud_SaveAsWorkSpaceOnCloud;
        protected FlatContextMenuSubItem btnCloud_UpdateCloudWorkSpace;
        protected FlatContextMenuSubItem btnCloud_CloudWorkSpacesManager;

        /// <summary>
        /// Its sub-entries are built lazily in BtnRecentWorkspaces_DropDownOpening from the saved
        /// recent paths.
        /// </summary>
        protected FlatContextMenuSubItem btnRecentWorkspaces;

        //my account sunItems
        protected FlatContextMenuSubItemHeader btnUsername;

        // Re-Connect
        protected FlatContextMenuSubItem btnReConnect;

        // Go Offline
        protected FlatContextMenuSubItem BtnMyAccountItem_OfflineMode;

        // Go Online
        protected FlatContextMenuSubItem BtnMyAccountItem_OnlineMode;

        // Connect
        protected FlatContextMenuSubItem BtnMyAccountItem_Connect;

        // Disconnect
        protected FlatContextMenuSubItem BtnMyAccountItem_Disconnect;

        /// <summary>
        /// Account menu entries recreated on each opening of btnMyAccount's menu.
        /// </summary>
        protected FlatContextMenuSubItem BtnMyAccountItem_UserPoints;
        protected FlatContextMenuSubItem BtnMyAccountItem_CurrentSubscriptions;
        protected FlatContextMenuSubItem BtnMyAccountItem_RenewSubscriptions;
        protected FlatContextMenuSubItem BtnMyAccountItem_AccountInfo;

        /// <summary>
        /// Never assigned on Mac, so code reading it must allow null.
        /// </summary>
        protected FlatContextMenuSubItem BtnMyAccountItem_VideoLibrary;
        protected FlatContextMenuSubItem BtnMyAccountItem_AnalystAccount;
        protected FlatContextMenuSubItem BtnMyAccountItem_OpenAnalystAccountInCommunity;

        protected FlatContextMenuSubItem BtnMyAccountItem_FollowingMarkets;
        #endregion

        #region Delayed Data
        /// <summary>
        /// DELAYED marker pair, visible for every login type except Subscriber.
        /// </summary>
        protected FlatStatusbarItem btnDelayedData_Separator;
        protected FlatStatusbarItem btnDelayedData;
        #endregion

        #region Subscription Expiry
        /// <summary>
        /// Expiry notice pair: UpdateSubscriptionExpiryState shows it and
        /// UpdateConnectionButtonState hides it for non-subscribers.
        /// </summary>
        protected FlatStatusbarItem btnSubscriptionExpiry_Separator;
        protected FlatStatusbarItem btnSubscriptionExpiry;

        #endregion

        /// <summary>
        /// Windows Forms timers raise Tick on the UI thread, so their handlers can change items and
        /// repaint directly.
        /// </summary>
        private System.Windows.Forms.Timer autoSaveTimer;
        private System.Windows.Forms.Timer statusBarDateTimeTimer;
        private System.Windows.Forms.Timer failedUpdatingDatabaseTimer;

    }
}
