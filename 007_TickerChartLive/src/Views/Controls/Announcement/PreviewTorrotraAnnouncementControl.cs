/*
 * Shows one announcement as a self-drawn card: a title, an icon that opens the content link, a
 * company name and a relative time. The constructor builds and fills the drawn sub-controls, but
 * they are only positioned when CurrentWidth is set, which runs PrepareItems and then
 * UpdateLayout. _Paint draws the background and the sub-controls, and refreshes the time text on
 * every paint. Mouse handlers share each sub-control's hover flag to drive colours and the cursor.
 * Clicks open a tooltip, open the link, or raise AnnouncementContextMenuOnOpening, and
 * FlashAnnouncement animates the painted background through the IAnimatedControl members.
 */
using Common;
using Common.Animation;
using Common.ServerLogger;
using Common.TimeUtilites;
using FenvoVo.CustomControls.DrawnControls;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.OpenLinkInBrowser;
using TickerChartLive.Views.ToolTips.Announcements;
using TickerChartLive_Properties;
using ObtaRia;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services.Announcements;

namespace TickerChartLive.Views.Controls.Announcement
{
    public class PreviewTorrotraAnnouncementControl : UserControl, IAnimatedControl
    {
        /// <summary>
        /// Signature of the context-menu request: the control raising it, its announcement, and a
        /// point in this control's client coordinates where the menu should open.
        /// </summary>
        public delegate void AnnouncementContextMenuOnOpeningRequested(Control control, AnnouncementInfo announcementInfo, Point location);
        public event AnnouncementContextMenuOnOpeningRequested AnnouncementContextMenuOnOpening;

        /// <summary>
        /// The bottom border line colour, read from the current theme in InitDesign.
        /// </summary>
        private Color _borderColor;
        /// <summary>
        /// The colour _Paint fills the background with; the flash animation reads and writes this
        /// through CurrentBackColor rather than the BackColor property.
        /// </summary>
        private Color _backColor;

        private DrawnMultiLineLabelControl _titleControl;
        private DrawnImageControl _openContentControl;
        private DrawnLabelControl _companyControl;
        private DrawnLabelControl _timeControl;
        /// <summary>
        /// The raw date string is kept so each paint can turn it into relative time text again.
        /// </summary>
        private string _timeString;

        private AnnouncementInfo _announcementInfo;
        public AnnouncementInfo AnnouncementInfo { get => _announcementInfo; set => _announcementInfo = value; }
        
        private FlashingColorAnimationObject _flashingColorAnimationObject;

        /// <summary>
        /// Order matters: AnnouncementInfo must be set before FillAnnouncementInfo reads it, and
        /// InitDesign must create the sub-controls before they are filled. Height 180 is only
        /// provisional until CurrentWidth runs UpdateLayout.
        /// </summary>
        public PreviewTorrotraAnnouncementControl(AnnouncementInfo announcementInfo)
        {
            AnnouncementInfo = announcementInfo;
            // to reduce flickering
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            
            InitializeComponent();
            InitDesign();
            FillAnnouncementInfo();
            Height = 180;
            MinimumSize = new Size(200, 30);

            Paint += _Paint;
            MouseMove += _MouseMove;
            MouseLeave += _MouseLeave;
            MouseClick += _MouseClick;
            Disposed += OnDisposed;
        }

        /// <summary>
        /// Write-only. Setting it is the only path that lays out the sub-controls, so a caller must
        /// set it before the card is usable. PrepareItems must run first, because UpdateLayout
        /// mirrors the rectangles it produces and takes the height from their bottoms.
        /// </summary>
        public int CurrentWidth
        {
            set
            {
                Width = value;
                PrepareItems();
                UpdateLayout();
            }
        }

        public Color CurrentBackColor { get => _backColor; set => _backColor = value; }

