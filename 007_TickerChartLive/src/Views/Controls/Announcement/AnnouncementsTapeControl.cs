/*
 * Shows a scrolling announcements tape for one selected watchlist, plus a fixed icon that opens a
 * popup listing all current announcements. An AnnouncementTapeAnimatedContent, built with this
 * control as its owner, handles scrolling, drawing and clicks on the moving content. This class
 * keeps the selected watchlist ID in its settings object, resolves it to symbols through
 * WatchlistsService and repaints. The icon's hit rectangle is recomputed during each paint and
 * then reused by the mouse handlers, gated by a flag that AnnouncementChanged refreshes. The
 * control subscribes to watchlist changes at construction and unsubscribes when disposed, and its
 * context menu picks a watchlist, changes tape speed or hides the tape.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common;
using Common.Market;
using Common.ServerLogger;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.Toolbar;
using FenvoVo.MovableToolbar;
using FenvoVo.ToolTips;
using TickerChartDocking.Docking;
using TickerChartLive.Services.Announcements;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Views.Screens.TickerChartMDI;
using TickerChartLive.Views.ToolTips.Announcements;
using TickerChartLive_Properties;
using static Common.DrawingUtils;
using static Common.GlobalFlags;

namespace TickerChartLive.Views.Controls.Announcement
{
    public class AnnouncementsTapeControl : CustomToolbar, IContextMenuInfo, IWatchlistSubscriber
    {
        /// <summary>
        /// Backing field for Properties; the constructor fills it directly and then calls
        /// ResetWatchlist itself, so the setter's side effect is not needed there.
        /// </summary>
        private ApplicationPropertiesAnnouncementsTapeSettings _Properties;

        /// <summary>
        /// Width left for the tape beside the icon, read from the rectangle stored by the most
        /// recent paint. Example, left-to-right, Width 800 and a 16-pixel icon image: the
        /// rectangle's Left is 800-16-10 = 774, so the result is 800-774-10 = 16; with no
        /// announcements it is 800-10 = 790. In Arabic mode it is the rectangle's Right minus 10,
        /// or 10 with no announcements.
        /// </summary>
        public int NonAnimatedPorstionSize
        {
            get
            {
                if (IsArabic)
                    return _announcementsExist ? _announcementsNonAnimatedPorstion.Right - 10 : 10;
                return _announcementsExist ? Width - _announcementsNonAnimatedPorstion.Left - 10 : Width - 10;
            }
        }
        /// <summary>
        /// Owns scrolling, drawing and click handling for the moving part of the tape; most
        /// handlers here forward to it.
        /// </summary>
        private AnnouncementTapeAnimatedContent _announcementsTapeAnimatedControl;
        /// <summary>
        /// Used only to draw the icon and supply its tooltip; it gets no click handler, because
        /// clicks are hit-tested against _announcementsNonAnimatedPorstion in
        /// Announcement_Activated.
        /// </summary>
        private FlatToolbarItem _announcementPanelInfo;

        /// <summary>
        /// SetWatchlist clears this list and then replaces it with a new one, so a caller holding
        /// the earlier list sees it emptied and no longer updated.
        /// </summary>
        private List<string> _WatchlistSymbols;
        /// <summary>
        /// Tracks whether the pointer is over the icon so its tooltip is shown once per entry
        /// rather than on each move.
        /// </summary>
        private bool _isHoveredAnnouncementPanelInfo;
        /// <summary>
        /// Icon hit area, set in DoPaintMe only while announcements exist; otherwise it keeps its
        /// last value, which the mouse handlers ignore because they test _announcementsExist first.
        /// </summary>
        private Rectangle _announcementsNonAnimatedPorstion;
        /// <summary>
        /// Taken from the theme once in the constructor, so a later theme change does not reach
        /// these two colors.
        /// </summary>
        private Color _PanelInfoHoverBackgroundColor;
        private Color _PanelInfoHoverBorderColor;


        /// <summary>
        /// Reports a fixed width of 1200 whatever the current Width is, together with the live
        /// height.
        /// </summary>
        public override Size ActualSize => new Size(1200, Height);

        public ApplicationPropertiesAnnouncementsTapeSettings Properties
        {
            get => _Properties;
            // Assigning settings re-validates their watchlist: ResetWatchlist may replace an
            // unknown ID with the first market's before the tape is reloaded.
            set
            {
                _Properties = value;
                ResetWatchlist();
            }
        }

        /// <summary>
        /// True when the selected watchlist has at least one announcement; set only by
        /// AnnouncementChanged and used to decide whether the icon is drawn and hit-tested.
        /// </summary>
        private bool _announcementsExist;
        private ContextMenuSymbolControl _AnnouncementsContextMenu;
        private FlatContextMenuSubItem _AnnouncementCompanyName;
        private FlatContextMenuSubItem _TapeSpeed;
        private FlatContextMenuSubItem _HideTape;
        private IContainer components;

        public AnnouncementsTapeControl()
        {
            _PanelInfoHoverBackgroundColor = ObtaRia.Main.CurrentTheme.TickerTape_Hover_BackgroundColor;
            _PanelInfoHoverBorderColor = ObtaRia.Main.CurrentTheme.TickerTape_Hover_BorderColor;

            // InitializeComponent also hooks Disposed, which later unsubscribes from
            // WatchlistsService and disposes the animated content.
            InitializeComponent();

            if (IsArabic)
                RightToLeft = RightToLeft.Yes;

            // Must be created before ResetWatchlist below, because SetWatchlist pauses and reloads
            // it.
            _announcementsTapeAnimatedControl = new AnnouncementTapeAnimatedContent(this);

            /// announcement panel
            _announcementPanelInfo = new FlatToolbarItem();
            _announcementPanelInfo.ItemText = "";
            _announcementPanelInfo.ItemTooltip =
                TcTextTranslation.ArabizingFormText(Resource_ToolBar.AnnouncementsToolBar_Vertical_PanelInfo_ToolTipText, Resource_ToolBar.ResourceManager);
            _announcementPanelInfo.ItemImage = ObtaRia.Main.CurrentTheme
                .AnnouncementCompany_ShowAllNews;
            _announcementPanelInfo.RightToLeft = RightToLeft;
            _announcementPanelInfo.ImageAlign = ContentAlignment.MiddleCenter;
            // Needs a list before ResetWatchlist runs, since SetWatchlist clears it first.
            WatchlistSymbols = new List<string>();
            // Registered before the first load; callbacks arrive through the IWatchlistSubscriber
            // members further down.
            WatchlistsService.Instance.RegisterSubscriber(this);

            // Fresh settings are validated by ResetWatchlist, which falls back to the first
            // market's ID when theirs is empty or unknown.
            _Properties = new ApplicationPropertiesAnnouncementsTapeSettings();
            ResetWatchlist();

            BuildContextMenu();

            // Every mouse click goes to Announcement_Activated, which decides between the icon and
            // the moving content.
            MouseClick += Announcement_Activated;
            SizeChanged += AnnouncementsTapeControl_SizeChanged;
        }

        public List<string> WatchlistSymbols
        {
            get => _WatchlistSymbols; private set => _WatchlistSymbols = value;
        }

        /// <summary>
        /// Clearing the hover flag on leave makes re-entering the icon show its tooltip again.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            _isHoveredAnnouncementPanelInfo = false;
            _announcementsTapeAnimatedControl.OnMouseLeave(e);
            HideTooltip();
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // The tooltip is forced only on the transition into the icon; moving inside it keeps
            // the flag true and does nothing more. Moves are always passed on to the animated
            // content, over the icon or not.
            if (_announcementsExist && _announcementsNonAnimatedPorstion.Contains(e.X, e.Y))
            {
                if (!_isHoveredAnnouncementPanelInfo)
                {
                    _isHoveredAnnouncementPanelInfo = true;

                    ForceShowToolTip(_announcementPanelInfo, RectangleToScreen(_announcementPanelInfo.ClientRect));
                }
            }
            else
                _isHoveredAnnouncementPanelInfo = false;

            _announcementsTapeAnimatedControl.OnMouseMove(e);

        }


        protected override void OnPaint(PaintEventArgs e)
        {
            paintMe(this,e);
        }


        /// <summary>
        /// Draws in layers: theme background over the whole client area, then the animated tape,
        /// then the icon on top when announcements exist.
        /// </summary>
        public override void DoPaintMe(PaintEventArgs e)
        {
            using (var backgroundBrush = new SolidBrush(ObtaRia.Main.CurrentTheme.TickerTape_BackgroundColor))
                e.Graphics.FillRectangle(backgroundBrush, new Rectangle(0, 0, Width, Height));

            _announcementsTapeAnimatedControl.DoPaintMe(e);

            /// announcements Panel
            if (!_announcementsExist)
                return;
            // A 26x26 box two pixels from the top, its left edge the image width plus 10 pixels in
            // from the right edge; for example, Width 800 and a 16-pixel image give x = 774.
            _announcementsNonAnimatedPorstion = new Rectangle(
                Width - _announcementPanelInfo.ItemImage.Width - 10,
                2,
                26,
                26);

            // rtl is applied with the right-to-left flag and client rectangle before the box is
            // stored, and the stored result is what mouse hit-tests use until the next paint.
            _announcementsNonAnimatedPorstion = rtl(RightToLeft == RightToLeft.Yes, _announcementsNonAnimatedPorstion, ClientRectangle);

            _announcementPanelInfo.Location = _announcementsNonAnimatedPorstion.Location;
            // The hover flag selects the highlighted look; the same theme background color is
            // passed in both color slots.
            _announcementPanelInfo.DrawMenuItem(e.Graphics,
                _announcementsNonAnimatedPorstion, _isHoveredAnnouncementPanelInfo, true, false, _PanelInfoHoverBackgroundColor
                , _PanelInfoHoverBackgroundColor, _PanelInfoHoverBorderColor);
        }

        /// <summary>
        /// Showing only repaints; the tape content is not reloaded here.
        /// </summary>
        public void OnShowToolbar()
        {
            Invalidate();
        }


        /// <summary>
        /// Hiding is forwarded to the animated content; this control keeps its settings and its
        /// subscription.
        /// </summary>
        public void OnHideToolbar()
        {
            _announcementsTapeAnimatedControl.OnHideToolbar();
        }

        private void AnnouncementsTapeControl_SizeChanged(object sender, EventArgs e)
        {
            // Size changes during a drag are skipped, so the announcements are not refilled on
            // every intermediate size.
            if (IsCurrentlyDragging)
                return;
            _announcementsTapeAnimatedControl.FillAnnouncements();
        }

        /// <summary>
        /// Reloads the tape for _Properties.WatchlistID. The tape is paused and the symbol list
        /// emptied first; with a null or empty ID the method stops there, leaving the tape paused
        /// with no symbols and no repaint. Otherwise the watchlist's symbols become the new list
        /// and the animated content reloads its announcements.
        /// </summary>
        private void SetWatchlist()
        {
            _announcementsTapeAnimatedControl.IsPaused = true;
            WatchlistSymbols.Clear();
            if (string.IsNullOrEmpty(_Properties.WatchlistID))
                return;
            WatchlistSymbols = WatchlistsService.Instance
                .GetWatchlist(_Properties.WatchlistID)
                .ToSymbols();
            _announcementsTapeAnimatedControl.SetAnnouncements();
            Invalidate();
        }

        /// <summary>
        /// Recomputes whether the selected watchlist has any announcements, which shows or removes
        /// the icon on the next paint.
        /// </summary>
        public void AnnouncementChanged()
        {
            _announcementsExist = _announcementsTapeAnimatedControl.GetSelectedWatchlistAnnouncementsDictionary().Count > 0;
            Invalidate();
        }
        /// <summary>
        /// Keeps the ID when it still names an existing market; otherwise falls back to the first
        /// market's Abrv, or null when there are none. Example: the stored ID names a deleted
        /// watchlist and markets are [A, B], so the ID becomes A's Abrv and the tape reloads for A.
        /// </summary>
        public void ResetWatchlist()
        {
            if (!IsSelectedWatchlistAlreadyExist(_Properties.WatchlistID))
                _Properties.WatchlistID = WatchlistsService.Instance.GetAllMarkets().Count > 0
                    ? WatchlistsService.Instance.GetAllMarkets()[0].Abrv
                    : null;
            SetWatchlist();
        }

        /// <summary>
        /// Null or empty IDs count as missing; otherwise the ID is matched exactly against each
        /// market's Abrv.
        /// </summary>
        private bool IsSelectedWatchlistAlreadyExist(string selectedWatchlistID)
        {
            if (string.IsNullOrEmpty(selectedWatchlistID))
                return false;
            return
                WatchlistsService.Instance.GetAllMarkets()
                    .Any(curWatchlist => curWatchlist.Abrv == selectedWatchlistID);
        }

        /// <summary>
        /// Attached to Disposed in InitializeComponent; it undoes the registration made in the
        /// constructor and releases the animated content.
        /// </summary>
        public void AnnouncementsTapeControl_Disposed(object sender, EventArgs e)
        {
            WatchlistsService.Instance.RemoverSubscriber(this);
            _announcementsTapeAnimatedControl.OnDispose();
        }

        /// <summary>
        /// Builds the menu once. The first item's submenu is left empty here and rebuilt on each
        /// opening. The three speed sub-items carry their NewsTapeSpeed value as Tag, which both
        /// the opening handler and AnnouncementsTapeSpeed_Activated read back.
        /// </summary>
        private void BuildContextMenu()
        {
            _AnnouncementsContextMenu = new ContextMenuSymbolControl(175, this);
            _AnnouncementsContextMenu.Opening += AnnouncementsContextMenu_Opening;
            ContextMenuStrip = _AnnouncementsContextMenu;

            _AnnouncementCompanyName = _AnnouncementsContextMenu.AddMenuItem(
                TcTextTranslation.ArabizingFormText(Resource_ToolBar.AnnouncementsToolBar_Vertical_PanelInfo_ContextMenu_CompanyName, Resource_ToolBar.ResourceManager), null);

            /// tape speed item
            _TapeSpeed = _AnnouncementsContextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText(Resource_ToolBar.AnnouncementsToolBar_Vertical_TapeSpeed_ContextMenu_TapeSpeed, Resource_ToolBar.ResourceManager), null);

            _TapeSpeed.AddMenuSubItemWithoutImageSpacing(
                TcTextTranslation.ArabizingFormText(Resource_ToolBar.AnnouncementsToolBar_Vertical_TapeSpeed_ContextMenu_Fast, Resource_ToolBar.ResourceManager),
                NewsTapeSpeed.Fast, AnnouncementsTapeSpeed_Activated);
            _TapeSpeed.AddMenuSubItemWithoutImageSpacing(
                TcTextTranslation.ArabizingFormText(Resource_ToolBar.AnnouncementsToolBar_Vertical_TapeSpeed_ContextMenu_Medium, Resource_ToolBar.ResourceManager),
                NewsTapeSpeed.Medium, AnnouncementsTapeSpeed_Activated);
            _TapeSpeed.AddMenuSubItemWithoutImageSpacing(
                TcTextTranslation.ArabizingFormText(Resource_ToolBar.AnnouncementsToolBar_Vertical_TapeSpeed_ContextMenu_Slow, Resource_ToolBar.ResourceManager),
                NewsTapeSpeed.Slow, AnnouncementsTapeSpeed_Activated);

            _AnnouncementsContextMenu.AddSeparator();

            _HideTape = _AnnouncementsContextMenu.AddMenuItem(
                TcTextTranslation.ArabizingFormText(Resource_ToolBar.AnnouncementsToolBar_Vertical_TapeSpeed_ContextMenu_HideTape, Resource_ToolBar.ResourceManager),
                ObtaRia.Main.CurrentTheme.DeleteImage,
                null, HideTape_Activated);
        }

        private void AnnouncementsContextMenu_Opening(object sender, CancelEventArgs e)
        {
            // Rebuilt on each opening so the list reflects watchlists added or removed since the
            // last one.
            FillWatchlists(_AnnouncementCompanyName);

            // Every drop-down item under the speed entry is cast to NewsTapeSpeed, so only tagged
            // speed items may be added there; the item equal to the saved speed is checked and the
            // others are cleared.
            foreach (FlatContextMenuSubItem curSpeedItem in _TapeSpeed.MenuItems.getDropDownItems())
                curSpeedItem.Checked = (NewsTapeSpeed)curSpeedItem.Tag == _Properties.Speed;
        }

        /// <summary>
        /// Clears parentItem and adds one entry per market, each tagged with its Abrv; an entry is
        /// checked when its tag equals the stored ID.
        /// </summary>
        private void FillWatchlists(FlatContextMenuSubItem parentItem)
        {
            parentItem.MenuItems.Clear();
            foreach (var watchlistControl in WatchlistsService.Instance.GetAllMarkets())
            {
                var watchlist = new FlatContextMenuSubItem();
                watchlist.RemoveImageSpacing();

                watchlist.ItemText = watchlistControl.Name;
                watchlist.Tag = watchlistControl.Abrv;
                watchlist.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                watchlist.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
                watchlist.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;

                watchlist.Checked = string.Equals(ConversionUtils.ToString(watchlist.Tag), _Properties.WatchlistID);
                watchlist.Click += Market_Click;

                parentItem.MenuItems.Add(watchlist);
            }
        }

        /// <summary>
        /// Stores the chosen entry's Abrv as the new ID, writes the application properties, then
        /// reloads the tape; any exception is logged rather than thrown into the menu.
        /// </summary>
        private void Market_Click(object sender, EventArgs e)
        {
            try
            {
                var dd = (FlatContextMenuSubItem)sender;
                _Properties.WatchlistID = ConversionUtils.ToString(dd.Tag);

                clsPropertiesReadWrite.WriteApplicationProperties(ref ApplicationStateService.Instance.ApplicationProperties);
                
                SetWatchlist();
            }
            catch (System.Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Entries without a Tag are ignored. The speed is applied through the animated content
        /// before the application properties are written.
        /// </summary>
        private void AnnouncementsTapeSpeed_Activated(object sender, EventArgs e)
        {
            try
            {
                if (((FlatContextMenuSubItem)sender).Tag == null)
                    return;
                var tag = (NewsTapeSpeed)((FlatContextMenuSubItem)sender).Tag;

                _announcementsTapeAnimatedControl.OnTapeSpeedChanged(tag);
                
                clsPropertiesReadWrite.WriteApplicationProperties(ref ApplicationStateService.Instance.ApplicationProperties);
            }
            catch (System.Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Hides the tape through the docking holder of the MDI's announcements tape control, not
        /// of this instance. It then repaints that docked area, stops the animated content and
        /// confirms with a message box on the main form.
        /// </summary>
        public void HideTape_Activated(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.AnnouncementClosed, "", "");
            MDI.Instance.ToolBarManager.GetHolder(MDI.Instance._AnnouncementsTapeControl)
                .Shown = false;
            MDI.Instance.ToolBarManager.GetHolder(MDI.Instance._AnnouncementsTapeControl)
                .PreferredDockedArea.InvaildateArea();
            OnHideToolbar();

            MessageBoxService.ShowMessageBox(new SuccessMessageBoxParams(TcTextTranslation.ArabizingFormText(Resource_Marketplace.ToolbarClosed_MessageHeader, Resource_Marketplace.ResourceManager),
                "", TcTextTranslation.ArabizingFormText(Resource_Marketplace.ToolbarClosed_MessageContent, Resource_Marketplace.ResourceManager)),
                TcAppSharedMethods.MainForm);
        }

        /// <summary>
        /// The action is logged for every click. A click inside the icon, while announcements
        /// exist, opens the all-announcements popup filled with the selected watchlist's
        /// announcements and anchored to the icon. Any other click goes to the animated content
        /// with the original sender and arguments.
        /// </summary>
        private void Announcement_Activated(object sender, MouseEventArgs e)
        {
            HideTooltip();
            ServerLogger.Instance.LogAction(ServerLogMessageType.AnnouncementOpenedInDialog, "", "");
            if (_announcementsExist && _announcementsNonAnimatedPorstion.Contains(e.Location))
            {
                AllAnouncementsToolTip.Instance.Announcements = _announcementsTapeAnimatedControl.GetSelectedWatchlistAnnouncementsDictionary();
                ToolTipService.Instance.Show(AllAnouncementsToolTip.Instance,
                    this,
                    RectangleToScreen(_announcementsNonAnimatedPorstion));
            }
            else
                _announcementsTapeAnimatedControl.AnnouncementClicked(sender, e);


        }


        #region IContextMenuInfo Members

        /// <summary>
        /// The tape has no single company, so symbol, price, grid and selected symbols are all
        /// null; only the watchlist ID is supplied.
        /// </summary>
        public string GetCompanySymbol()
        {
            return null;
        }

        public AutoLinkColor GetAutoLinkColor()
        {
            /// Anouncement Tape don't use auto link, so color shoud be Noting
            return AutoLinkColor.Noting;
        }

        public string GetCompanyPrice()
        {
            return null;
        }

        /// <summary>
        /// Gives the shared context menu the watchlist the tape shows.
        /// </summary>
        public string GetWatchListID()
        {
            return Properties.WatchlistID;
        }

        public CustomGrid GetGrid()
        {
            return null;
        }

        #endregion

        #region IWatchlistSubscriber

        /// <summary>
        /// Selection and additions elsewhere leave the tape unchanged.
        /// </summary>
        public void SelectWatchlist(string watchlistID)
        { }

        public void WatchlistAdded(string lWatchlistID)
        { }

        /// <summary>
        /// Reloads only when the edited watchlist is the one shown.
        /// </summary>
        public void WatchlistUpdated(string lWatchlistID)
        {
            if (Properties.WatchlistID == lWatchlistID)
                SetWatchlist();
        }

        /// <summary>
        /// Acts only when the shown watchlist is deleted; if any markets remain it reloads with the
        /// stored ID as is, and with none it leaves the tape as it was.
        /// </summary>
        public void WatchlistDeleted(string lWatchlistID)
        {
            if (Properties.WatchlistID != lWatchlistID)
                return;
            if (WatchlistsService.Instance.GetAllMarkets().Count > 0)
                SetWatchlist();
        }

        /// <summary>
        /// Sets the ID without the existence check that ResetWatchlist makes, then reloads; a null
        /// or empty ID leaves the tape paused and empty.
        /// </summary>
        public void SetWatchlist(string watchlistID)
        {
            Properties.WatchlistID = watchlistID;
            SetWatchlist();
        }

        #endregion

        public List<string> GetSelectedSymbols()
        {
            return null;
        }

        /// <summary>
        /// base.Dispose raises Disposed, which runs AnnouncementsTapeControl_Disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            Disposed += AnnouncementsTapeControl_Disposed;
        }
    }
}
