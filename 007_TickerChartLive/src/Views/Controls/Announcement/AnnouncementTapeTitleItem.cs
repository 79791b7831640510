/*
 * Builds and paints one announcement entry on a scrolling announcement tape: a one-line title
 * followed by a small open-in-browser icon. The constructor composes the full title once, from the
 * announcement's source, its category and whether its symbol is an index. PaintMe trims that text
 * to the space left on the tape, lays out the title and icon rectangles, draws any hover highlight
 * and stores the union of the two rectangles in ClientRectnalge. HandleClickEvent and IsMouseHover
 * test points against the rectangles from the latest PaintMe call, so a paint must come before
 * hover checks or clicks give results.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Common;
using Common.Animation;
using Common.ServerLogger;
using Common.TimeUtilites;
using FenvoVo.CustomControls.DrawnControls;
using FenvoVo.ToolTips;
using TickerChartLive.Services.Announcements;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.OpenLinkInBrowser;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.ToolTips.Announcements;
using TickerChartLive_Properties;
namespace TickerChartLive.Views.Controls.Announcement
{
    public class AnnouncementTapeTitleItem
    {
        /// <summary>
        /// Identifies which part of the item a point falls on. IsMouseHover returns it, and PaintMe
        /// uses it to choose which rectangle gets the hover highlight.
        /// </summary>
        public enum ItemType
        {
            Title,
            OpenInBrowser,
            Nothing
        }

        AnnouncementInfo announcementInfo;
        int _itemIndex;
        string _fullTitle;
        /// <summary>
        /// Colour of the title text. Color is a struct read once when the item is created, so a
        /// later theme change does not reach items that already exist.
        /// </summary>
        Color _colorMesurment = ObtaRia.Main.CurrentTheme.TickerTape_CompanyColor;
        /// <summary>
        /// Union of the title and icon rectangles from the last PaintMe call, in tape coordinates.
        /// It is the item's hit area for hover and click tests.
        /// </summary>
        public RectangleF ClientRectnalge;
        RectangleF _rectTitle;
        RectangleF _rectIcon;
        Font titleFont = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
        int padding = 5;
        Image iconImage = ObtaRia.Main.CurrentTheme.OpenAnnouncementLink;
        private AnnouncementsTapeControl _tape;
        public AnnouncementInfo AnnouncementInfo
        {
            get { return announcementInfo; }
            set { announcementInfo = value; }
        }
        /// <summary>
        /// Vertical offset of the item inside the tape. PaintMe uses it as the Y of both the title
        /// and icon rectangles.
        /// </summary>
        public int Top
        {
            get { return _itemIndex; }
            set { _itemIndex = value; }
        }
        public AnnouncementTapeTitleItem(AnnouncementsTapeControl tape, AnnouncementInfo announcementInfo)
        {
            AnnouncementInfo = announcementInfo;

            _tape = tape;
            // The title is built only here, so assigning a new AnnouncementInfo later does not
            // change the text that is painted.
            _fullTitle = GetAnnouncementFullTitle();
        }
        /// <summary>
        /// Official announcements begin with a fixed translated market label. Local ones begin with
        /// the market name for the symbol. Company names appear only for symbols that are not
        /// indexes. For example, an official Company announcement for a non-index symbol gives
        /// "label - company name - title".
        /// </summary>
        private string GetAnnouncementFullTitle()
        {
            var builder = new StringBuilder();
            switch (AnnouncementInfo.AnnouncementSource)
            {
                case AnnouncementSource.Official:
                    switch (AnnouncementInfo.AnnouncementsCategory)
                    {
                        case AnnouncementsCategory.Index:
                            builder.Append(TcTextTranslation.ArabizingFormText("السوق", 66));
                            builder.Append(" - ");
                            builder.Append(AnnouncementInfo.AnnouncementTitle.Trim());
                            break;
                        case AnnouncementsCategory.Company:
                            builder.Append(TcTextTranslation.ArabizingFormText("السوق", 66));
                            builder.Append(" - ");
                            if (MarketsInfoService.Instance.IsIndex(AnnouncementInfo.Symbol))
                            {
                                builder.Append(AnnouncementInfo.AnnouncementTitle.Trim());
                            }
                            else
                            {
                                builder.Append(MarketsInfoService.Instance.GetCompanyName(AnnouncementInfo.Symbol));
                                builder.Append(" - ");
                                builder.Append(AnnouncementInfo.AnnouncementTitle.Trim());
                            }

                            break;
                    }
                    break;
                case AnnouncementSource.Local:
                    switch (AnnouncementInfo.AnnouncementsCategory)
                    {
                        case AnnouncementsCategory.Index:
                            // In a local Index announcement whose symbol is not an index, the
                            // method returns the three-part market, company and title text used
                            // for local company announcements.
                            if (MarketsInfoService.Instance.IsIndex(AnnouncementInfo.Symbol))
                            {
                                builder.Append(AnnouncementInfo.AnnouncementTitle.Trim());
                            }
                            else
                            {
                                return GetAnnouncementMarketNameForNonIndexCompany();
                            }

                            break;
                        case AnnouncementsCategory.Company:
                            if (MarketsInfoService.Instance.IsIndex(AnnouncementInfo.Symbol))
                            {
                                builder.Append(AnnouncementsService.Instance.GetAnnouncementMarketName(AnnouncementInfo.Symbol));
                                builder.Append(" - ");
                                builder.Append(AnnouncementInfo.AnnouncementTitle.Trim());
                            }
                            else
                            {
                                return GetAnnouncementMarketNameForNonIndexCompany();
                            }

                            break;
                    }
                    break;
            }
            // Any source or category combination not matched above falls through with an empty
            // builder and yields an empty title.
            return builder.ToString();
        }
        /// <summary>
        /// Joins the symbol's announcement market name, its company name and the trimmed title with
        /// " - " separators.
        /// </summary>
        private string GetAnnouncementMarketNameForNonIndexCompany()
        {
            var builder = new StringBuilder();
            builder.Append(AnnouncementsService.Instance.GetAnnouncementMarketName(AnnouncementInfo.Symbol));
            builder.Append(" - ");
            builder.Append(MarketsInfoService.Instance.GetCompanyName(AnnouncementInfo.Symbol));
            builder.Append(" - ");
            builder.Append(AnnouncementInfo.AnnouncementTitle.Trim());
            return builder.ToString();
        }
        /// <summary>
        /// Lays out and draws the item at its current Top. isHover is only ever switched from false
        /// to true here, so a caller that passes one flag through every item learns whether the
        /// mouse is over any of them.
        /// </summary>
        public void PaintMe(Graphics g, Point mouseLocation, ref bool isHover)
        {
            // If the item sits so high that Top + tape height - padding - 1 drops below 1, nothing
            // is drawn and the rectangles from the previous paint are kept. For example, with a
            // height of 30, a Top of -25 gives -1.
            var tapheight = Top + _tape.Height - padding - 1;
            if (tapheight < 1)
            {
                return;
            }

            float x = 0.0f;

            // Width available for the title: the tape width minus padding on both sides, the
            // non-animated portion, the 23-pixel icon and padding again. For example, a width of
            // 600 and a portion of 100 leave 457.
            var fullWidth = _tape.Width - padding * 2 - _tape.NonAnimatedPorstionSize - 23 - padding * 2;
            var title = TextUtils.TrimTextToASpecificSize(g, _fullTitle, titleFont, new Size(fullWidth, _tape.Height), 1, 
                TextUtils.ElipsisType.EnsureCompanyNameNotBeTrancated);

            if (!string.IsNullOrEmpty(title))
            {
                var size = g.MeasureString(title, titleFont);
                // The title rectangle starts at x = 0 and is the measured width plus padding wide.
                // It is mirrored within the tape for Arabic, and x then advances by its width so
                // the icon follows the title.
                _rectTitle = new RectangleF(x, Top + 2, size.Width + padding, _tape.Height - 4);
                _rectTitle = DrawingUtils.rtl(GlobalFlags.IsArabic, _rectTitle, _tape.ClientRectangle);
                x += _rectTitle.Width;
            }
            // The icon cell is a 23 by 23 square placed one padding after the title and mirrored
            // in the same way.
            _rectIcon = new RectangleF(x + padding, Top + 2, 23, 23);
            _rectIcon = DrawingUtils.rtl(GlobalFlags.IsArabic, _rectIcon, _tape.ClientRectangle);

            ClientRectnalge = RectangleF.Union(_rectTitle, _rectIcon);

            // An existing true value is never cleared, so the flag can collect hover state across
            // several items.
            if (!isHover)
            {
                isHover = ClientRectnalge.Contains(mouseLocation);
            }

            // Only one part is highlighted at a time. The icon takes precedence because
            // IsMouseHover checks it first.
            var itemType = IsMouseHover(mouseLocation);
            if (itemType == ItemType.Title)
            {
                DrawHoverEffect(g, _rectTitle);
            }
            else if (itemType == ItemType.OpenInBrowser)
            {
                DrawHoverEffect(g, _rectIcon);
            }

            if (!string.IsNullOrEmpty(title))
            {
                StringFormat stringFormat = null;
                // Arabic text uses right-to-left direction. Both branches centre the text and
                // ellipsize any overflow.
                if (GlobalFlags.IsArabic)
                {
                    stringFormat = StringFormatUtil.GetStringFormat(
                        StringFormatUtil.StringFormatType.EllipsisCharacter,
                        StringAlignment.Center,
                        StringAlignment.Center,
                        StringFormatFlags.DirectionRightToLeft);
                }
                else
                {
                    stringFormat = StringFormatUtil.GetStringFormat(
                        StringFormatUtil.StringFormatType.EllipsisCharacter,
                        StringAlignment.Center, StringAlignment.Center);
                }
                using (var fillBrush = new SolidBrush(_colorMesurment))
                {
                    g.DrawString(title, titleFont, fillBrush, _rectTitle, stringFormat);
                }
            }

            // The icon image is inset by padding on each side, giving 13 by 13. It is offset
            // vertically by half the tape height minus 10; for example, a height of 30 draws it 5
            // pixels below the top of the icon cell.
            var img = new RectangleF(_rectIcon.X + padding,
                _rectIcon.Y + _tape.Height / 2f - padding * 2,
                23 - padding * 2,
                23 - padding * 2);
            g.DrawImageUnscaledAndClipped(iconImage, Rectangle.Round(img));
        }
        private void DrawHoverEffect(Graphics g, RectangleF rect)
        {
            var fillColor = ObtaRia.Main.CurrentTheme.MenuItem_MouseHover_BackColor1;
            var fillColor2 = ObtaRia.Main.CurrentTheme.MenuItem_MouseHover_BackColor2;
            var borderColor = ObtaRia.Main.CurrentTheme.MenuItem_MouseHover_BorderColor;
            DrawingUtils.DrawGradientColoredHover(g, Rectangle.Round(rect), fillColor, fillColor2, borderColor, 5);
        }

        /// <summary>
        /// A click on the icon opens the content link directly. Any other point inside
        /// ClientRectnalge opens the details tooltip at that screen point. Clicks outside the item
        /// are ignored.
        /// </summary>
        public void HandleClickEvent(Point location)
        {
            if (ClientRectnalge.Contains(location))
            {
                if (_rectIcon.Contains(location))
                {
                    OpenLinkInBrowserService.Instance.OpenLinkDirectly(AnnouncementInfo.ContentLink);
                }
                else
                {
                    // Official announcements are shown at 80 percent zoom and all other sources at
                    // 100 percent.
                    AnnouncementDetailsTooltip.Instance.ZoomPercentage = 
                        AnnouncementInfo.AnnouncementSource == AnnouncementSource.Official ? 80 : 100;

                    AnnouncementDetailsTooltip.Instance.AnnouncementContentLink = AnnouncementInfo.ContentLink;
                    AnnouncementDetailsTooltip.Instance.Alignment = ToolTipAlignment.TopCenterToEachOther;

                    ToolTipService.Instance.Show(AnnouncementDetailsTooltip.Instance, 
                        _tape, _tape.PointToScreen(location));
                }
            }
        }
        /// <summary>
        /// Classifies a point against the rectangles from the last paint. The icon is tested first,
        /// so a point lying in both rectangles counts as OpenInBrowser.
        /// </summary>
        public ItemType IsMouseHover(Point mouseLocation)
        {
            if (ClientRectnalge.Contains(mouseLocation))
            {
                if (_rectIcon.Contains(mouseLocation))
                {
                    return ItemType.OpenInBrowser;
                }
                return ItemType.Title;
            }

            return ItemType.Nothing;
        }
    }
}
