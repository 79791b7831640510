/*
 * Holds the appearance settings of one tab header and paints it. The title text is centred in
 * TitleRectangle in either the selected or the normal colour, and a coloured bar runs along the
 * bottom edge while the header is selected. The font, both text colours, the bar colour and a
 * 3-pixel bar height are taken from the current theme at construction.
 */
using System;
using System.Drawing;
using Common;
using ObtaRia;
namespace FenvoVo.CustomControls.CustomTabControl
{
    /// <summary>
    /// Custom tab page header.
    /// </summary>
    public class CustomTabPageTitle
    {
        #region Properties

        public bool IsSelected { get; set; }
        public string TitleText { get; set; }
        public Font TitleFont { get; set; }
        public Color TitleForeColor { get; set; }
        public Color TitleSelectedForeColor { get; set; }
        public Rectangle TitleRectangle { get; set; }
        public Color SelectedIndicatorColor { get; set; }
        public int SelectedIndicatorHeight { get; set; }

        #endregion

        #region Constructors

        public CustomTabPageTitle()
        {
            TitleFont = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            TitleForeColor = ObtaRia.Main.CurrentTheme.Chart_Properties_TabView_ForeColor;
            TitleSelectedForeColor = ObtaRia.Main.CurrentTheme.Chart_Properties_TabView_SelectedTab_EffectColor;
            SelectedIndicatorColor = ObtaRia.Main.CurrentTheme.Chart_Properties_TabView_SelectedTab_EffectColor;

            SelectedIndicatorHeight = 3;
        }

        #endregion

        #region Methods

        public void Draw(Graphics g)
        {
            // Rounding the height up means the band below is never shorter than the measured text.
            var heightText = (int)Math.Ceiling(g.MeasureString(TitleText, TitleFont).Height);
            // Centres a band of text height vertically in the title rectangle using integer
            // division. For example, Y=10, Height=30 and a 15-pixel text give 10 + 15 - 7 = 18, so
            // the band spans rows 18 to 33 at the full width.
            var area = new Rectangle(TitleRectangle.X, TitleRectangle.Y + TitleRectangle.Height / 2 - heightText / 2, TitleRectangle.Width, heightText);
            
            // A zero or negative width draws nothing, not even the selection bar.
            if (area.Width > 0)
            {
                // NoWrap keeps the title on one line, and right-to-left direction is added when
                // the Arabic flag is set.
                var sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Generic, StringAlignment.Center, StringAlignment.Center,GlobalFlags.IsArabic ? StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap : StringFormatFlags.NoWrap);
                using (var brush = new SolidBrush(IsSelected ? TitleSelectedForeColor : TitleForeColor))
                    TextUtils.DrawString(g, TitleText, TitleFont, brush, area, sf, false);

                if (IsSelected)
                {
                    // The bar lies inside the rectangle's bottom edge: with Bottom 40 and height 3
                    // it covers rows 37 to 39.
                    using (var brush = new SolidBrush(SelectedIndicatorColor))
                        g.FillRectangle(brush, new Rectangle(TitleRectangle.X, TitleRectangle.Bottom - SelectedIndicatorHeight, TitleRectangle.Width, SelectedIndicatorHeight));
                }
            }
        }

        #endregion
    }
}
