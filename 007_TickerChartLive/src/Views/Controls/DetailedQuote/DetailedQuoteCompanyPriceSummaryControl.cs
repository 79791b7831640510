/*
 * Draws a one-line price summary for a symbol: the formatted price, a direction arrow, the change
 * with its percent in an up, down or neutral color, and, if enabled, a link image that opens a
 * more detailed screen. The four string properties store their value and repaint at once. All
 * drawing happens in PnlMain_Paint on a docked DoubleBufferPanel, which also records the bounds it
 * drew. The mouse handlers use those bounds: hovering over the content shows the link and a hand
 * cursor, leaving the panel hides it, and a click on the drawn link raises
 * OpenDetailedOwnerRequested.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.ApplicationProperties;
using FenvoVo.CustomControls;
using ObtaRia;
using NumberFormatter = Common.FormattingValuesUtilsForLive;
using StringDecoder = q.StringDecoder;

namespace TickerChartLive.Views.Controls.DetailedQuote
{
    public class DetailedQuoteCompanyPriceSummaryControl : UserControl
    {
        #region Private Members

        /// <summary>
        /// True when CompanySymbol is an index. It is set only in the CompanySymbol setter, so it
        /// stays false until a symbol is assigned.
        /// </summary>
        private bool bolMarket = false;
        private string companySymbol;
        private string price;
        private string change;
        private string changePercent;
        private Font header1Font;
        private Font header2Font;
        private Font largeFont;
        private Color clickableLabelForeColor;
        private Image upImage;
        private Image downImage;
        private Image equalsImage;
        private Image openDetailedRepotLinkImage;
        /// <summary>
        /// Fixed by the constructor argument. When false, the link is never positioned, shown or
        /// clickable.
        /// </summary>
        private bool showOpenDetailedOwnerScreenOption;
        /// <summary>
        /// Docked to fill the control, so all painting and mouse handling go through this panel
        /// rather than the control itself.
        /// </summary>
        private DoubleBufferPanel pnlMain;
        /// <summary>
        /// Union of the price, arrow, change and, when the option is on, link rectangles from the
        /// last paint. It is empty until the first paint, so mouse moves before then show nothing.
        /// </summary>
        private RectangleF contentControlRectangle;
        /// <summary>
        /// Assigned only when the link is drawn, and it keeps that position after the link is
        /// hidden. It is empty before the first hover, so clicks do nothing until then.
        /// </summary>
        private Rectangle openDetailedOwnerScreenLinkRectange;
        /// <summary>
        /// Hover flag written by the mouse handlers and read by paint to decide whether the link
        /// image is drawn.
        /// </summary>
        private bool isOpenDetailedOwnerScreenLinkVisible;
        private IContainer components;

        #endregion /* Private Members */

        #region Events Handlers

        /// <summary>
        /// A request occured to open overview page
        /// </summary>
        public event OpenDetailsRequestedEventHandler OpenDetailedOwnerRequested;

        #endregion /* Events Handlers */

        #region Properties

        /// <summary>
        /// Get or set company symbol to show
        /// </summary>
        public string CompanySymbol
        {
            set
            {
                companySymbol = value;
                // Index symbols draw the price in header2Font instead of header1Font. They also skip the
                // 2-pixel and 1-pixel downward offsets that other symbols get in PnlMain_Paint.
                bolMarket = MarketsInfoService.Instance.IsIndex(companySymbol);

                // Refresh repaints immediately, so each property assignment costs a full paint.
                Refresh();
            }
            get
            {
                return companySymbol;
            }
        }

        /// <summary>
        /// Get or set price
        /// </summary>
        public string Price
        {
            set
            {
                price = value;

                // No parsing happens here; the string is converted to a number only when painting.
                Refresh();
            }
            get
            {
                return price;
            }
        }

        /// <summary>
        /// Get or set change
        /// </summary>
        public string Change
        {
            set
            {
                change = value;

                Refresh();
            }
            get
            {
                return change;
            }
        }

        /// <summary>
        /// Get or set change percent
        /// </summary>
        public string ChangePercent
        {
            set
            {
                changePercent = value;

                Refresh();
            }
            get
            {
                return changePercent;
            }
        }

        #endregion /* Properties */

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public DetailedQuoteCompanyPriceSummaryControl(bool showOpeningOwnerScreenOption)
        {
            // Theme fonts, colors and images are read once here and never reassigned, so the
            // control keeps the theme that was current at construction.
            showOpenDetailedOwnerScreenOption = showOpeningOwnerScreenOption;
            header1Font = ObtaRia.Main.CurrentTheme.Header1Font.NonResizableFont;
            header2Font = ObtaRia.Main.CurrentTheme.Header2Font.NonResizableFont;
            largeFont = ObtaRia.Main.CurrentTheme.LargeFont.NonResizableFont;
            clickableLabelForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            upImage = ObtaRia.Main.CurrentTheme.Grid_DirectionArrowImage_Up;
            downImage = ObtaRia.Main.CurrentTheme.Grid_DirectionArrowImage_Down;
            equalsImage = ObtaRia.Main.CurrentTheme.Grid_DirectionArrowImage_Equal;
            openDetailedRepotLinkImage = ObtaRia.Main.CurrentTheme.OpenAnnouncementLink;

            // User painting, double buffering and painting only in WM_PAINT reduce flicker from
            // the frequent repaints caused by the setters and mouse moves.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            InitializeComponent();

            InitDesinger();

            // Fixed height, set after the panel is added; the panel fills it.
            Height = 31;
        }

        #endregion /* Constructors */

        #region Desinger

        /// <summary>
        /// Initialize the GUI controls
        /// </summary>
        private void InitDesinger()
        {
            pnlMain = new DoubleBufferPanel();

            // Layout is suspended while the panel is configured, then resumed without forcing a
            // layout pass.
            pnlMain.SuspendLayout();
            SuspendLayout();

            pnlMain.BackColor = Color.Transparent;
            pnlMain.Dock = DockStyle.Fill;
            pnlMain.Paint += PnlMain_Paint;
            pnlMain.MouseMove += PnlMain_MouseMove;
            pnlMain.MouseLeave += PnlMain_MouseLeave;
            pnlMain.MouseClick += PnlMain_MouseClick;
            Controls.Add(pnlMain);

            pnlMain.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion /* Desinger */

        #region Gui Methods

        #region General Methods

        private void PnlMain_Paint(object sender, PaintEventArgs e)
        {
            // Saved so the finally block restores it even if drawing throws partway through.
            var smooth = e.Graphics.SmoothingMode;

            try
            {
                // One format serves all text runs: typographic, near-aligned, vertically centered,
                // no wrapping, and right-to-left when Arabic is active.
                var strSecondHalfFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.GenericTypographic, StringAlignment.Near, StringAlignment.Center,
                                                                           StringFormatFlags.NoWrap | (GlobalFlags.IsArabic ? StringFormatFlags.DirectionRightToLeft : 0)
                                                                           );

                Font font = bolMarket ? header2Font : header1Font;
                var value = ConversionUtils.ToDouble_WithHandlingSpecificValues(Price);
                // The price string is converted to a number and reformatted according to the
                // market of CompanySymbol.
                string priceText = NumberFormatter.Instance.ToStringFormattedAccordingToMarket(CompanySymbol, value, StringDecoder.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682644683));

                var priceTextSize = e.Graphics.MeasureString(priceText, font);
                // Anchored at the panel origin, with the width rounded up so the measured text is
                // not clipped. DrawingUtils.rtl then adjusts it against ClientRectangle when
                // RightToLeft is Yes.
                var location1 = new Rectangle(0, 0, (int)Math.Ceiling(priceTextSize.Width), (int)(priceTextSize.Height));
                location1 = DrawingUtils.rtl(RightToLeft == RightToLeft.Yes, location1, ClientRectangle);
                using (SolidBrush brush = new SolidBrush(clickableLabelForeColor))
                {
                    e.Graphics.DrawString(priceText, font, brush, location1, strSecondHalfFormat);
                }

                Color col = clickableLabelForeColor;
                var img = equalsImage;

                // A non-numeric change, such as empty after ResetData, keeps the equal arrow and
                // clickableLabelForeColor. So does a change of exactly zero.
                if (Common.ConversionUtils.IsNumeric(Change))
                {
                    if (Common.ConversionUtils.ToDouble(Change) > 0)
                    {
                        col = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
                        img = upImage;
                    }
                    else if (Common.ConversionUtils.ToDouble(Change) < 0)
                    {
                        col = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
                        img = downImage;
                    }
                }

                // Centers the arrow vertically on the price with integer division. For example, a
                // price rectangle at top 0 and height 24 with a 10-pixel image gives 0 + 12 - 5 =
                // 7.
                var intTop = location1.Top + (location1.Height / 2) - (img.Height / 2);
                var location2 = new Rectangle(location1.Right, intTop, img.Width, img.Height);
                location2 = DrawingUtils.rtl(RightToLeft == RightToLeft.Yes, location2, location1);

                e.Graphics.DrawImage(img, location2);

                // Combines Change and ChangePercent into one string with string.Format.
                var changeText = string.Format(StringDecoder.tE1kD1vbB(-1460172869 << 3 ^ 1203614936), Change, ChangePercent);

                var textFont = largeFont;
                var changeTextSize = e.Graphics.MeasureString(changeText, textFont);

                // Non-index symbols move the change text down 2 pixels. Its height matches the
                // price rectangle, so both share the same vertical centering.
                var posY = !bolMarket ? location1.Top + 2 : location1.Top;
                // Leaves a 5-pixel gap after the arrow.
                var changeRectangle = new Rectangle(location2.Right + 5, posY, (int)Math.Ceiling(changeTextSize.Width),
                                          location1.Height);

                changeRectangle = DrawingUtils.rtl(RightToLeft == RightToLeft.Yes, changeRectangle, location2);
                using (SolidBrush brush = new SolidBrush(col))
                {
                    // Drawn with the NumberFont variant of largeFont and the direction color
                    // chosen above.
                    e.Graphics.DrawString(changeText, Common.clsFontController.Instance().NumberFont(textFont), brush, changeRectangle, strSecondHalfFormat);
                }


                // Gap before the link image: 2 pixels, or a 4-pixel overlap when Arabic is active.
                var textMargin = GlobalFlags.IsArabic ? -4 : 2;
                var location3 = Rectangle.Empty;

                // The link is positioned on every paint, even when it is not hovered. The hover
                // area therefore covers the spot where it will appear.
                if (showOpenDetailedOwnerScreenOption)
                {
                    // Non-index symbols place the link 1 pixel lower, measured from the arrow's
                    // top.
                    var posYCompany = !bolMarket ? intTop + 1 : intTop;
                    location3 = new Rectangle(changeRectangle.Right + textMargin, posYCompany, openDetailedRepotLinkImage.Width,
                                              openDetailedRepotLinkImage.Height);
                    location3 = DrawingUtils.rtl(RightToLeft == RightToLeft.Yes, location3, changeRectangle);
                }

                var contentRectangle = RectangleF.Union(RectangleF.Union(location1, location2), changeRectangle);
                contentControlRectangle = RectangleF.Union(contentRectangle, location3);

                // Drawn only while hovered. Its rectangle is recorded here, so PnlMain_MouseClick
                // tests the spot that was actually drawn.
                if (isOpenDetailedOwnerScreenLinkVisible)
                {
                    e.Graphics.DrawImageUnscaledAndClipped(openDetailedRepotLinkImage, location3);
                    openDetailedOwnerScreenLinkRectange = location3;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and do not propagate out of the Paint event, leaving
                // whatever was already drawn.
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                e.Graphics.SmoothingMode = smooth;
            }
        }

        /// <summary>
        /// Mouse Move for handling the display of company overview link control
        /// </summary>
        private void PnlMain_MouseMove(object sender, MouseEventArgs e)
        {
            // Only moves inside the last painted content show the link. Moves outside it but still
            // within the panel change nothing, so hiding waits for MouseLeave. Every qualifying
            // move invalidates the panel.
            if (showOpenDetailedOwnerScreenOption && contentControlRectangle.Contains(e.Location))
            {
                isOpenDetailedOwnerScreenLinkVisible = true;
                if (Cursor != Cursors.Hand)
                    Cursor = Cursors.Hand;
                pnlMain.Invalidate();
            }
        }

        /// <summary>
        /// Mouse Leave for handling the display of company overview link control
        /// </summary>
        private void PnlMain_MouseLeave(object sender, EventArgs e)
        {
            HandleMouseLeave();
        }

        /// <summary>
        /// Mouse Click
        /// </summary>
        private void PnlMain_MouseClick(object sender, MouseEventArgs e)
        {
            // A click counts only inside the last drawn link rectangle, and only when a handler is
            // attached.
            if (openDetailedOwnerScreenLinkRectange.Contains(e.Location)
                &&
                OpenDetailedOwnerRequested != null)
            {
                OpenDetailedOwnerRequested();
            }
        }

        /// <summary>
        /// Hide the open overview link
        /// </summary>
        private void HandleMouseLeave()
        {
            // Acts only while the link is showing, so repeated leave events do not repaint.
            if (showOpenDetailedOwnerScreenOption && isOpenDetailedOwnerScreenLinkVisible)
            {
                isOpenDetailedOwnerScreenLinkVisible = false;
                if (Cursor != Cursors.Default)
                    Cursor = Cursors.Default;
                pnlMain.Invalidate();
            }
        }

        #endregion /* General Methods */

        #endregion /* Gui Methods */

        #region Public Methods

        /// <summary>
        /// Reset text in the header
        /// </summary>
        public void ResetData()
        {
            // Empty values make Change non-numeric, so the next paint shows the equal arrow in
            // clickableLabelForeColor.
            Price = string.Empty;
            Change = string.Empty;
            ChangePercent = string.Empty;
            // Each setter has already refreshed, so this adds one more repaint.
            Refresh();
        }

        #endregion /* Public Methods */

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // Disposes the container created in InitializeComponent before the base cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the components container and sets font-based autoscaling. The constructor calls
        /// it before InitDesinger adds the panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion /* Dispose */

        /// <summary>
        /// Handler type for OpenDetailedOwnerRequested. It carries no arguments.
        /// </summary>
        public delegate void OpenDetailsRequestedEventHandler();
    }
}
