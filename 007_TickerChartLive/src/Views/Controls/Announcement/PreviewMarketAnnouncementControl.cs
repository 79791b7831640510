/*
 * Renders one market announcement as an owner-drawn entry: a wrapped title, an optional company
 * name and a relative time, painted over a theme background with a separator line along the
 * bottom. The labels are created and filled in the constructor, but their positions and the
 * control's Height are only computed when CurrentWidth is set, which runs PrepareItems and then
 * UpdateLayout. Mouse handlers track hover on the title and company labels to switch the cursor
 * and repaint. Clicks open a details tooltip or raise the context-menu event. The background
 * colour is exposed through IAnimatedControl so FlashAnnouncement can animate it.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.Animation;
using Common.ServerLogger;
using Common.TimeUtilites;
using FenvoVo.CustomControls.DrawnControls;
using TickerChartLive.Services.Announcements;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.ToolTips.Announcements;
using TickerChartLive_Properties;
using Rectangle = System.Drawing.Rectangle;
using System.Linq;
using FenvoVo.ToolTips;

namespace TickerChartLive.Views.Controls.Announcement
{
    public sealed class PreviewMarketAnnouncementControl : UserControl, IAnimatedControl
    {
        /// <summary>
        /// Receives the raising control, its announcement and the point in this control's client
        /// coordinates where the menu should open.
        /// </summary>
        public delegate void AnnouncementContextMenuOnOpeningRequested(Control control, AnnouncementInfo announcementInfo, Point location);
        public event AnnouncementContextMenuOnOpeningRequested AnnouncementContextMenuOnOpening;

        /// <summary>
        /// Write-only, and the only place PrepareItems and UpdateLayout are called, so labels have
        /// no layout and Height stays at the constructor's 180 until this is set.
        /// </summary>
        public int CurrentWidth
        {
            set
            {
                Width = value;
                // Must run before UpdateLayout, which reads the label rectangles positioned here
                // to adjust them and derive Height.
                PrepareItems();
                UpdateLayout();
            }
        }

        #region Fields

        private const int FlashAnimationDuration = 250;

        private AnnouncementInfo announcementInfo;
        private Color lineColor;
        /// <summary>
        /// Backing value for CurrentBackColor. Paint fills the background with it, and the flash
        /// animation rewrites it through SetAnimatedPropertyValue.
        /// </summary>
        private Color _currentBackColor;
        /// <summary>
        /// Kept so OnDisposed can dispose the most recent animation. Each FlashAnnouncement call
        /// replaces it.
        /// </summary>
        private FlashingColorAnimationObject _flashColorAnimationObject;

        #endregion
        #region Controls
        private DrawnMultiLineLabelControl _lblComment;
        private DrawnLabelControl _lblSymbol;
        private DrawnLabelControl _lblBasket;
        /// <summary>
        /// Raw date string, kept so Paint can recompute the relative time text on every repaint.
        /// </summary>
        private string time;

        #endregion


        #region Public Properties

        public AnnouncementInfo AnnouncementInfo
        {
            get { return announcementInfo; }
            set { announcementInfo = value; }
        }
        #endregion
        public PreviewMarketAnnouncementControl(AnnouncementInfo announcementInfo)
        {
            // The announcement is assigned first because FillAnnouncementInfo reads it, and
            // FillAnnouncementInfo must follow InitDesign, which creates the labels it writes to.
            AnnouncementInfo = announcementInfo;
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

        public Color CurrentBackColor
        {
            get { return _currentBackColor; }
            set { _currentBackColor = value; }
        }

        private void InitDesign()
        {
            // Theme colours and fonts are read once here, so a later theme change is not picked up
            // by this instance.
            lineColor = ObtaRia.Main.CurrentTheme.GroupBox_BorderColor;
            CurrentBackColor = ObtaRia.Main.CurrentTheme.Community_AnalysisTicket_BackColor;

            _lblComment = new DrawnMultiLineLabelControl(this)
            {
                Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont,
                Padding = new Padding(0, 2, 0, 2),
                HoverForeColor = ObtaRia.Main.CurrentTheme.AnnouncementsTitle_HoverForeColor,
                IdleForeColor = ObtaRia.Main.CurrentTheme.AnnouncementsTitle_IdleForeColor,
                Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Near,
            };

            _lblBasket = new DrawnLabelControl
            {
                Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont,
                Padding = new Padding(0, 2, 0, 2),
                IdleBackColor1 = Color.Transparent,
                HoverForeColor = ObtaRia.Main.CurrentTheme.LinkLabelForeColorFocus,
                IdleForeColor = ObtaRia.Main.CurrentTheme.LinkLabelForeColor,
                Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Center,
                MinimumDrawingSize = 15
            };

            _lblSymbol = new DrawnLabelControl
            {
                Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont,
                HoverForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor,
                IdleForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor,
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center,
            };
        }

        private void FillAnnouncementInfo()
        {
            // With a market name the title becomes "name - title", otherwise just the title. The
            // title is trimmed in both cases.
            string comment = AnnouncementsService.Instance.GetAnnouncementMarketName(AnnouncementInfo.Symbol);
            _lblComment.Text = ((!string.IsNullOrEmpty(comment)) ? (comment + " - " +
                AnnouncementInfo.AnnouncementTitle.Trim()) : (AnnouncementInfo.AnnouncementTitle.Trim()));

            // Company text stays empty for Index-category announcements and index symbols.
            // PrepareItems and UpdateLayout treat empty text as having no company row.
            _lblBasket.Text = string.Empty;
            if (AnnouncementInfo.AnnouncementsCategory != AnnouncementsCategory.Index &&
                !MarketsInfoService.Instance.IsIndex(AnnouncementInfo.Symbol))
            {
                _lblBasket.Text = MarketsInfoService.Instance.GetCompanyName(AnnouncementInfo.Symbol);
            }

            time = AnnouncementInfo.DateString;
            // Despite its name, this label shows the time text.
            _lblSymbol.Text = TimeUtils.GetTimeTextDependingOnCurrentTime(time);
        }

        private void PrepareItems()
        {
            // The title starts at (5, 8) and wraps within Width - 5, and the time row is
            // positioned below its last line.
            var drawingOrigin = new Point(5, 8);
            _lblComment.Prepare(drawingOrigin, Width - 5);

            var tagNameTextSize = TextRenderer.MeasureText(_lblSymbol.Text, _lblSymbol.Font);
            // Right-aligns the time label 10 px from Right and places it 5 px below the title's
            // last line.
            var x = Right - tagNameTextSize.Width - 10;
            var y = _lblComment.LastLineRect.Bottom + 5;
            var symbolOrigin = new Point(x, y);

            _lblSymbol.Prepare(ClientRectangle, symbolOrigin, Width, tagNameTextSize);

            if (!string.IsNullOrEmpty(_lblBasket.Text))
            {
                SizeF size = TextRenderer.MeasureText(_lblBasket.Text, _lblBasket.Font);
                // Inflates the measured company text by 8% as a margin, for example 100 px becomes
                // 108.
                size.Width *= 1.08f;
                size.Height *= 1.08f;

                // If time width + company width + 35 reaches Width, the company drops to a new row
                // 5 px below the time, otherwise it shares the time row. For example, with Width
                // 300, time 60 and company 220, 315 ≥ 300 gives a new row.
                var yy = _lblSymbol.Rect.Width + size.Width + 35 >= Width ? _lblSymbol.Rect.Bottom + 5 : _lblSymbol.Rect.Top;

                var basketOrigin = new Point(5, yy);
                _lblBasket.PrepareWithFixedWidth(basketOrigin);
            }
        }

        private void UpdateLayout()
        {
            // The company rectangle goes through DrawingUtils.rtl with the Arabic flag before
            // Height is taken from it.
            _lblBasket.Rect = DrawingUtils.rtl(GlobalFlags.IsArabic, _lblBasket.Rect, ClientRectangle);

            // Height ends 10 px below whichever row is last: the company row when present, else
            // the time row.
            Height = string.IsNullOrEmpty(_lblBasket.Text) ? _lblSymbol.Rect.Bottom + 10 : _lblBasket.Rect.Bottom + 10;
        }

        private void _Paint(object sender, PaintEventArgs e)
        {
            // Paint errors are logged and swallowed so they do not escape the Paint event.
            try
            {
                using (var bkBrush = new SolidBrush(CurrentBackColor))
                {
                    e.Graphics.FillRectangle(bkBrush, ClientRectangle);
                }

                _lblComment.Draw(e.Graphics);
                _lblBasket.Draw(e.Graphics);
               
                // Recomputed on each paint so the relative time ages without a new layout. It is
                // re-prepared at its current location, then passed through rtl before drawing.
                _lblSymbol.Text = TimeUtils.GetTimeTextDependingOnCurrentTime(time);
                _lblSymbol.Prepare(e.Graphics, ClientRectangle, _lblSymbol.Rect.Location, Width);
                _lblSymbol.Rect = DrawingUtils.rtl(GlobalFlags.IsArabic, _lblSymbol.Rect, ClientRectangle);
                _lblSymbol.Draw(e.Graphics);

                using (var pen = new Pen(lineColor))
                {
                    // One-pixel separator on the last row of the client area.
                    e.Graphics.DrawLine(pen, new Point(ClientRectangle.X, ClientRectangle.Height - 1), new Point(ClientRectangle.X + ClientRectangle.Width - 1, ClientRectangle.Height - 1));
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void _MouseMove(object sender, MouseEventArgs e)
        {
            // Invalidates only when hover state flips, not on every move. The title uses
            // ContainsMouseLocation because it spans several lines.
            if (_lblComment.IsMouseHover == false && _lblComment.ContainsMouseLocation(e.Location))
            {
                _lblComment.IsMouseHover = true;
                Invalidate();
            }
            else if (_lblComment.IsMouseHover && _lblComment.ContainsMouseLocation(e.Location) == false)
            {
                _lblComment.IsMouseHover = false;
                Invalidate();
            }

            // The company label is a single rectangle, so a plain Rect.Contains test is used.
            if (_lblBasket.IsMouseHover == false && _lblBasket.Rect.Contains(e.Location))
            {
                _lblBasket.IsMouseHover = true;
                Invalidate();
            }
            else if (_lblBasket.IsMouseHover && _lblBasket.Rect.Contains(e.Location) == false)
            {
                _lblBasket.IsMouseHover = false;
                Invalidate();
            }

            var overLink = _lblComment.IsMouseHover || _lblBasket.IsMouseHover;
            // Hand cursor while over either label. Both branches only assign when the cursor
            // actually changes.
            if (Cursor != Cursors.Hand && overLink)
            {
                Cursor = Cursors.Hand;
            }
            else if (Cursor != Cursors.Default && overLink == false)
            {
                Cursor = Cursors.Default;
            }
        }

        private void _MouseClick(object sender, MouseEventArgs e)
        {
            // A title hit wins over the other branches, and any mouse button opens the details
            // tooltip.
            if (_lblComment.ContainsMouseLocation(e.Location))
            {
                // Official announcements are shown at 80% zoom and all others at 100%.
                AnnouncementDetailsTooltip.Instance.ZoomPercentage = 
                    AnnouncementInfo.AnnouncementSource == AnnouncementSource.Official ? 80 : 100;

                AnnouncementDetailsTooltip.Instance.AnnouncementContentLink = AnnouncementInfo.ContentLink;
                AnnouncementDetailsTooltip.Instance.Alignment = ToolTipAlignment.TopCenterToOpposite;

                var form = FindForm();
                // The tooltip area is anchored at the click point and sized to the whole
                // containing form.
                var rect = new Rectangle(e.Location.X, e.Location.Y, form.Width, form.Height);
                ToolTipService.Instance.Show(AnnouncementDetailsTooltip.Instance, form, rect);
            }
            else if (_lblBasket.Rect.Contains(e.Location))
            {
                // The menu point is 2 px below the company label's left edge. The null-conditional
                // call makes a missing subscriber a no-op.
                var location = new Point(_lblBasket.Rect.Left, _lblBasket.Rect.Bottom + 2);
                AnnouncementContextMenuOnOpening?.Invoke(this, AnnouncementInfo, location);
            }
            else if (e.Button == MouseButtons.Right && AnnouncementContextMenuOnOpening != null)
            {
                AnnouncementContextMenuOnOpening.Invoke(this, AnnouncementInfo, e.Location);
            }
        }

        private void _MouseLeave(object sender, EventArgs e)
        {
            // Leaving the control clears both hovers unconditionally, whatever their prior state.
            _lblComment.IsMouseHover = false;
            _lblBasket.IsMouseHover = false;
            Invalidate();

            if (Cursor != null && Cursor != Cursors.Default)
            {
                Cursor = Cursors.Default;
            }
        }

        #region Public Methods

        public void FlashAnnouncement()
        {
            // The animation targets the property named "CurrentBackColor" and flashes toward the
            // theme notification colour. Values come back through SetAnimatedPropertyValue.
            _flashColorAnimationObject = new FlashingColorAnimationObject(this, "CurrentBackColor",
                FlashAnimationDuration,
                ObtaRia.Main.CurrentTheme.Community_NotificationColor.ToArgb(), null, 2);
            AnimationService.Instance.StartAnimation(_flashColorAnimationObject);
        }

        #endregion

        public bool IsControlSupportsTransparentBackColor() =>
            DrawingUtils.DoseControlSupportsTransparentBackColor(this);

        /// <summary>
        /// propertyName is ignored, and every value is treated as an ARGB background colour, for
        /// example 0xFFFF0000 becomes opaque red.
        /// </summary>
        public void SetAnimatedPropertyValue(string propertyName, int value)
        {
            this.CurrentBackColor = Color.FromArgb(value);
            this.Invalidate();
        }

        /// <summary>
        /// Lets the animation read the current colour as its ARGB integer.
        /// </summary>
        public int GetAnimatedPropertyValue(string propertyName) => CurrentBackColor.ToArgb();

        private void OnDisposed(object sender, EventArgs eventArgs)
        {
            // Disposes the last flash animation when the control itself is disposed.
            _flashColorAnimationObject?.Dispose();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(500, 350);
        }
        #endregion
        /// <summary>
        /// Exposes Control.IsHandleCreated to the animation interface through an explicit
        /// implementation.
        /// </summary>
        bool IAnimatedControl.IsHandleCreated
        {
            get { return this.IsHandleCreated; }
        }
    }
}
