/*
 * Abstract base for announcement context menus. It holds the AnnouncementInfo the menu is opened
 * for, offers helpers that add the history item, a separator and the website item to _contextMenu,
 * and re-raises their clicks through public handler fields with the control itself as sender.
 * Subclasses must create _contextMenu in their constructors before calling these helpers. Callers
 * set AnnouncementInfo before ShowContextMenu so opening logic and the IContextMenuInfo answers
 * see the right announcement.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using TickerChartDocking.Docking;
using TickerChartLive.Services.Announcements;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.Announcement.ContextMenu
{
    public abstract class AnnouncementContextMenuControl : UserControl , IContextMenuInfo
    {
        /// <summary>
        /// Plain delegate fields rather than events; a subscriber receives this control as sender
        /// and reads AnnouncementInfo from it.
        /// </summary>
        public EventHandler ViewCompanyAnnouncementsOnClick;
        public EventHandler ViewAnnouncementInTorrotraWebsiteOnClick;

        private AnnouncementInfo _announcementInfo;
        public AnnouncementInfo AnnouncementInfo
        {
            get => _announcementInfo;
            set => _announcementInfo = value;
        }

        /// <summary>
        /// Created by each subclass; the Add helpers and ShowContextMenu dereference it, so it must
        /// be set before they run.
        /// </summary>
        internal ContextMenuSymbolControl _contextMenu;
        /// <summary>
        /// These stay null unless the matching helper runs, and subclasses test that to know
        /// whether company options were added.
        /// </summary>
        protected FlatContextMenuSubItem _ViewCompanyAnnouncementsItem;
        protected FlatMenuStripSeparator _ViewCompanyAnnouncementsSeparatorItem;
        protected FlatContextMenuSubItem _ViewAnnouncementInTorrotraWebsiteItem;
        private IContainer components;

        protected AnnouncementContextMenuControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds the announcements-history item; its click is forwarded to
        /// ViewCompanyAnnouncementsOnClick.
        /// </summary>
        protected void AddCompanyOptionsItems()
        {
            _ViewCompanyAnnouncementsItem =
                _contextMenu.AddMenuItem(
                    TcTextTranslation.ArabizingFormText("Announcements History"),
                    ObtaRia.Main.CurrentTheme.MarketAlarms_ActionsEdit_Image,
                    null, ViewCompanyAnnouncements_Click);
        }

        /// <summary>
        /// Kept in a field so a subclass can hide the separator together with the history item.
        /// </summary>
        protected void AddViewCompanyAnnouncementSeperatorItem()
        {
            _ViewCompanyAnnouncementsSeparatorItem = _contextMenu.AddSeparator();
        }

        /// <summary>
        /// Adds the website item, whose click is forwarded to
        /// ViewAnnouncementInTorrotraWebsiteOnClick.
        /// </summary>
        protected void ViewAnnouncementInTorrotraWebsiteItem()
        {
            _ViewAnnouncementInTorrotraWebsiteItem =
                _contextMenu.AddMenuItem(
                    TcTextTranslation.ArabizingFormText(
                        "View Announcement in Torrotra Site"
                    ),
                    ObtaRia.Main.CurrentTheme.MarketAlarms_ActionsEdit_Image,
                    null, ViewAnnouncementInTorrotraWebsite_Click);
        }

        private void ViewAnnouncementInTorrotraWebsite_Click(object sender, EventArgs e)
        {
            ViewAnnouncementInTorrotraWebsiteOnClick?.Invoke(this, e);
        }

        public void ShowContextMenu(Control control, Point location)
        {
            _contextMenu.Show(control, location);
        }

        private void ViewCompanyAnnouncements_Click(object sender, EventArgs e)
        {
            ViewCompanyAnnouncementsOnClick?.Invoke(this, e);
        }

        #region IContextMenuInfo Members

        /// <summary>
        /// Null when no announcement is set or its category is All, otherwise the announcement's
        /// Symbol; for example, a company announcement gives its Symbol and a category-All one
        /// gives null.
        /// </summary>
        public string GetCompanySymbol()
        {
            if (AnnouncementInfo == null || AnnouncementInfo.AnnouncementsCategory == AnnouncementsCategory.All)
                return null;
            return AnnouncementInfo.Symbol;
        }

        public AutoLinkColor GetAutoLinkColor()
        {
            return AutoLinkColor.Noting;
        }

        public string GetCompanyPrice()
        {
            return null;
        }

        public string GetWatchListID()
        {
            return null;
        }

        public CustomGrid GetGrid()
        {
            return null;
        }


        #endregion

        #region IWatchlistSubscriber

        public void SelectWatchlist(string watchlistID)
        {
        }


        #endregion

        public System.Collections.Generic.List<string> GetSelectedSymbols()
        {
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Minimal designer setup: a component container released in Dispose and a 21x21 client
        /// size.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(21, 21);
        }
    }
}