        private void InitDesign()
        {
            _borderColor = ObtaRia.Main.CurrentTheme.GroupBox_BorderColor;
            CurrentBackColor = ObtaRia.Main.CurrentTheme.Community_AnalysisTicket_BackColor;

            _titleControl = new DrawnMultiLineLabelControl(this);
            _titleControl.Font = Main.CurrentTheme.NormalFont.NonResizableFont;
            _titleControl.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            _titleControl.HoverForeColor = ObtaRia.Main.CurrentTheme.AnnouncementsTitle_HoverForeColor;
            _titleControl.IdleForeColor = ObtaRia.Main.CurrentTheme.AnnouncementsTitle_IdleForeColor;
            _titleControl.Alignment = StringAlignment.Near;
            _titleControl.LineAlignment = StringAlignment.Near;
            
            _openContentControl = new DrawnImageControl();
            _openContentControl.Image = Main.CurrentTheme.OpenAnnouncementLink;
            _openContentControl.SizeMode = DrawnImageSizeMode.NormalSize;

            _companyControl = new DrawnLabelControl();
            _companyControl.Font = Main.CurrentTheme.NormalFont.NonResizableFont;
            _companyControl.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            _companyControl.IdleBackColor1 = Color.Transparent;
            _companyControl.HoverForeColor = ObtaRia.Main.CurrentTheme.LinkLabelForeColorFocus;
            _companyControl.IdleForeColor = ObtaRia.Main.CurrentTheme.LinkLabelForeColor;
            _companyControl.Alignment = StringAlignment.Near;
            _companyControl.LineAlignment = StringAlignment.Center;
            _companyControl.MinimumDrawingSize = 15;

            _timeControl = new DrawnLabelControl();
            _timeControl.Font = Main.CurrentTheme.NormalFont.NonResizableFont;
            _timeControl.HoverForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            _timeControl.IdleForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            _timeControl.Alignment = StringAlignment.Center;
            _timeControl.LineAlignment = StringAlignment.Center;
        }

        /// <summary>
        /// The company text stays empty unless the announcement has a category other than None and
        /// its symbol is not an index. An empty company text makes PrepareItems skip the company
        /// row and UpdateLayout take the height from the time row.
        /// </summary>
        private void FillAnnouncementInfo()
        {
            // The prefix comes from the string decoder and is passed through
            // TcTextTranslation.ArabizingFormText before the trimmed title is appended.
            _titleControl.Text = TcTextTranslation.ArabizingFormText(ResponseText.StringDecoder.tE1kD1vbB(-370388556 ^ -370394512), 66) + ": " + AnnouncementInfo.AnnouncementTitle.Trim();
            _companyControl.Text = String.Empty;
            if (AnnouncementInfo.AnnouncementsCategory != AnnouncementsCategory.None &&
                !TickerChartLive.Services.Markets.MarketsInfoService.Instance.IsIndex(AnnouncementInfo.Symbol))
            {
                _companyControl.Text = TickerChartLive.Services.Markets.MarketsInfoService.Instance.GetCompanyName(AnnouncementInfo.Symbol);
            }
            _timeString = AnnouncementInfo.DateString;
            _timeControl.Text = TimeUtils.GetTimeTextDependingOnCurrentTime(_timeString);
        }

        /// <summary>
        /// Lays out rows from top to bottom in left-to-right coordinates. contentPoint is the y of
        /// the row under the title, and it moves down when the icon cannot fit on the title's last
        /// line.
        /// </summary>
        private void PrepareItems()
        {
            var titlePoint = new Point(5, 8);
            _titleControl.Prepare(titlePoint, Width - 5);

            var contentPoint = _titleControl.LastLineRect.Bottom + 5;
            Point iconPoint;
            if (GlobalFlags.IsArabic)
            {
                // In Arabic the icon sits left of the title's last line. If that x falls under 5,
                // it moves to the right edge (Width - 21) on its own row, and the content row
                // moves down 21 px, which is 16 plus a 5 px gap.
                iconPoint = new Point(_titleControl.LastLineRect.Left - 16, _titleControl.LastLineRect.Top + 3);
                if (iconPoint.X < 5)
                {
                    iconPoint = new Point(Width - 16 - 5, contentPoint);
                    contentPoint = iconPoint.Y + 16 + 5;
                }
            }
            else
            {
                // The icon follows the end of the title's last line, 3 px lower. For example, with
                // Width 300 and the last line ending at 290, 290 + 16 = 306 > 295, so the icon
                // moves to x = 5 on a new row and the content row drops 21 px.
                iconPoint = new Point(_titleControl.LastLineRect.Right, _titleControl.LastLineRect.Top + 3);
                if (iconPoint.X + 16 > Width - 5)
                {
                    iconPoint = new Point(5, contentPoint);
                    contentPoint = iconPoint.Y + 16 + 5;
                }
            }
            // The icon is drawn at 13x13, while the spacing above reserves 16 px for it.
            _openContentControl.Prepare(ClientRectangle, iconPoint, new Size(13, 13));

            var timeSize = (SizeF)TextRenderer.MeasureText(_timeControl.Text, _timeControl.Font);
            // The time is right-aligned with a 10 px margin, measured from Right.
            var timePoint = new Point(Right - (int)timeSize.Width - 10, contentPoint);
            _timeControl.Prepare(ClientRectangle, timePoint, Width, timeSize);

            if (!string.IsNullOrEmpty(_companyControl.Text))
            {
                var companyNameSize = (SizeF)TextRenderer.MeasureText(_companyControl.Text, _companyControl.Font);
                // The 8% enlargement only affects the fit test below; PrepareWithFixedWidth
                // receives just the point.
                companyNameSize.Width = companyNameSize.Width * 1.08f;
                companyNameSize.Height = companyNameSize.Height * 1.08f;

                // The company shares the time row when both fit with 35 px to spare. Example: a
                // time width of 60 and a company width of 108 after scaling give 203, which is
                // under a Width of 300, so the company goes on the time row. Otherwise it goes 5
                // px below the time.
                var companyY = _timeControl.Rect.Width + companyNameSize.Width + 35 < Width
                    ? _timeControl.Rect.Top : _timeControl.Rect.Bottom + 5;
                var companyPoint = new Point(5, companyY);
                _companyControl.PrepareWithFixedWidth(companyPoint);
            }
        }

