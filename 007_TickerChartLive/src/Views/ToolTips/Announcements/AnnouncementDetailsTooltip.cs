/*
 * Shows one announcement's content, loaded from a link into an HTML viewer, in a popup above its
 * host's right side that closes on a mouse click or its own close button. Instance hands out one
 * shared popup and builds it again after disposal. Callers set AnnouncementContentLink and, if
 * they want, ZoomPercentage, then show it; before each showing the viewer applies the zoom and
 * loads the link. The close button switches between the inactive and highlighted theme images as
 * the mouse moves over it and leaves it.
 */
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.ToolTips;
using static ObtaRia.Main;

namespace TickerChartLive.Views.ToolTips.Announcements
{
    public class AnnouncementDetailsTooltip : CustomToolTipBase
    {
        #region private fields

        private static AnnouncementDetailsTooltip _instance;

        private HtmlContentViewerControl _htmlViewer;
        private ImagedButton _btnClose;
        private int _zoomPercentage;
        private string _announcementContentLink;

        #endregion

        #region public properties
        public override ToolTipType ToolTipType
        {
            get
            {
                return ToolTipType.AnnouncementDetails;
            }
        }

        public static AnnouncementDetailsTooltip Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new AnnouncementDetailsTooltip();
                }
                return _instance;
            }
        }
        #endregion
        #region constructor

        /// <summary>
        /// UpdateLayout must run after InitDesigner, because it moves the controls that
        /// InitDesigner adds; called earlier it would find none.
        /// </summary>
        private AnnouncementDetailsTooltip()
        {
            Alignment = ToolTipAlignment.AboveHostRight;
            IsClosedOnlyOnMouseClick = true;
            BackColor = CurrentTheme.Market_PreOpen_ScreenBackColor;
            MinimumSize = new System.Drawing.Size(900, 500);
            Size = new System.Drawing.Size(600, 600);
            InitDesigner();
            UpdateLayout();
        }

        #endregion
        #region private methods

        private void InitDesigner()
        {
            _htmlViewer = new HtmlContentViewerControl();
            _btnClose = new ImagedButton();

            _htmlViewer.Dock = DockStyle.Fill;
            // A top padding of 25 keeps the content clear of the close button, which sits at Y 5.
            _htmlViewer.Padding = new Padding(10, 25, 10, 10);

            _btnClose.BackgroundImage_Idle = CurrentTheme.DockPanel_Document_InactiveClose;
            _btnClose.Size = _btnClose.BackgroundImage_Idle.Size;
            // Placed 10 pixels in from the form's right edge, using Right as it stands during
            // construction.
            _btnClose.Location = new System.Drawing.Point(Right - _btnClose.Width - 10, 5);
            _btnClose.MouseMove += BtnClose_MouseMove;
            _btnClose.MouseLeave += BtnClose_MouseLeave;
            _btnClose.Click += BtnClose_Click;

            Controls.Add(_btnClose);
            Controls.Add(_htmlViewer);
        }

        /// <summary>
        /// For Arabic, mirrors each control across the form: new X = Width − control width − old X,
        /// so a 16-wide control at X 10 in a 900-wide form moves to X 874. The viewer's position
        /// comes from its Dock setting, so in practice this moves the close button.
        /// </summary>
        private void UpdateLayout()
        {
            if (!Common.GlobalFlags.IsArabic)
                return;

            foreach (Control control in Controls)
            {
                control.Location = new Point(Width - control.Size.Width - control.Location.X, control.Location.Y);
            }
        }

        #endregion
        #region overriden methods

        public override void HandleToolTipOnShown()
        {
        }

        public override void HandleToolTipBeforeShown()
        {
            GetAnnouncementDetails();
        }
        #endregion

        #region public methods

        public int ZoomPercentage
        {
            get
            {
                return _zoomPercentage;
            }
            set
            {
                _zoomPercentage = value;
            }
        }

        public string AnnouncementContentLink
        {
            get
            {
                return _announcementContentLink;
            }
            set
            {
                _announcementContentLink = value;
            }
        }
        #endregion

        #region private methods
        private void GetAnnouncementDetails()
        {
            // A zero or negative value leaves the viewer's own zoom unchanged.
            if (ZoomPercentage > 0)
                _htmlViewer.ZoomPercentage = ZoomPercentage;

            // Loads on every showing, so the viewer shows whichever link was assigned before that
            // showing.
            _htmlViewer.SetHtmlURL(AnnouncementContentLink);
        }
        #endregion
        #region event handlers

        private void BtnClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void BtnClose_MouseLeave(object sender, System.EventArgs e)
        {
            _btnClose.BackgroundImage_Idle = CurrentTheme.DockPanel_Document_InactiveClose;
        }

        private void BtnClose_MouseMove(object sender, System.EventArgs e)
        {
            _btnClose.BackgroundImage_Idle = CurrentTheme.DockPanel_Document_HighlightedClose;
        }
        #endregion
    }
}
