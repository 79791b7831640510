/*
 * Shows the announcements for a chart item in a bordered popup that is reused through a single
 * cached instance. The constructor builds the announcement container and a loading panel, then
 * shows the loading image. When the control loads, the container is filled from
 * TickAnnouncementNodes, so that dictionary must be assigned before the popup loads. Its size is
 * then capped and the popup's height is fitted to it. The Paint handler draws a one-pixel theme
 * border around the edge.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services.Announcements;
using TickerChartLive.Views.Controls.Announcement.ContextMenu;
using ObtaRia;
using FenvoVo.CustomControls;
using FenvoVo.ToolTips;

namespace TickerChartLive.Views.Controls.Announcement
{
    internal class ChartAnnouncementsToolTip : CustomToolTipBase
    {
        /// <summary>
        /// Shared instance; Instance replaces it when it is null or disposed, so a closed and
        /// disposed popup is rebuilt on the next request.
        /// </summary>
        private static ChartAnnouncementsToolTip _instance = null;
        private Dictionary<string, AnnouncementInfo> _announcementNodes;
        AnnouncementContextMenusHandler _contextMenuHandler;

        AnnouncementContainerControl _announcementsContainer;
        CustomLoadingPanel _customLoadingPanel;
        public override ToolTipType ToolTipType
        {
            get
            {
                return ToolTipType.ChartAnnnouncementsToolTip;
            }
        }

        public static ChartAnnouncementsToolTip Instance
        {
            get
            {
                // A rebuilt instance starts with a null TickAnnouncementNodes, so callers must set
                // the nodes again on each new instance.
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new ChartAnnouncementsToolTip();
                }
                return _instance;
            }
        }

        public Dictionary<string, AnnouncementInfo> TickAnnouncementNodes
        {
            get => _announcementNodes; set => _announcementNodes = value;
        }

        private ChartAnnouncementsToolTip()
        {
            Alignment = ToolTipAlignment.BottomLeft;
            IsClosedOnlyOnMouseClick = true;
            InitDesign();
            this.Paint += ChartAnnouncementsToolTip_Paint;
            this.Load += ChartAnnouncementsToolTip_Load;
            ShowLoadingImage();
        }

        private void ChartAnnouncementsToolTip_Load(object sender, EventArgs e)
        {
            // The container is filled first, then capped at 318x448, and the popup height is taken
            // from the container's Bottom; a container 200 tall at y 1 gives Bottom 201 and Height
            // 203.
            _announcementsContainer.FillAnnouncements(TickAnnouncementNodes, null);


            _announcementsContainer.MaximumSize = new Size(318, 448);
            Height = _announcementsContainer.Bottom + 2;

            UpdateLocation = true;

            HideLoadingImage();
        }

        private void InitDesign()
        {
            SuspendLayout();

            Size = new Size(320, 450);
            MaximumSize = new Size(320, 450);
            Name = "ChartAnnouncementsToolTip";
            DoubleBuffered = true;
            BackColor = Main.CurrentTheme.DockPanel_FloatWindow_ActiveBackColor;

            _contextMenuHandler = new AnnouncementContextMenusHandler(false);

            _announcementsContainer = new AnnouncementContainerControl();
            // The container is inset by one pixel on each side, so it is 318x448 inside the
            // 320x450 popup and leaves room for the painted border.
            _announcementsContainer.Size = new Size(Width - 2, Height - 2);
            _announcementsContainer.ShowMoreAnnouncementsOption = true;
            _announcementsContainer.ShowPaginationBar = false;
            _announcementsContainer.AutoAdjustHeight = true;
            _announcementsContainer.Location = new Point(1, 1);
            _announcementsContainer.BackColor = Main.CurrentTheme.ChildForm_BackColor;
            // Opening a context menu on an announcement is handed to the handler created just
            // above.
            _announcementsContainer.AnnouncementContextMenuOnOpeningRequested += _contextMenuHandler.AnnouncementContextMenu_Opening;
            Controls.Add(_announcementsContainer);



            _customLoadingPanel = new CustomLoadingPanel();
            _customLoadingPanel.Location = new Point(0, 0);
            // Docked to fill, so the loading panel spans the whole popup whatever its final
            // height.
            _customLoadingPanel.Dock = DockStyle.Fill;
            Controls.Add(_customLoadingPanel);

            ResumeLayout(true);
        }
        private void ShowLoadingImage()
        {
            _customLoadingPanel.ShowLoadingImage();
        }

        private void HideLoadingImage()
        {
            _customLoadingPanel.HideLoadingImage();
        }

        /// <summary>
        /// Both show hooks are left empty; all loading work happens in the Load handler.
        /// </summary>
        public override void HandleToolTipOnShown()
        {
        }

        public override void HandleToolTipBeforeShown()
        {
        }

        private void ChartAnnouncementsToolTip_Paint(object sender, PaintEventArgs e)
        {
            using (Pen border = new Pen(Main.CurrentTheme.DockPanel_FloatWindow_ActiveBorderColor))
            {
                // DrawRectangle covers width+1 by height+1 pixels, so Width-1 and Height-1 keep
                // the right and bottom edges inside the control.
                e.Graphics.DrawRectangle(border, new Rectangle(0, 0, Width - 1, Height - 1));
            }
        }
    }
}
