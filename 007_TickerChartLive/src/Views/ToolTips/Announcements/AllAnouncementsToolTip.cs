/*
 * Shows a borderless popup window that lists announcements above its host, created on first use
 * and reused until it is disposed. The constructor builds the list control and a full-size loading
 * panel, shows the loading image and registers with the announcements service; disposal
 * unregisters it. Callers set Announcements before the tooltip appears, and HandleToolTipOnShown
 * fills the list from that dictionary and then hides the loading image. Of the subscriber
 * callbacks, only the refresh notification does anything.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.ToolTips;
using TickerChartLive.Services.Announcements;
using TickerChartLive.Views.Controls.Announcement;
using TickerChartLive.Views.Controls.Announcement.ContextMenu;
using static ObtaRia.Main;

namespace TickerChartLive.Views.ToolTips.Announcements
{
    public class AllAnouncementsToolTip : CustomToolTipBase, IAnnouncementsSubsrciber
    {
        #region private fields

        /// <summary>
        /// Single shared window, handed out by Instance and replaced once it has been disposed.
        /// </summary>
        private static AllAnouncementsToolTip _instance;
        private Dictionary<string, AnnouncementInfo> _allAnnouncements;
        private AnnouncementContextMenusHandler _contextMenuHandler;
        private AnnouncementContainerControl _announcementsToolTipList;
        private CustomLoadingPanel _loadingPanel;
#endregion

        #region overriden properties

        public override ToolTipType ToolTipType
        {
            get
            {
                return ToolTipType.AllAnouncements;
            }
        }
        #endregion

        #region public properties

        public static AllAnouncementsToolTip Instance
        {
            get
            {
                // A disposed form cannot be shown again, so a fresh instance is built in that case
                // instead of returning the dead one.
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new AllAnouncementsToolTip();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Read only when the tooltip is shown, so it must be assigned before that to appear in the
        /// list.
        /// </summary>
        public Dictionary<string, AnnouncementInfo> Announcements
        {
            get
            {
                return _allAnnouncements;
            }
            set
            {
                _allAnnouncements = value;
            }
        }
        #endregion

        #region constructor
        /// <summary>
        /// Private so every caller goes through Instance and shares one window and one service
        /// registration.
        /// </summary>
        private AllAnouncementsToolTip()
        {
            Alignment = ToolTipAlignment.AboveHostRight;
            IsClosedOnlyOnMouseClick = true;

            InitDesigner();
            // Paired with the unregistration in the Disposed handler, so the service does not keep
            // notifying a disposed form.
            AnnouncementsService.Instance.RegisterSubscriber(this);
            Paint += AllAnouncementsToolTip_Paint;
            Disposed += AllAnouncementsToolTip_Paint_Disposed;
            ShowLoadingImage();
        }
#endregion

        #region private methods

        private void InitDesigner()
        {
            SuspendLayout();
            ClientSize = new System.Drawing.Size(450, 700);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.None;
            Name = nameof(AllAnouncementsToolTip);
            Size = ClientSize;
            ShowInTaskbar = false;
            ShowIcon = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = CurrentTheme.DockPanel_FloatWindow_ActiveBackColor;

            _contextMenuHandler = new AnnouncementContextMenusHandler();

            _announcementsToolTipList = new AnnouncementContainerControl();
            // The list is two pixels smaller than the form and placed at (1,1): on the 450 by 700
            // form it is 448 by 698, leaving a one-pixel frame for the border drawn in Paint.
            _announcementsToolTipList.Size = new Size(Width - 2, Height - 2);
            _announcementsToolTipList.ShowMoreAnnouncementsOption = true;
            _announcementsToolTipList.ShowPaginationBar = false;
            _announcementsToolTipList.AutoAdjustHeight = false;
            _announcementsToolTipList.Location = new Point(1, 1);
            _announcementsToolTipList.BackColor = CurrentTheme.ChildForm_BackColor;
            _announcementsToolTipList.AnnouncementContextMenuOnOpeningRequested += _contextMenuHandler.AnnouncementContextMenu_Opening;

            Controls.Add(_announcementsToolTipList);

            // Docked to fill the client area; its loading image is switched on in the constructor
            // and off once the list is filled.
            _loadingPanel = new CustomLoadingPanel();
            _loadingPanel.Location = new Point(0, 0);
            _loadingPanel.Dock = DockStyle.Fill;
            Controls.Add(_loadingPanel);

            ResumeLayout(true);
        }
        private void AllAnouncementsToolTip_Paint(object sender, PaintEventArgs e)
        {
            Pen pen = new Pen(CurrentTheme.DockPanel_FloatWindow_ActiveBorderColor);
            try
            {
                // DrawRectangle covers width plus one pixels, so Width - 1 keeps the right and
                // bottom edges inside the form: 0 to 449 on a 450-wide window.
                e.Graphics.DrawRectangle(pen, new Rectangle(0, 0, Width - 1, Height - 1));
            }
            finally
            {
                if (pen != null)
                    pen.Dispose();
            }
        }

        private void AllAnouncementsToolTip_Paint_Disposed(object sender, EventArgs e)
        {
            AnnouncementsService.Instance.UnRegisterSubscriber(this);
        }
        #endregion

        #region overriden methods

        /// <summary>
        /// Fills the list only when shown, with no second argument, and only then removes the
        /// loading image.
        /// </summary>
        public override void HandleToolTipOnShown()
        {
            _announcementsToolTipList.FillAnnouncements(Announcements, null);
            HideLoadingImage();
        }

        public override void HandleToolTipBeforeShown()
        {
        }
        #endregion

        #region private methods

        private void ShowLoadingImage()
        {
            _loadingPanel.ShowLoadingImage();
        }

        private void HideLoadingImage()
        {
            _loadingPanel.HideLoadingImage();
        }
        #endregion

        #region IAnnouncementsSubsrciber implementation
        public void AnnouncementAdded(AnnouncementInfo announcementInfo)
        {
        }

        public void AnnouncementDeleted(AnnouncementInfo announcementInfo)
        {
        }

        public void AnnouncementUpdated(AnnouncementInfo announcementInfo)
        {
        }

        public void AnnouncementsDeleted()
        {
        }

        public void AnnoucemenentsViewed(string companySymbol)
        {
        }

        /// <summary>
        /// The one subscriber callback that acts, redrawing the existing list without reloading the
        /// dictionary.
        /// </summary>
        public void AnnoucementsRefresh()
        {
            _announcementsToolTipList.Refresh();
        }
        #endregion
    }
}