        /// <summary>
        /// Mirrors the company and icon rectangles for Arabic; the time rectangle is mirrored in
        /// _Paint instead. The height ends 10 px below the lowest row, which is the company row
        /// when there is one, else the time row.
        /// </summary>
        private void UpdateLayout()
        {
            _companyControl.Rect = DrawingUtils.rtl(GlobalFlags.IsArabic, _companyControl.Rect, ClientRectangle);
            _openContentControl.Rect = DrawingUtils.rtl(GlobalFlags.IsArabic, _openContentControl.Rect, ClientRectangle);

            if (string.IsNullOrEmpty(_companyControl.Text))
                Height = _timeControl.Rect.Bottom + 10;
            else
                Height = _companyControl.Rect.Bottom + 10;
        }

        /// <summary>
        /// Exceptions are logged and swallowed, so a failed paint does not propagate out of the
        /// paint event.
        /// </summary>
        private void _Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Background
                using (var backgroundBrush = new SolidBrush(CurrentBackColor))
                    e.Graphics.FillRectangle(backgroundBrush, ClientRectangle);

                // Title
                _titleControl.Draw(e.Graphics);
                // Icon
                _openContentControl.Draw(e.Graphics);
                // Company
                _companyControl.Draw(e.Graphics);
                // Time
                _timeControl.Text = TimeUtils.GetTimeTextDependingOnCurrentTime(_timeString);
                // The time text is recalculated on every paint, so its width can change; it is
                // measured again at its current location and then mirrored for Arabic.
                _timeControl.Prepare(e.Graphics, ClientRectangle, _timeControl.Rect.Location, Width);
                _timeControl.Rect = DrawingUtils.rtl(GlobalFlags.IsArabic, _timeControl.Rect, ClientRectangle);
                _timeControl.Draw(e.Graphics);

