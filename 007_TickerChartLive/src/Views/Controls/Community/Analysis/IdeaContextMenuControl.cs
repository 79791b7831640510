/*
 * Abstract base user control that builds the context menu for a published idea. Subclasses supply
 * the company info, idea identifier and author nickname, and choose in BuildContextMenu which
 * protected Add helpers to call. Each helper puts one item on the parent menu and wires a private
 * click handler, which reads those abstract properties only when the item is clicked. The
 * constructor runs InitializeComponent and then BuildContextMenu, so the menu is built during base
 * construction, before any derived constructor body runs. The IContextMenuInfo members give fixed
 * answers, except the company symbol, which comes from the company info.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu.ContextMenu;
using TickerChartDocking.Docking;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Services.Community.PublishChart;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Views.Dialogs.Community.PublishChart;
using TickerChartLive.Views.Screens.ChartCenter;
using ObtaRia;
using DialogResult = System.Windows.Forms.DialogResult;
using Form = System.Windows.Forms.Form;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;

namespace TickerChartLive.Views.Controls.Community.Analysis
{
    public abstract class IdeaContextMenuControl : UserControl,IContextMenuInfo
    {
        #region Fields

        /// <summary>
        /// Each item field stays null until its Add helper runs, so only the items the subclass
        /// chose to add are ever set.
        /// </summary>
        protected FlatContextMenuSubItem _ContextMenuSymbol_NormalAlertItem;
        protected FlatContextMenuSubItem _ContextMenuSymbol_OpenIdeaInTickerChartCommunity;
        protected FlatContextMenuSubItem _ContextMenuSymbol_UpdateIdea;
        protected FlatContextMenuSubItem _ContextMenuSymbol_OpenAuthorProfileInTickerChartCommunity;
        protected FlatContextMenuSubItem _ContextMenuSymbol_OpenCompanyInTickerChartCommunity;
        protected FlatContextMenuSubItem _ContextMenuSymbol_DeleteIdea;
        protected FlatContextMenuSubItem _OpenChartItem;
        protected FlatContextMenuSubItem _OpenChartInNewTabItem;

        #endregion

        #region Properties

        /// <summary>
        /// Read lazily by the click handlers and GetCompanySymbol, so a subclass may change the
        /// idea it shows after the menu is built and the clicks still use the current values.
        /// </summary>
        protected abstract PublishedIdeaCompanyInfo _CompanyInfo { get; }
        protected abstract string Identifier { get; }
        protected abstract string AuthorNickName { get; }

        #endregion

        #region Constructors

        /// <summary>
        /// BuildContextMenu is virtual-dispatched from here, so overrides run before derived
        /// constructor bodies and must not depend on state those bodies set.
        /// </summary>
        protected IdeaContextMenuControl()
        {
            InitializeComponent();
            BuildContextMenu();
        }

        #endregion

        #region Build Menu

        /// <summary>
        /// Called once from the base constructor; the override decides which items exist and in
        /// what order.
        /// </summary>
        protected abstract void BuildContextMenu();

        /// <summary>
        /// Each subclass decides how and where the built menu is shown.
        /// </summary>
        public abstract void ShowContextMenu(Control control, Point location);

        /// <summary>
        /// These three helpers delegate to ContextMenuSymbolControl, which creates and handles the
        /// items itself.
        /// </summary>
        protected void AddCompanyNameItem(ContextMenuSymbolControl parent)
        {
            parent.AddItem_CompanyNameItem();
        }

        protected void AddOpenInScreenItem(ContextMenuSymbolControl parent)
        {
            parent.AddItem_OpenInScreenItem();
        }

        protected void AddBrokerBuyAndSellItem(ContextMenuSymbolControl parent)
        {
            parent.AddItem_BrokerBuyAndSellItem();
        }

        /// <summary>
        /// The item is tagged with the same feature type that its click handler checks against the
        /// symbol's market.
        /// </summary>
        protected void AddNormalAlertItem(InternalFlatContextMenu parent)
        {
            _ContextMenuSymbol_NormalAlertItem = parent.AddMenuItem(TcTextTranslation.ArabizingFormText("Add Normal Alert",157),
                            Main.CurrentTheme.NormalAlert_16, null, ContextMenuSymbol_AddNormalAlertItem_Click);
            _ContextMenuSymbol_NormalAlertItem.FeatureType = FeatureType.StreamingTicker_limited;
        }

        /// <summary>
        /// Checks run in order and each failure shows a message and stops: authorization for the
        /// market taken from the symbol, then internet connectivity. Only then is the alert dialog
        /// opened, seeded with a value from the quotes snapshot.
        /// </summary>
        private void ContextMenuSymbol_AddNormalAlertItem_Click(object sender, EventArgs e)
        {
            var symbol = _CompanyInfo.Symbol;
            var marketCode = StringSearchUtil.GetMarketAbrvFromSymbol(symbol);

            UnAuthorizedFeatureReason unAuthorizedFeatureReason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.StreamingTicker_limited, marketCode, out unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.StreamingTicker_limited, ParentForm, unAuthorizedFeatureReason, marketCode);
                return;
            }
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error alert", 0), "", TcTextTranslation.ArabizingFormText("you need internet connection to add alerts", 130)), ParentForm, false);
                return;
            }
            // When the snapshot is null or lacks that field, currentValue stays 0 and the alert is
            // still opened with 0.
            ConcurrentDictionary<string, FieldInfo> dic = QuotesTopicService.Instance.GetCompanySnapshot(symbol);
            double currentValue = 0;
            if (dic != null && dic.ContainsKey("24"))
            {
                currentValue = dic["24"].DoubleValue;
            }
            AlertsService.Instance.AddNormalAlert(ParentForm, symbol, currentValue);
        }

        /// <summary>
        /// The true flag and ParentForm are passed to ContextMenuSymbolControl; the watchlist item
        /// is built and handled there.
        /// </summary>
        protected void AddCompanyToWatchListItem(ContextMenuSymbolControl parent)
        {
            parent.AddItem_AddCompanyToWatchlist(true,ParentForm);
        }

        protected void AddOpenIdeaInTickerChartCommunityItem(InternalFlatContextMenu parent)
        {
            _ContextMenuSymbol_OpenIdeaInTickerChartCommunity = parent.AddMenuItem(TcTextTranslation.ArabizingFormText("Open idea in Ticker Chart Community",15), Main.CurrentTheme.Community_ContextMenu_Idea, null,
                            ContextMenuSymbol_OpenIdea_Click);
        }

        /// <summary>
        /// Formats the configured ideas link with the fixed language "en" and Identifier, then
        /// hands the URL to AnalysisService to open. Any exception is logged and swallowed, so a
        /// failure never reaches the UI message loop.
        /// </summary>
        private void ContextMenuSymbol_OpenIdea_Click(object sender, EventArgs e)
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.Analysis_OpenIdea_FromContextMenu, "", "");
                var url = string.Format(AppConfiguration.GetInstance.Links.Link_Community_Portal_Ideas, "en", Identifier);
                AnalysisService.Instance.PrepareLinkToOpenCommunityPortalOnNewThread(url);
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        protected void AddUpdateIdeaItem(InternalFlatContextMenu parent)
        {
            _ContextMenuSymbol_UpdateIdea = parent.AddMenuItem(TcTextTranslation.ArabizingFormText("Update idea", 21), Main.CurrentTheme.Community_ContextMenu_Edit, null,
                        ContextMenuSymbol_UpdateIdea_Click);
        }

        /// <summary>
        /// Opens the publish dialog for this idea, modal and owned by this control; errors are
        /// logged and swallowed.
        /// </summary>
        private void ContextMenuSymbol_UpdateIdea_Click(object sender, EventArgs e)
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.Analysis_UpdateIdea, "", "");
                var publishChartDialog = new PublishChartDialog(Identifier);
                publishChartDialog.ShowDialog(this);
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        protected void AddOpenAuthorProfileInTickerChartCommunityItem(InternalFlatContextMenu parent)
        {
            _ContextMenuSymbol_OpenAuthorProfileInTickerChartCommunity = parent.AddMenuItem(TcTextTranslation.ArabizingFormText("Open author profile in Ticker Chart Community",14), Main.CurrentTheme.Community_ContextMenu_Author, null,
                            ContextMenuSymbol_OpenAuthorProfile_Click);
        }

        /// <summary>
        /// Same pattern as opening the idea, but the profile link is formatted with AuthorNickName.
        /// </summary>
        private void ContextMenuSymbol_OpenAuthorProfile_Click(object sender, EventArgs e)
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.Analysis_OpenAuthorProfile_FromContextMenu, "", "");
                var url = string.Format(AppConfiguration.GetInstance.Links.Link_Community_Portal_PublisherProfile,
                    "en", AuthorNickName);
                AnalysisService.Instance.PrepareLinkToOpenCommunityPortalOnNewThread(url);
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        protected void AddOpenCompanyInTickerChartCommunityItem(InternalFlatContextMenu parent)
        {
            _ContextMenuSymbol_OpenCompanyInTickerChartCommunity = parent.AddMenuItem(TcTextTranslation.ArabizingFormText("Open company in Ticker Chart Community",17), Main.CurrentTheme.Community_ContextMenu_Company, null,
                            ContextMenuSymbol_OpenCompany_Click);
        }

        /// <summary>
        /// Uses _CompanyInfo.CompanyId, so the company info must be set before this item is
        /// clicked.
        /// </summary>
        private void ContextMenuSymbol_OpenCompany_Click(object sender, EventArgs e)
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.Analysis_OpenCompany_FromContextMenu, "", "");
                var url = string.Format(AppConfiguration.GetInstance.Links.Link_Community_Portal_CompanyPage,
                    "en", _CompanyInfo.CompanyId);
                AnalysisService.Instance.PrepareLinkToOpenCommunityPortalOnNewThread(url);
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        protected void AddDeleteIdeaItem(InternalFlatContextMenu parent)
        {
            _ContextMenuSymbol_DeleteIdea = parent.AddMenuItem(TcTextTranslation.ArabizingFormText("Delete idea", 22), Main.CurrentTheme.Community_ContextMenu_Delete, null,
                        ContextMenuSymbol_DeleteIdea_Click);
        }

        /// <summary>
        /// The action is logged before the confirmation, so it is recorded even when the user
        /// declines. Any result other than Yes aborts. On Yes, the delete is started through
        /// PublishChartService with this control passed along.
        /// </summary>
        private void ContextMenuSymbol_DeleteIdea_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.Analysis_DeleteIdea, "", "");
            if (MessageBoxService.ShowMessageBox(
                    new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Remove idea", 0), "", TcTextTranslation.ArabizingFormText("Remove this idea information from Ticker Chart?", 23)), ParentForm, false) != DialogResult.Yes)
                return;
            PublishChartService.Instance.DeleteIdeaOnNewThread(this,Identifier);
        }

        /// <summary>
        /// Built by hand rather than through AddMenuItem, so it has no icon and takes its text
        /// colours and font from the main menu theme.
        /// </summary>
        protected void AddOpenChartItem(InternalFlatContextMenu parent)
        {
            _OpenChartItem = new FlatContextMenuSubItem
            {
                ItemText = TcTextTranslation.ArabizingFormText("Open Chart",119),
                TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
                HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
                TextFont = Main.CurrentTheme.NormalFont
            };
            _OpenChartItem.Click += OpenChartItem_Click;
            parent.MenuItems.Add(_OpenChartItem);
        }

        /// <summary>
        /// Does nothing when the chart center screen has not been initialized.
        /// </summary>
        private void OpenChartItem_Click(object sender, EventArgs e)
        {
            if (ChartCenterScreen.IsInitialized)
            {
                ChartCenterScreen.Instance.ShowChart(_CompanyInfo.Symbol);
            }
        }

        /// <summary>
        /// Same construction as the Open Chart item; only the text and click handler differ.
        /// </summary>
        protected void AddOpenChartInNewTabItem(InternalFlatContextMenu parent)
        {
            _OpenChartInNewTabItem = new FlatContextMenuSubItem
            {
                ItemText = TcTextTranslation.ArabizingFormText("Open Chart In New Tab",120),
                TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor,
                HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter,
                TextFont = Main.CurrentTheme.NormalFont
            };
            _OpenChartInNewTabItem.Click += OpenChartInNewTabItem_Click;
            parent.MenuItems.Add(_OpenChartInNewTabItem);
        }

        /// <summary>
        /// Wraps the symbol in NewChartCenterTabParams so the chart opens in a new tab instead of
        /// the current one.
        /// </summary>
        private void OpenChartInNewTabItem_Click(object sender, EventArgs e)
        {
            if (ChartCenterScreen.IsInitialized)
            {
                ChartCenterScreen.Instance.ShowChartInNewTab(new NewChartCenterTabParams(_CompanyInfo.Symbol));
            }
        }

        #endregion

        #region IContextMenuInfo

        /// <summary>
        /// Returns null when no company info is available.
        /// </summary>
        public string GetCompanySymbol()
        {
            return _CompanyInfo?.Symbol;
        }

        /// <summary>
        /// Always reports no auto-link, even though GetAutoLink below reads the active screen's
        /// real setting.
        /// </summary>
        public AutoLinkColor GetAutoLinkColor()
        {
            return AutoLinkColor.NoAutoLink;
        }

        /// <summary>
        /// This menu never supplies a price, so callers get null.
        /// </summary>
        public string GetCompanyPrice()
        {
            return null;
        }
        /// <summary>
        /// Finds the screen behind the active form; with none it reports no auto-link. The explicit
        /// cast requires the screen to be a DockContent.
        /// </summary>
        protected AutoLinkColor GetAutoLink()
        {
            var screen = TcAppSharedMethods.GetActiveScreen(Form.ActiveForm);
            if (screen == null)
            {
                return AutoLinkColor.NoAutoLink;
            }
            return ((DockContent)screen).AutoLink;
        }

        /// <summary>
        /// Maps each coloured auto-link to its theme image; NoAutoLink and any other value give
        /// null.
        /// </summary>
        protected Image GetAutoLinkImage()
        {
            var autoLink = GetAutoLink();
            switch (autoLink)
            {
                case AutoLinkColor.AutoLinkGreen:
                    return Main.CurrentTheme.DockPanel_AutoLink_Green;
                case AutoLinkColor.AutoLinkRed:
                    return Main.CurrentTheme.DockPanel_AutoLink_Red;
                case AutoLinkColor.AutoLinkBlue:
                    return Main.CurrentTheme.DockPanel_AutoLink_Blue;
                case AutoLinkColor.AutoLinkBrown:
                    return Main.CurrentTheme.DockPanel_AutoLink_Brown;
                case AutoLinkColor.AutoLinkYellow:
                    return Main.CurrentTheme.DockPanel_AutoLink_Yellow;
            }
            return null;

        }

        /// <summary>
        /// These members have no watchlist or grid to report, so they return null or do nothing.
        /// </summary>
        public string GetWatchListID()
        {
            return null;
        }
        public FenvoVo.CustomControls.CustomGridControl.CustomGrid GetGrid()
        {
            return null;
        }
        public void SelectWatchlist(string watchlistID)
        {
        }

        public List<string> GetSelectedSymbols()
        {
            return null;
        }

        #endregion

        #region Events

        #region Overrides
        
        private IContainer components = null;

        /// <summary>
        /// Disposes the designer container and then lets the base class release the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #endregion

        #region Designer code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(21, 21);

        }
        #endregion
    }
}
