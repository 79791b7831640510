/*
 * Displays a market's name in a toolbar item and, when the market has no real-time data, an icon
 * from the first favourite-type annotation of that market's general index. Setting Market rebuilds
 * the icon item, clears the cached size, flags the drop-down button for size recalculation and
 * repaints. CalculateSize and DrawMenuItem both run PrepareItems lazily to measure the name and
 * total width. DrawMenuItem lays out the text and then the icon, mirroring both for right-to-left.
 * Mouse moves over the icon's drawn bounds show the delayed annotation tooltip, and moves
 * elsewhere hide it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TickerChartLive.Views.Controls.FlatToolBarItems {
    /// <summary>
    /// Public class MarketSummaryMarketFlatToolBarItem
    /// </summary>
    public class MarketSummaryMarketFlatToolBarItem : FenvoVo.Menu.Toolbar.FlatToolbarItem {
        public MarketSummaryMarketFlatToolBarItem() {
            // The handler drives the annotation tooltip, which depends on icon bounds set during
            // drawing.
            this.MouseMove += MarketSummaryMarketFlatToolBarItem_MouseMove;
        }
        public Common.Market.MarketRowInfo Market {
            get { return marketRow; }
            set {
                marketRow = value;
                // Cleared first so that a market with real-time data, or one with no favourite
                // annotation, never keeps the icon of the previously assigned market.
                annotaionDrawableItem = null;
                // The value must not be null, because HasRealTimeData is read straight away.
                if (!marketRow.HasRealTimeData) {
                    var marketGeneralIndex = TickerChartLive.Services.Markets.MarketsInfoService.Instance.GetMarketGeneralIndexInfo(marketRow.Abrv);
                    if (marketGeneralIndex != null) {
                        var anno = marketGeneralIndex.CompanyAnnotations.Where(curAnnotation => curAnnotation.Type == Common.Market.AnnotationType.Favourite).FirstOrDefault();
                        if (anno != null)
                            annotaionDrawableItem = new Common.Market.AnnotationDrawableItem(anno);
                    }
                }

                // Width depends on both the name and the icon, so the next CalculateSize or
                // DrawMenuItem call must measure again.
                sizeCalculated = false;
                FenvoVo.Menu.GenericDropDownButton.EnforceSizeRecalculation = true;
                Invalidate();
            }
        }
        public override System.Drawing.Size CalculateSize(System.Drawing.Graphics g) {
            if (!sizeCalculated) {
                PrepareItems(g);
                sizeCalculated = true;
            }
            return itemSize.ToSize();
        }
        public override void DrawMenuItem(System.Drawing.Graphics g, System.Drawing.Rectangle ClientRect, bool isMouseHover
                , bool isRightToLeft, bool alwaysRenderTextLeftToRight, System.Drawing.Color mouseHoverBackColor1
                , System.Drawing.Color mouseHoverBackColor2, System.Drawing.Color mouseHoverBorderColor, System.Drawing.Color arrowColor) {
            if (marketRow == null)
                return;

            if (!sizeCalculated) {
                //call the base method to calculate and prepare the items we will need when drawing this control. this will trigger PrepareItems call
                base.CalculateSizeOnRequest(g);
            }
            System.Drawing.StringFormat rowStrFmt = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.FontIndependant
                , StringAlignment.Near, StringAlignment.Center, isRightToLeft ? (alwaysRenderTextLeftToRight ? StringFormatFlags.NoWrap : StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap) : StringFormatFlags.NoWrap);
            int x = ClientRect.X + ContentPadding.Left;
            int y = ClientRect.Y;
            // The height of 26 matches the fixed height that PrepareItems gives itemSize.
            Rectangle stringRect = new Rectangle(x, y, (int)Math.Ceiling(textSize.Width), 26);
            x += stringRect.Width;
            // The icon sits right after the text and 5 pixels down. These are left-to-right bounds
            // and are mirrored later, once the text is placed.
            if (annotaionDrawableItem != null)
                annotaionDrawableItem.Bounds = new Rectangle(x, y + 5, annotaionDrawableItem.AnnotationInfo.Icon.Width, annotaionDrawableItem.AnnotationInfo.Icon.Height);

            // An empty name draws no text, but the icon is still drawn at the offset computed
            // above.
            if (!string.IsNullOrEmpty(marketRow.Name)) {
                stringRect = Common.DrawingUtils.rtl(isRightToLeft, stringRect, ClientRect);

                using (System.Drawing.SolidBrush ChartBackgroundBrush = new System.Drawing.SolidBrush(TextColor)) {
                    Common.TextUtils.DrawString(g, Common.TextUtils.InforceRightToLeftDirectionForArarbicString(isRightToLeft, marketRow.Name), TextFont.Font, ChartBackgroundBrush, stringRect, rowStrFmt, false);
                }
            }
            if (annotaionDrawableItem != null) {
                // The mirrored bounds are kept on the item, so the mouse-move hit test uses the
                // rectangle actually drawn.
                annotaionDrawableItem.Bounds = Common.DrawingUtils.rtl(isRightToLeft, annotaionDrawableItem.Bounds, ClientRect);
                g.DrawImageUnscaledAndClipped(annotaionDrawableItem.AnnotationInfo.Icon, annotaionDrawableItem.Bounds);
            }
        }
        void PrepareItems(System.Drawing.Graphics g) {
            if (marketRow == null)
                return;

            System.Drawing.StringFormat rowStrFmt = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.FontIndependant
                , StringAlignment.Near, StringAlignment.Center, Common.GlobalFlags.IsArabic ? System.Drawing.StringFormatFlags.DirectionRightToLeft | System.Drawing.StringFormatFlags.NoWrap : System.Drawing.StringFormatFlags.NoWrap);
            // The measuring direction follows GlobalFlags.IsArabic rather than the isRightToLeft
            // value passed to DrawMenuItem.
            textSize = g.MeasureString(marketRow.Name, TextFont.Font, this.ClientRect.Location, rowStrFmt);
            // For example, a text width of 80.3 rounds up to 81, and padding of 4 on each side
            // makes 89. A 16-pixel icon then adds 16 + 3, giving 108.
            int width = (int)Math.Ceiling(textSize.Width) + ContentPadding.Right + ContentPadding.Left;
            if (annotaionDrawableItem != null) {
                width += annotaionDrawableItem.AnnotationInfo.Icon.Width;
                width += 3;
            }
            itemSize = new System.Drawing.Size(width, 26);
        }
        void MarketSummaryMarketFlatToolBarItem_MouseMove(object sender, MouseEventArgs e) {
            if (annotaionDrawableItem != null) {
                // Bounds come from the last DrawMenuItem call, so before the first paint the hit
                // test uses an empty rectangle.
                if (annotaionDrawableItem.Bounds.Contains(e.Location)) {
                    var item = this;
                    // The abbreviation is set before Show so the shared tooltip instance knows
                    // which market to describe. The tooltip is anchored to the whole item's screen
                    // rectangle, not just the icon.
                    TickerChartLive.Views.ToolTips.Annotations.DelayedMarketAnnotationToolTip.Instance.MarketAbrv = marketRow.Abrv;
                    FenvoVo.ToolTips.ToolTipService.Instance.Show(TickerChartLive.Views.ToolTips.Annotations.DelayedMarketAnnotationToolTip.Instance
                        , ItemParent, ItemParent.RectangleToScreen(item.Bounds));
                    return;
                }

                // Leaving the icon hides the tooltip. With no icon item, mouse moves do nothing.
                if (!annotaionDrawableItem.Bounds.Contains(e.Location))
                    FenvoVo.ToolTips.ToolTipService.Instance.Hide(FenvoVo.ToolTips.ToolTipType.DelayedMarketAnnotation);
            }
        }
        /// <summary>
        /// Null when no icon is shown.
        /// </summary>
        Common.Market.AnnotationDrawableItem annotaionDrawableItem;
        Common.Market.MarketRowInfo marketRow;
        bool sizeCalculated;
        System.Drawing.SizeF itemSize;
        /// <summary>
        /// Kept from PrepareItems so drawing reuses the measured text width.
        /// </summary>
        System.Drawing.SizeF textSize;
    }
}
