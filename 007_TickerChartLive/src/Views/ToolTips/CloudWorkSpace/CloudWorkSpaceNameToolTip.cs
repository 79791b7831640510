/*
 * Shows a reusable pop-up card for a cloud workspace, with a bold title, a thumbnail image and a
 * wrapping description stacked top to bottom inside one bordered panel. Callers take the shared
 * Instance, which is rebuilt only after the old one is disposed, and assign CloudWorkSpaceInfo.
 * That setter fills the controls and resizes the tooltip so it ends just below the description.
 * The constructor must set the size before building the controls, because every child width is
 * derived from the tooltip width. Colors come from the theme opposite to the current one, and the
 * on-shown hook logs a usage action.
 */
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.ToolTips;
using TickerChartLive.Services.CloudWorkSpaces;
using TickerChartLive.Services.TextTranslation;
using ObtaRia;
using Common;
using Common.ServerLogger;

namespace TickerChartLive.Views.ToolTips.CloudWorkSpace
{
    public class CloudWorkSpaceNameToolTip : CustomToolTipBase
    {
        private CloudWorkSpaceInfo _cloudWorkSpaceInfo;
        /// <summary>
        /// Shared instance handed out by Instance; it lives until disposed, so the text and image
        /// set on its controls remain between showings.
        /// </summary>
        private static CloudWorkSpaceNameToolTip _instance;
        /// <summary>
        /// Holds the light theme when the current theme is dark and the dark theme otherwise; the
        /// labels, separators and default thumbnail take their colors from it.
        /// </summary>
        private cls_Theme _theme;

        internal Panel _pnl_main;
        internal CustomLabel _lbl_title;
        internal CustomHorizentalSeparator _separator0;
        internal PictureBox _pic_workSpaceThumbnail;
        internal CustomHorizentalSeparator _separator1;
        internal CustomLabel _lbl_description;

        public override ToolTipType ToolTipType
        {
            get{ return ToolTipType.CloudWorkSpaceName; } 
        }


        public CloudWorkSpaceInfo CloudWorkSpaceInfo
        {
            get { return _cloudWorkSpaceInfo; }
            // The value must not be null, because its members are read straight away.
            set
            {
                _cloudWorkSpaceInfo = value;
                // When ThumbnailURL is empty, the picture box keeps whatever image it already
                // shows, either the theme default or a thumbnail loaded for an earlier workspace.
                if (!string.IsNullOrEmpty(_cloudWorkSpaceInfo.ThumbnailURL))
                    _pic_workSpaceThumbnail.LoadAsync(_cloudWorkSpaceInfo.ThumbnailURL);

                _lbl_title.Text = _cloudWorkSpaceInfo.Title;
                _lbl_description.Text = !string.IsNullOrEmpty(_cloudWorkSpaceInfo.Description)  ? _cloudWorkSpaceInfo.Description : TcTextTranslation.ArabizingFormText("No Description is found",22);
                // The description label autosizes to a fixed width, so it grows downward as text
                // wraps, and the panel and tooltip are cut to end 5 pixels below it. Example: the
                // title ends at 45, the first separator at 46, the thumbnail spans 56 to 216, the
                // second separator 226 to 227 and the description starts at 237; a 20-pixel
                // description ends at 257, giving a height of 262.
                _pnl_main.Height = _lbl_description.Bottom + 5;
                Height = _pnl_main.Height;
            }
        }

        public static CloudWorkSpaceNameToolTip Instance
        {
            get
            {
                // Recreates the tooltip after disposal, so callers never receive a disposed
                // control.
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new CloudWorkSpaceNameToolTip();
                }
                return _instance;
            }
        }

        public CloudWorkSpaceNameToolTip()
        {
            _theme = Main.CurrentTheme is cls_Theme_Dark ? Main.LightTheme : Main.DarkTheme;
            
            DoubleBuffered = true;
            // The size is set before InitDesigner because the panel, labels, separators and
            // description limits all read Width and Height.
            var size = new Size(338, 300);
            Size = size;
            ClientSize = size;
            BackColor = Main.CurrentTheme.MainMenu_ToolTip_BorderColor;
            Alignment = ToolTipAlignment.BottomTop;

            InitDesigner();
            UpdateLayout();

            IsSupportMouseTracker = true;
        }