                // Border
                using (var pen = new Pen(_borderColor))
                    e.Graphics.DrawLine(pen, new Point(ClientRectangle.X, ClientRectangle.Height - 1),
                        new Point(ClientRectangle.X + ClientRectangle.Width - 1, ClientRectangle.Height - 1));
            }
            catch (Exception exception)
            {
                // Only logs; the card simply keeps whatever was drawn before the failure.
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Checks run in order: title, then icon, then company, then a right click anywhere else. A
        /// left click outside all three does nothing.
        /// </summary>
        private void _MouseClick(object sender, MouseEventArgs e)
        {
            if (_titleControl.ContainsMouseLocation(e.Location)) // Show title tool tip
            {
                // The details tooltip is a shared singleton, so every card resets its zoom, link
                // and alignment before showing it.
                var topAnnouncementsDetailsTooltip = AnnouncementDetailsTooltip.Instance;
                // Content from the Torrotra source is shown at 100% zoom and everything else at
                // 80%.
                topAnnouncementsDetailsTooltip.ZoomPercentage = AnnouncementInfo.AnnouncementSource == AnnouncementSource.Torrotra ? 100 : 80;
                AnnouncementDetailsTooltip.Instance.AnnouncementContentLink = AnnouncementInfo.ContentLink;

                AnnouncementDetailsTooltip.Instance.Alignment = FenvoVo.ToolTips.ToolTipAlignment.BottomCenter;
                var form = FindForm();
                // The tooltip area starts at the click point and uses the form's size.
                var location = new Rectangle(e.Location.X, e.Location.Y, form.Width, form.Height);
                FenvoVo.ToolTips.ToolTipService.Instance.Show(AnnouncementDetailsTooltip.Instance, form, location);
            }
            else if (_openContentControl.Rect.Contains(e.Location))
                OpenLinkInBrowserService.Instance.OpenLinkDirectly(AnnouncementInfo.ContentLink);
            else if (_companyControl.Rect.Contains(e.Location)) // open company
            {
                // Opens the company context menu 2 px below the company label, whichever mouse
                // button was used.
                var location = new Point(_companyControl.Rect.Left, _companyControl.Rect.Bottom + 2);
                AnnouncementContextMenuOnOpening?.Invoke(this, AnnouncementInfo, location);
            }
            else if (e.Button == MouseButtons.Right)
                AnnouncementContextMenuOnOpening?.Invoke(this, AnnouncementInfo, e.Location);
        }

        /// <summary>
        /// Each sub-control invalidates only when its hover state changes, so moving within one
        /// area causes no repaint.
        /// </summary>
        private void _MouseMove(object sender, MouseEventArgs e)
        {
            if (!_titleControl.IsMouseHover && _titleControl.ContainsMouseLocation(e.Location))
            {
                _titleControl.IsMouseHover = true;
                Invalidate();
            }
            else if (_titleControl.IsMouseHover && !_titleControl.ContainsMouseLocation(e.Location))
            {
                _titleControl.IsMouseHover = false;
                Invalidate();
            }

            if (!_openContentControl.IsMouseHover && _openContentControl.Rect.Contains(e.Location))
            {
                _openContentControl.IsMouseHover = true;
                Invalidate();
            }
            else if (_openContentControl.IsMouseHover && !_openContentControl.Rect.Contains(e.Location))
            {
                _openContentControl.IsMouseHover = false;
                Invalidate();
            }

            if (!_companyControl.IsMouseHover && _companyControl.Rect.Contains(e.Location))
            {
                _companyControl.IsMouseHover = true;
                Invalidate();
            }
            else if (_companyControl.IsMouseHover && !_companyControl.Rect.Contains(e.Location))
            {
                _companyControl.IsMouseHover = false;
                Invalidate();
            }

            // The hand cursor shows while any of the three areas is hovered.
            var setCursor = _titleControl.IsMouseHover || _openContentControl.IsMouseHover || _companyControl.IsMouseHover;
            if (Cursor != Cursors.Hand && setCursor)
                Cursor = Cursors.Hand;
            else if (Cursor != Cursors.Default && !setCursor)
                Cursor = Cursors.Default;
        }

        /// <summary>
        /// Clears every hover flag, because no MouseMove arrives after the pointer leaves, and
        /// restores the default cursor.
        /// </summary>
        private void _MouseLeave(object sender, EventArgs e)
        {
            _titleControl.IsMouseHover = false;
            _openContentControl.IsMouseHover = false;
            _companyControl.IsMouseHover = false;
            Invalidate();
            if (Cursor != null && Cursor != Cursors.Default)
                Cursor = Cursors.Default;
        }

        /// <summary>
        /// Each call creates a new animation object, and only the latest is kept for disposal. The
        /// animation reaches the background through SetAnimatedPropertyValue and
        /// GetAnimatedPropertyValue.
        /// </summary>
        public void FlashAnnouncement()
        {
            _flashingColorAnimationObject = new FlashingColorAnimationObject(this, "BackColor", 250, Main.CurrentTheme.Community_NotificationColor.ToArgb(), null, 2);
            AnimationService.Instance.StartAnimation(_flashingColorAnimationObject);
        }

        #region IAnimationControl Members
        /// <summary>
        /// Explicit interface member that forwards to Control.IsHandleCreated.
        /// </summary>
        bool IAnimatedControl.IsHandleCreated => IsHandleCreated;

        public bool IsControlSupportsTransparentBackColor()
        {
            return DrawingUtils.DoseControlSupportsTransparentBackColor(this);
        }

        /// <summary>
        /// propertyName is ignored: any value is taken as the ARGB of the painted background, and
        /// Invalidate makes _Paint use it.
        /// </summary>
        public void SetAnimatedPropertyValue(string propertyName, int value)
        {
            CurrentBackColor = Color.FromArgb(value);
            Invalidate();
        }

        /// <summary>
        /// Returns the current background as ARGB, the same encoding SetAnimatedPropertyValue
        /// expects.
        /// </summary>
        public int GetAnimatedPropertyValue(string propertyName)
        {
            return CurrentBackColor.ToArgb();
        }
        #endregion

        /// <summary>
        /// Disposes the flash animation when the control is disposed.
        /// </summary>
        private void OnDisposed(object sender, EventArgs eventArgs)
        {
            _flashingColorAnimationObject?.Dispose();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
            Size = new Size(500, 350);
        }
        #endregion
    }
}
