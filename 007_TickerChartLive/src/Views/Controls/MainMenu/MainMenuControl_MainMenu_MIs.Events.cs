/*
 * Menu event handlers for the application's main menu control. The BeforeShow handlers run as a
 * submenu opens and recompute each item's Visible, Enabled, text and check image from current
 * state: login type, internet connectivity, authorization, subscriptions, the broker connection
 * and MDI toolbar holders. The Activate handlers run on a click, and they log, authorize, open
 * screens or dialogs, or toggle state. BeforeShow reads back what the toggles change: the buy/sell
 * tape, the tools toolbar and the ticker tape. So a click changes shared state through
 * BrokersController, ApplicationStateService or MDI, and the next opening of the submenu redraws
 * its check image.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using ObtaRia;
using static ObtaRia.Main;
using FenvoVo.Menu;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu.FlatMenu;

using Common;
using Common.ServerLogger;
using Common.Market;

using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.ApplicationsSharedMethods;

using TickerChartLive.Views.Dialogs.Filter;

using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Screens.TickerChartMDI;
using TickerChartLive.Services.CurrentSubscriptions;
using TickerChartLive.Services.AuthorizedFeatures;
namespace TickerChartLive.Views.Controls.MainMenu
{
    public abstract partial class MainMenuAllItemsControl : FlatMenu
    {
        #region MBI_MarketFinancialData_Activate

        /// <summary>
        /// Opens the market financial data screen in a dockable window and logs an action first.
        /// The log message type depends on what raised the event.
        /// </summary>
        private void MBI_MarketFinancialData_Activate(object sender, EventArgs e)
        {
            // The sender is cast with "as", so a sender of any other type gives null rather than
            // an exception. That null selects the else branch below.
            object menuSubItem = sender as FlatMenuSubItem;
            if (menuSubItem != null)
            {
                // A FlatMenuSubItem sender logs FINANCIAL_REPORTS_MAIN_MENU. Any other sender,
                // including a null one, logs MARKET_MOVERS_MARKET_FINANCIAL_STATEMENTS.
                ServerLogger.Instance.LogAction(ServerLogMessageType.FINANCIAL_REPORTS_MAIN_MENU, "", "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.MARKET_MOVERS_MARKET_FINANCIAL_STATEMENTS, "", "");
            }
            
            // A new params object is built on every activation and handed to
            // DockableScreensService, which opens the window.
            TickerChartLive.Views.Screens.FinancialStatements.MarketFinancialData.MarketFinancialDataScreenParams marketFinancialDataSearch = new Views.Screens.FinancialStatements.MarketFinancialData.MarketFinancialDataScreenParams();
            Services.Screens.DockableScreensService.Instance.OpenDockableWindow(marketFinancialDataSearch);
        }

        #endregion

        #region MBI_StrategiesWatchlist_Activate

        /// <summary>
        /// Shows the strategies watchlist dialog modally. If the dialog reports a changed selection
        /// afterwards, it restarts the open screens. The action is logged before the dialog opens,
        /// so a cancelled dialog is still logged.
        /// </summary>
        private void MBI_StrategiesWatchlist_Activate(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.HISTORIC_BACK_TESTING_TESTING, "", "");

            try
            {
                Views.Dialogs.BackTesting.StrategiesWatchlistDialog StrategiesWatchlistDialog = new Views.Dialogs.BackTesting.StrategiesWatchlistDialog();
                // ShowDialog blocks until the dialog closes, so the flag read next already holds
                // the user's final choice.
                StrategiesWatchlistDialog.ShowDialog(this);

                if (StrategiesWatchlistDialog.IsSelectedStrategyWatchlistChanged)
                {
                    // to update My Strategies on real time
                    TcAppSharedMethods.RestartAllOpenedScreens(false);
                }
            }
            catch (Exception Ex)
            {
                // Failures from the dialog or the restart are logged and swallowed, so the menu
                // click never throws to the caller.
                ServerLogger.Instance.LogError(Ex);
            }
        }
        #endregion
        #region MBI_FilterWatchList_Activate

        /// <summary>
        /// Runs three guards in a fixed order: feature authorization, then internet connectivity,
        /// then the action log. Only after all of them does it open the condition dialog. A denied
        /// or offline attempt returns early and is never logged as an action.
        /// </summary>
        private void MBI_WatchlistFilter_Activate(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason reason;

            // IsAuthorized fills reason when it denies the feature. That reason is passed on so
            // the message can explain why.
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AdvancedWatchlistFilter, out reason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AdvancedWatchlistFilter, TcAppSharedMethods.MainForm, reason);
                return;
            }
            if (ApplicationStateService.Instance.IsConnectedToInternet == false)
            {
                // The message text and the title both pass through ArabizingFormText before they
                // are displayed.
                ErrorMessageBoxParams ErrorMessageBoxParams = new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("< You must be connected to Internet first \n in order to view \n Advanced Watchlist Filter option.", 0), "", TcTextTranslation.ArabizingFormText("Error", 6));
                MessageBoxService.ShowMessageBox(ErrorMessageBoxParams, TcAppSharedMethods.MainForm);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.QUOTES_MAIN_MENU_ADVANCED_WATCHLIST_FILTER, "", "");

            try
            {                
                // The dialog is constructed with a null argument, unlike a dialog opened for an
                // existing condition.
                NewConditionDialog newConditionDialog = new Views.Dialogs.Filter.NewConditionDialog(null);

                DialogResult result = newConditionDialog.ShowDialog(this);

                // Filters on every market watch are reset only when the dialog returns OK. Cancel
                // or close leaves the current filters as they are.
                if (result == DialogResult.OK)
                {
                    Views.Screens.MarketWatch.MarketWatchScreen.ResetAllMarketWatchesFilters();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Connect/Disconnect MI

        /// <summary>
        /// Runs each time the account submenu is about to show, so the items reflect the login and
        /// connection state at that moment.
        /// </summary>
        private void MBI_ConnectDisconnect_BeforeShow(object sender, EventArgs e)
        {
            // Connect and Disconnect are exact complements: exactly one of them is visible, and
            // which one depends only on whether the login type is DISCONNECTED.
            _MainMenuMyAccountItem_Connect.Visible = (GlobalFlags.LoginType == AppLoginType.DISCONNECTED);
            _MainMenuMyAccountItem_Disconnect.Visible = !(GlobalFlags.LoginType == AppLoginType.DISCONNECTED);

            // The item texts are reassigned through ArabizingFormText on every opening rather than
            // being set once.
            _MainMenuMyAccountItem_Connect.ItemText = TcTextTranslation.ArabizingFormText("&Connect...", 9);
            _MainMenuMyAccountItem_Disconnect.ItemText = TcTextTranslation.ArabizingFormText("&Disconnect...", 10);

            // Worked cases. If OnlineMode is authorized and there is no internet, Online is shown
            // while Offline and ReConnect are hidden. If it is authorized and connected, Offline
            // and ReConnect are shown while Online is hidden. If it is not authorized, Online and
            // Offline are both hidden and ReConnect is shown.
            Boolean isOnlineMIVisible = (AuthorizationService.Instance.IsAuthorized(FeatureType.OnlineMode) && !ApplicationStateService.Instance.IsConnectedToInternet);
            _MainMenuMyAccountItem_OfflineMode.Visible = (AuthorizationService.Instance.IsAuthorized(FeatureType.OnlineMode) && ApplicationStateService.Instance.IsConnectedToInternet);
            _MainMenuMyAccountItem_OnlineMode.Visible = isOnlineMIVisible;
            // ReConnect is tied to the inverse of the Online item's visibility. The Offline item
            // is not part of this rule.
            _MainMenuMyAccountItem_ReConnect.Visible = !isOnlineMIVisible;
        }
        #endregion

        #region MainMenuView_BeforeShow(object sender, EventArgs eventArgs)
        /// <summary>
        /// Resets the View submenu on each opening. It makes the fixed items visible, hides Quant
        /// and its separator, and then re-enables or re-shows items based on the followed markets.
        /// </summary>
        private void MainMenuView_BeforeShow(object sender, EventArgs eventArgs)
        {
            _MainMenuViewItem_IndexAnalysis.Visible = true;
            _MainMenuViewItem_MarketPreOpen.Visible = true;
            _MainMenuViewItem_MarketTrades.Visible = true;
            _MainMenuViewItem_BigTrades.Visible = true;
            _MainMenuViewItem_MarketMovers.Visible = true;
            _MainMenuViewItem_MarketShareHolders.Visible = true;
            _MainMenuViewItem_AnnouncementsCenter.Visible = true;
            _MainMenuViewItem_FinancailReport.Visible = true;

            // Quant
            _MainMenuViewItem_Quant.Visible = false;
            // Quant is hidden first so that state left over from an earlier opening cannot leak.
            // The block further down is the only place that makes it visible again.
            _MainMenuViewItem_Quant_Separator.Visible = false;

            // Share Holder item
            List<MarketRowInfo> marketsInfo = WatchlistsService.Instance.GetPredefinedWatchlists().IgnoreUnFollowed().ToMarketsInfo();
            // Takes the first followed predefined market with real-time data. If no followed
            // market has real-time data, the result is null and the Share Holders item is disabled
            // but stays visible.
            MarketRowInfo ShareHolderMarketRowInfo = marketsInfo.Where(q => q.HasRealTimeData).FirstOrDefault();
            _MainMenuViewItem_MarketShareHolders.Enabled = (ShareHolderMarketRowInfo != null);

            // Quant
            if ((ShareHolderMarketRowInfo != null && ShareHolderMarketRowInfo.HasRealTimeData) && !Common.GlobalFlags.IsMac)
            {
                _MainMenuViewItem_Quant.Visible = true;
                _MainMenuViewItem_Quant_Separator.Visible = true;
            }
        }
        #endregion

        #region Tadawul
        #region private void MainMenuTadawul_BeforeShow(object sender, EventArgs e)
        /// <summary>
        /// Rebuilds the Tadawul broker submenu from the broker connection and its capabilities each
        /// time it opens. Most items need a broker connection plus a matching capability check on
        /// BrokersController.
        /// </summary>
        private void MainMenuTadawul_BeforeShow(object sender, EventArgs e)
        {
            try
            {
                #region Toolbar Menu Item
                // The tape item uses its image as a check mark. The checked image needs both a
                // broker connection and a visible tape; otherwise the images are cleared to show
                // it unchecked.
                if (BrokersController.IsConnectedWithBroker() && BrokersController.IsBuySellTapeIsVisible())
                {
                    _MainMenuTadawul_ShowBuySellTape.ItemImage = CurrentTheme.Nordevio_MainMenu_Checked;
                    _MainMenuTadawul_ShowBuySellTape.ItemHoverImage = CurrentTheme.Nordevio_MainMenu_Checked_MouseEnter;
                }
                else
                {
                    _MainMenuTadawul_ShowBuySellTape.ItemImage = null;
                    _MainMenuTadawul_ShowBuySellTape.ItemHoverImage = null;
                }
                #endregion

                // separator
                _MainMenuTadawul_ConnectWithBroker_Separator.Visible = !CurrentSubscriptionsService.Instance.IsSubscribedToAlnoraCaptialPackage;

                // connect/disconnect
                _MainMenuTadawul_ConnectWithBroker.Visible = !CurrentSubscriptionsService.Instance.IsSubscribedToAlnoraCaptialPackage;

                // account balance
                _MainMenuTadawul_AccountBalance.Visible = BrokersController.IsConnectedWithBroker() && BrokersController.IsAccountBalanceScreenSupported();

                // This separator uses the same condition as the Setting item below, so it appears
                // only alongside that item.
                _MainMenuTadawul_ShowBuySellTape_Separator.Visible = BrokersController.IsConnectedWithBroker() && BrokersController.IsSettingsSupported();

                // setting
                _MainMenuTadawul_Setting.Visible = BrokersController.IsConnectedWithBroker() && BrokersController.IsSettingsSupported();

                // smart order
                _MainMenuTadawul_SmartOrdersCenter.Visible = BrokersController.IsConnectedWithBroker() && BrokersController.IsSmartOrderSupported();

                // cash transfer from account to account
                _MainMenuTadawul_CashTransferBetweenAccounts.Visible = BrokersController.IsConnectedWithBroker() && BrokersController.IsCashTransferBetweenAccountsSupported();

                // cash transfer to and from portfolio
                _MainMenuTadawul_CashTransfer.Visible = BrokersController.IsConnectedWithBroker() && (BrokersController.IsCashTransferFromPortfolioSupported() || BrokersController.IsCashTransferBetweenPortfoliosSupported());

                // cash transfer from portfolio to account
                _MainMenuTadawul_CashTransferFromPortfolio.Visible = BrokersController.IsConnectedWithBroker() && BrokersController.IsCashTransferFromPortfolioSupported();

                // cash transfer from portfolio to portfolio
                _MainMenuTadawul_CashTransferBetweenPortfolios.Visible = BrokersController.IsConnectedWithBroker() && BrokersController.IsCashTransferBetweenPortfoliosSupported();

                // Besides visibility, the connection state sets Enabled on four items and swaps
                // the connect item between a disconnect image and text and a connect image and
                // text.
                if (BrokersController.IsConnectedWithBroker())
                {
                    _MainMenuTadawul_MyOrders.Enabled = true;
                    _MainMenuTadawul_MyPortfolios.Enabled = true;
                    _MainMenuTadawul_ShowBuySellTape.Enabled = true;
                    _MainMenuTadawul_Setting.Enabled = true;
                    _MainMenuTadawul_ConnectWithBroker.ItemImage = CurrentTheme.Nordevio_Disconnect;
                    _MainMenuTadawul_ConnectWithBroker.ItemHoverImage = CurrentTheme.Nordevio_Disconnect;
                    // The translated format string gets the broker name through {0}, so the text
                    // names the broker that is connected.
                    _MainMenuTadawul_ConnectWithBroker.ItemText = string.Format(TcTextTranslation.ArabizingFormText("&Disconnect with {0}...", 135), BrokersController.GetBrokerName());
                }
                else
                {
                    _MainMenuTadawul_MyOrders.Enabled = false;
                    _MainMenuTadawul_MyPortfolios.Enabled = false;
                    _MainMenuTadawul_ShowBuySellTape.Enabled = false;
                    _MainMenuTadawul_Setting.Enabled = false;

                    _MainMenuTadawul_ConnectWithBroker.ItemImage = CurrentTheme.Nordevio_Connect;
                    _MainMenuTadawul_ConnectWithBroker.ItemHoverImage = CurrentTheme.Nordevio_Connect;
                    _MainMenuTadawul_ConnectWithBroker.ItemText = TcTextTranslation.ArabizingFormText("&Connect with Saudi Exchange Broker...", 132);
                }
            }
            catch (Exception Ex)
            {
                // The exception is logged and not rethrown. Items assigned before the failing call
                // keep their new values, and later items keep whatever they showed last time.
                ServerLogger.Instance.LogError(Ex);
            }
        }
        #endregion

        #region MBI_ConnectWithBroker_Activate
        /// <summary>
        /// A single item toggles the broker session: it logs out when connected and logs in
        /// otherwise, once the login/logout feature is authorized.
        /// </summary>
        private void MBI_ConnectWithBroker_Activate(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason reason;

            try
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Web_Trader_Login_Logout, out reason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Web_Trader_Login_Logout, TcAppSharedMethods.MainForm, reason);
                    return;
                }

                if (BrokersController.IsConnectedWithBroker())
                {
                    BrokersController.Logout();
                }
                else
                {
                    BrokersController.Login();
                }
            }
            catch (Exception Ex)
            {
                ServerLogger.Instance.LogError(Ex);
            }
        }
        #endregion

        #region MBI_Broker_CashTransferFromPortfolio_Activate
        private void MBI_Broker_CashTransferFromPortfolio_Activate(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason reason;

            try
            {
                // This check uses the market-scoped overload of IsAuthorized, keyed by the
                // trader's authorized market. The same market value goes to the denial message.
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Web_Trader_CashTransferFromPortfolio, BrokersController.TraderAuthorizedMarketAbrv, out reason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Web_Trader_CashTransferFromPortfolio, TcAppSharedMethods.MainForm, reason, BrokersController.TraderAuthorizedMarketAbrv);
                    return;
                }

                BrokersController.OpenCashTransferFromPortfolio();
            }
            catch (Exception Ex)
            {
                ServerLogger.Instance.LogError(Ex);
            }
        }
        #endregion

        #region MBI_Broker_CashTransferBetweenPortfolios_Activate
        /// <summary>
        /// Follows the same market-scoped authorization pattern as the from-portfolio transfer,
        /// then asks BrokersController to open the between-portfolios transfer.
        /// </summary>
        private void MBI_Broker_CashTransferBetweenPortfolios_Activate(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason reason;

            try
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Web_Trader_CashTransferBetweenPortfolios, BrokersController.TraderAuthorizedMarketAbrv, out reason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Web_Trader_CashTransferBetweenPortfolios, TcAppSharedMethods.MainForm, reason, BrokersController.TraderAuthorizedMarketAbrv);
                    return;
                }

                BrokersController.OpenCashTransferBetweenPortfolios();
            }
            catch (Exception Ex)
            {
                ServerLogger.Instance.LogError(Ex);
            }
        }
        #endregion

        #region MBI_Broker_MyPortfolio_Activate
        /// <summary>
        /// Checks the feature without a market argument, then opens the portfolio screen through
        /// BrokersController. A denial shows the reason and stops there.
        /// </summary>
        private void MBI_Broker_MyPortfolio_Activate(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason reason;

            try
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Web_Trader_MyPortfolio, out reason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Web_Trader_MyPortfolio, TcAppSharedMethods.MainForm, reason);
                    return;
                }

                BrokersController.OpenMyPortfolio();
            }
            catch (Exception Ex)
            {
                ServerLogger.Instance.LogError(Ex);
            }
        }
        #endregion

        #region MBI_Broker_AccountBalance_Activate
        /// <summary>
        /// Checks account balance authorization, then opens the balance screen. BeforeShow shows
        /// the item only when the broker supports that screen.
        /// </summary>
        private void MBI_Broker_AccountBalance_Activate(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason reason;

            try
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Web_Trader_AccountBalance, out reason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Web_Trader_AccountBalance, TcAppSharedMethods.MainForm, reason);
                    return;
                }

                BrokersController.OpenAccountBalance();
            }
            catch (Exception Ex)
            {
                ServerLogger.Instance.LogError(Ex);
            }
        }
        #endregion

        #region MBI_Broker_CashTransferBetweenAccounts_Activate
        /// <summary>
        /// Checks authorization for account-to-account cash transfer, then opens it. BeforeShow
        /// shows the item only when the broker supports that transfer.
        /// </summary>
        private void MBI_Broker_CashTransferBetweenAccounts_Activate(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason reason;

            try
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Web_Trader_CashTransferBetweenAccounts, out reason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Web_Trader_CashTransferBetweenAccounts, TcAppSharedMethods.MainForm, reason);
                    return;
                }

                BrokersController.OpenCashTransferBetweenAccounts();
            }
            catch (Exception Ex)
            {
                ServerLogger.Instance.LogError(Ex);
            }
        }
        #endregion

        #region MBI_Broker_Setting_Activate
        /// <summary>
        /// Opens broker settings with no authorization check. Access is governed only by the
        /// Visible and Enabled values that MainMenuTadawul_BeforeShow gives this item.
        /// </summary>
        private void MBI_Broker_Setting_Activate(object sender, EventArgs e)
        {
            try
            {
                BrokersController.OpenSettings();
            }
            catch (Exception Ex)
            {
                ServerLogger.Instance.LogError(Ex);
            }
        }
        #endregion

        #region MBI_Broker_MyOrders_Activate
        /// <summary>
        /// Checks My Orders authorization, then opens the orders screen. BeforeShow disables the
        /// item while no broker is connected.
        /// </summary>
        private void MBI_Broker_MyOrders_Activate(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason reason;

            try
            {

                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Web_Trader_MyOrders, out reason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Web_Trader_MyOrders, TcAppSharedMethods.MainForm, reason);
                    return;
                }

                BrokersController.OpenMyOrders();
            }
            catch (Exception Ex)
            {
                ServerLogger.Instance.LogError(Ex);
            }
        }
        #endregion

        #region MBI_Broker_SmartOrdersCenter_Activate
        /// <summary>
        /// Unlike the other broker handlers, this one has no try/catch. An exception from the
        /// authorization check or from opening the center propagates to whatever raised the menu
        /// event.
        /// </summary>
        private void MBI_Broker_SmartOrdersCenter_Activate(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason reason;

            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Web_Trader_SmartOrderManagement, out reason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Web_Trader_SmartOrderManagement, TcAppSharedMethods.MainForm, reason);
                return;
            }

            BrokersController.OpenSmartOrdersCenter();
        }
        #endregion

        #region MBI_Broker_ShowBuySellTape_Activate
        /// <summary>
        /// Toggles the buy/sell tape from its current visibility. BeforeShow shows the result as a
        /// check image the next time the submenu opens.
        /// </summary>
        private void MBI_Broker_ShowBuySellTape_Activate(object sender, EventArgs e)
        {
            try
            {
                if (BrokersController.IsBuySellTapeIsVisible())
                {
                    BrokersController.HideBuySellTape();
                }
                else
                {
                    BrokersController.ShowBuySellTape();
                }
            }
            catch (Exception Ex)
            {
                ServerLogger.Instance.LogError(Ex);
            }
        }
        #endregion
        #endregion

        #region MBI_Toolbars_BeforeShow
        /// <summary>
        /// Sets the check images of the three toolbar items from their current state. A non-null
        /// image means checked and null means unchecked.
        /// </summary>
        private void MBI_Toolbars_BeforeShow(object sender, EventArgs e)
        {
            #region Tools
            // The tools flag is read from the persisted main form settings, the same flag
            // MBI_Toolbars_Tools_Activate flips.
            if (ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.ShowToolbarTools)
            {
                _MainMenuSettingsItem_Toolbars_Tools.ItemImage = CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
                _MainMenuSettingsItem_Toolbars_Tools.ItemHoverImage = CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars_MouseEnter;
            }
            else
            {
                _MainMenuSettingsItem_Toolbars_Tools.ItemImage = null;
                _MainMenuSettingsItem_Toolbars_Tools.ItemHoverImage = null;
            }
            #endregion

            #region TickerTape
            // The ticker tape and news tape states come from each control's holder in the MDI
            // toolbar manager, not from a setting.
            if (MDI.Instance.ToolBarManager.GetHolder(MDI.Instance.CustomTickerTape).Shown)
            {
                _MainMenuSettingsItem_Toolbars_TickerTape.ItemImage = CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
                _MainMenuSettingsItem_Toolbars_TickerTape.ItemHoverImage = CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars_MouseEnter;
            }
            else
            {
                _MainMenuSettingsItem_Toolbars_TickerTape.ItemImage = null;
                _MainMenuSettingsItem_Toolbars_TickerTape.ItemHoverImage = null;
            }
            #endregion

            #region NewsTape
            if (MDI.Instance.ToolBarManager.GetHolder(MDI.Instance._AnnouncementsTapeControl).Shown)
            {
                _MainMenuSettingsItem_Toolbars_NewsTape.ItemImage = CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
                _MainMenuSettingsItem_Toolbars_NewsTape.ItemHoverImage = CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars_MouseEnter;
            }
            else
            {
                _MainMenuSettingsItem_Toolbars_NewsTape.ItemImage = null;
                _MainMenuSettingsItem_Toolbars_NewsTape.ItemHoverImage = null;
            }
            #endregion
        }
        #endregion

        #region MBI_Toolbars_Tools_Activate
        /// <summary>
        /// Flips the persisted tools flag and then copies it onto the toolbar's Visible property.
        /// The order matters: the setting changes first, so the toolbar and the next BeforeShow
        /// agree.
        /// </summary>
        private void MBI_Toolbars_Tools_Activate(object sender, EventArgs e)
        {
            ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.ShowToolbarTools = !ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.ShowToolbarTools;

            MDI.Instance.ToolsToolBar.Visible = ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.ShowToolbarTools;
        }
        #endregion

        #region MBI_Toolbars_TickerTape_Activate
        /// <summary>
        /// Toggles the ticker tape through its toolbar holder and logs an enable or disable action
        /// that matches the direction.
        /// </summary>
        private void MBI_Toolbars_TickerTape_Activate(object sender, EventArgs e)
        {
            if (MDI.Instance.ToolBarManager.GetHolder(MDI.Instance.CustomTickerTape).Shown)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.DISABLE_TICKERTAPE_IN_SETTINGS_MENU, "", "");

                // Hiding sets the holder's Shown to false and invalidates its preferred docked
                // area. Only then is the tape notified through OnHideToolbar.
                MDI.Instance.ToolBarManager.GetHolder(MDI.Instance.CustomTickerTape).Shown = false;
                MDI.Instance.ToolBarManager.GetHolder(MDI.Instance.CustomTickerTape).PreferredDockedArea.InvaildateArea();

                MDI.Instance.CustomTickerTape.OnHideToolbar();
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ENABLE_TICKERTAPE_IN_SETTINGS_MENU, "", "");

                // Unlike the hide branch, showing does not set Shown here. It calls
                // InforceDefaultToolBarsLocation for the ticker tape type and then notifies the
                // tape through OnShowToolbar.
                MDI.Instance.InforceDefaultToolBarsLocation(ToolBarType.TickerTape);

                MDI.Instance.CustomTickerTape.OnShowToolbar();
            }
        }
        #endregion
    }
}