        private void InitDesigner()
        {
            _pnl_main = new Panel();
            _separator0 = new CustomHorizentalSeparator();
            _pic_workSpaceThumbnail = new PictureBox();
            _separator1 = new CustomHorizentalSeparator();
            _lbl_title = new CustomLabel();
            _lbl_description = new CustomLabel();
            SuspendLayout();

            // _pnl_main
            _pnl_main.Location = new Point(0, 0);
            // Starts at the full tooltip size; the CloudWorkSpaceInfo setter later replaces its
            // height.
            _pnl_main.Size = new Size(Width, Height);
            _pnl_main.BorderStyle = BorderStyle.FixedSingle;

            // _lbl_title
            _lbl_title.BackColor = Color.Transparent;
            _lbl_title.LabelForeColor = _theme.LabelForeColor;
            _lbl_title.Location = new Point(10, 5);
            _lbl_title.Size = new Size(_pnl_main.Width - 20, 40);
            _lbl_title.TextAlign = ContentAlignment.MiddleLeft;
            _lbl_title.SetFont(Main.CurrentTheme.Header2BoldFont.Font);
            _lbl_title.NonResizableFont = true;
            _lbl_title.LabelForeColor = _theme.LabelsForeColor;

            // separator
            _separator0.Location = new Point(0,_lbl_title.Bottom );
            _separator0.Size = new Size(_pnl_main.Width,1);
            _separator0.TabStop = false;
            _separator0.BackColor = _theme.Headline_ForeColor;
            
            // _pic_workSpaceThumbnail
            _pic_workSpaceThumbnail.Location = new Point(9, _separator0.Bottom + 10);
            _pic_workSpaceThumbnail.Size = new Size(_pnl_main.Width - 20, 160);
            _pic_workSpaceThumbnail.BackColor = Color.Transparent;
            _pic_workSpaceThumbnail.CausesValidation = false;
            // CenterImage shows the image at its own size, centred and clipped, rather than
            // scaling it into the 160-pixel-high box.
            _pic_workSpaceThumbnail.SizeMode = PictureBoxSizeMode.CenterImage;
            _pic_workSpaceThumbnail.ForeColor = SystemColors.ActiveCaptionText;
            _pic_workSpaceThumbnail.BorderStyle = BorderStyle.FixedSingle;
            _pic_workSpaceThumbnail.TabStop = false;
            // Placeholder image shown until an asynchronous load replaces it.
            _pic_workSpaceThumbnail.Image = _theme.CloudWorkSpaces_DefaultThumbnail;

            // separator
            _separator1.Location = new Point(0,_pic_workSpaceThumbnail.Bottom + 10  );
            _separator1.Size = new Size(_pnl_main.Width, 1);
            _separator1.TabStop = false;
            _separator1.BackColor = _theme.Headline_ForeColor;

            // _lbl_description 
            _lbl_description.AutoSize = true;
            _lbl_description.BackColor = Color.Transparent;
            _lbl_description.LabelForeColor = _theme.LabelsForeColor;
            _lbl_description.Location = new Point(_lbl_title.Left, _separator1.Bottom + 10);
            _lbl_description.Size = new Size(_lbl_title.Width,_pnl_main.Height - _lbl_description.Top - 5 );
            _lbl_description.TextAlign = ContentAlignment.TopLeft;
            _lbl_description.NonResizableFont = true;
            // Equal minimum and maximum widths pin the autosized label to Width - 20, which is 318
            // pixels, so text wraps onto extra lines instead of widening the card; the height may
            // grow up to 20000.
            _lbl_description.MaximumSize = new Size(Width - 20, 20000);
            _lbl_description.MinimumSize = new Size(Width - 20, 20);

            // _CWS_NameAuditToolTip
            _pnl_main.Controls.Add(_lbl_title);
            _pnl_main.Controls.Add(_separator0);
            _pnl_main.Controls.Add(_pic_workSpaceThumbnail);
            _pnl_main.Controls.Add(_separator1);
            _pnl_main.Controls.Add(_lbl_description);
            Controls.Add(_pnl_main);
            
            ResumeLayout(true);
        }

        private void UpdateLayout()
        {
            // Only Arabic mode changes anything here; otherwise the default left-to-right layout
            // stays.
            if (!GlobalFlags.IsArabic)
                return;
            RightToLeft = RightToLeft.Yes;
        }

        #region ToolTip Virtual function's region

        public override void HandleToolTipOnShown()
        {
            // Runs each time the tooltip is shown, logging a general usage action with empty
            // detail strings.
            ServerLogger.Instance.LogAction(ServerLogMessageType.PlatformGeneralUsage, "", "");
        }

        public override void HandleToolTipBeforeShown()
        {
            return;
        }

        #endregion ToolTip Virtual function's region
    }
}
