/*
 * Draws small rectangular buttons straight onto the chart surface with GDI+. The abstract base
 * holds the shared text, icon, font, hover flag and paired idle/hover colours, and its colour
 * properties choose between each pair from IsMouseHover. Callers must run PrepareRectangles, with
 * a Graphics and an x position, before Draw, because Draw only paints into the MainRect,
 * _ImageRect and _TextRect computed there. Subclasses set their theme colours, text and icon in
 * their constructors. The trades button also re-picks its icon from a chart setting on every Draw,
 * and the publish button uses its own layout pinned to the chart's bottom edge and draws no
 * border.
 */
using System.Drawing;
using Common;
using TickerChartLib;
using TickerChartLib.TickerForm;
using ObtaRia;

namespace ChartControl4
{
    public abstract class ChartControlDrawing
    {
        #region Fields

        /// <summary>
        /// Owning chart control, read during layout for the chart area geometry and, in the trades
        /// button, for the show-trades setting.
        /// </summary>
        protected TickerChartChartControl TickerChartChartControl;
        /// <summary>
        /// Both are set only by PrepareRectangles. The base layout leaves _ImageRect untouched when
        /// there is no icon, which is harmless because Draw then skips the icon.
        /// </summary>
        protected Rectangle _ImageRect, _TextRect;

        #endregion

        #region Properties

        /// <summary>
        /// Each subclass returns one fixed value, which tells the owner what kind of button this
        /// is.
        /// </summary>
        public abstract ChartControlDrawingType DrawingType { get; }

        public Image Icon { get; set; }

        public string Text { get; set; }

        public Font TextFont { get; set; }

        /// <summary>
        /// Set from outside. It switches all three colour properties, and it decides whether Draw
        /// paints the icon at full opacity or faded.
        /// </summary>
        public bool IsMouseHover { get; set; }

        /// <summary>
        /// Opacity used for the icon while the mouse is not over the button. It stays 0 unless a
        /// subclass sets it, and the drawings and trades buttons use 0.7.
        /// </summary>
        protected float Alpha { get; set; }

        public Rectangle MainRect { get; set; }

        protected Color BackColor_Idle { get; set; }

        protected Color BackColor_Hover { get; set; }

        /// <summary>
        /// Resolved on every read, so the fill colour follows IsMouseHover with no extra state
        /// change.
        /// </summary>
        protected Color BackColor
        {
            get { return IsMouseHover ? BackColor_Hover : BackColor_Idle; }
        }

        protected Color BorderColor_Idle { get; set; }

        protected Color BorderColor_Hover { get; set; }

        protected Color BorderColor
        {
            get { return IsMouseHover ? BorderColor_Hover : BorderColor_Idle; }
        }

        protected Color TextColor_Idle { get; set; }

        protected Color TextColor_Hover { get; set; }

        protected Color TextColor
        {
            get { return IsMouseHover ? TextColor_Hover : TextColor_Idle; }
        }

        #endregion

        #region Constructors

        public ChartControlDrawing(TickerChartChartControl tickerChartChartControl)
        {
            TickerChartChartControl = tickerChartChartControl;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The button sits 5 px right of xLocation and 17 px below the top of the main chart area,
        /// with a fixed height of 23. Its width is the measured text width plus 10 plus the icon
        /// width. For example, text 60 px wide with a 16x16 icon gives a width of 86, an icon at
        /// X+2 and Y+3, and a text box starting at X+20 that is 65 px wide.
        /// </summary>
        public virtual void PrepareRectangles(Graphics g, int xLocation)
        {
            // The measured width is truncated to an int, so fractional pixels are dropped.
            int textWidth = (int)TextUtils.MeasureString(g, Text, TextFont).Width;
            int imageHeight = TickerChartChartControl.ChartWinControl1.Chart.MainArea.Rect.Location.Y + 17;
            // A null icon adds no width.
            int imageWidth = Icon?.Width ?? 0;
            MainRect = new Rectangle(xLocation + 5, imageHeight,
                textWidth + 10 + imageWidth, 23);
            int spaceBet = 2;
            if (Icon != null)
            {
                // The icon is centred vertically using integer halves: 23/2 - 16/2 = 11 - 8 = 3 px
                // below the top.
                _ImageRect = new Rectangle(MainRect.X + spaceBet, MainRect.Y + (MainRect.Height / 2 - Icon.Height / 2),
                    imageWidth, Icon.Height);

                // The text box starts 2 px after the icon and is 5 px wider than the text, which
                // leaves room for centred drawing.
                _TextRect = new Rectangle(_ImageRect.X + _ImageRect.Width + spaceBet, MainRect.Y,
                    textWidth + 5, MainRect.Height);
            }
            else
            {

                // Without an icon the text box starts 2 px inside the left edge.
                _TextRect = new Rectangle(MainRect.X + spaceBet, MainRect.Y,
                    textWidth + 5, MainRect.Height);
            }
        }

        /// <summary>
        /// Paints, in order, the background, the border, the centred text and then the icon, so
        /// that later layers sit on top of the fill. In Arabic mode the text format adds
        /// right-to-left direction. The icon is drawn unscaled and clipped while hovered, and is
        /// faded through drawAlphaImage with Alpha otherwise.
        /// </summary>
        public virtual void Draw(Graphics g)
        {
            #region StringFormat

            StringFormat strFormat;
            if (GlobalFlags.IsArabic)
            {
                strFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.GenericTypographic, StringAlignment.Center, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
            }
            else
            {
                strFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.GenericTypographic, StringAlignment.Center, StringAlignment.Center);
            }

            #endregion

            // Each brush and pen is created for this call and disposed by the using block.
            using (SolidBrush brush = new SolidBrush(BackColor))
            {
                g.FillRectangle(brush, MainRect);
            }
            using (Pen pen = new Pen(BorderColor))
            {
                g.DrawRectangle(pen, MainRect);
            }
            using (SolidBrush brush = new SolidBrush(TextColor))
            {
                TextUtils.DrawString(g, Text, TextFont, brush, _TextRect, strFormat, false);
            }
            if (Icon != null)
            {
                if (IsMouseHover)
                {
                    g.DrawImageUnscaledAndClipped(Icon, _ImageRect);
                }
                else
                {
                    DrawingUtils.drawAlphaImage(g, Icon, _ImageRect, Alpha);
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Text-only button: it sets no icon, so the base layout gives it a text-only rectangle. Both
    /// text colours are the same, so only the fill and border change on hover.
    /// </summary>
    public class DelayedDataChartControl : ChartControlDrawing
    {
        public override ChartControlDrawingType DrawingType
        {
            get { return ChartControlDrawingType.Delayed; }
        }

        #region Constructors

        public DelayedDataChartControl(TickerChartChartControl tickerChartChartControl)
            : base(tickerChartChartControl)
        {
            Text = "Data are delayed".ArabizingFormText(GlobalFlags.LogEnums.Info);
            TextFont = Main.CurrentTheme.SmallFont.NonResizableFont;
            BackColor_Hover = Main.CurrentTheme.Chart_DelayedData_Button_BackColor_Hover;
            BackColor_Idle = Main.CurrentTheme.Chart_DelayedData_Button_BackColor_Idle;
            BorderColor_Hover = Main.CurrentTheme.Chart_DelayedData_Button_BorderColor_Hover;
            BorderColor_Idle = Main.CurrentTheme.Chart_DelayedData_Button_BorderColor_Idle;
            TextColor_Hover = Main.CurrentTheme.Chart_DelayedData_Button_TextColor;
            TextColor_Idle = Main.CurrentTheme.Chart_DelayedData_Button_TextColor;
        }

        #endregion
    }

    /// <summary>
    /// Icon-and-text button whose icon is faded to 0.7 opacity when the mouse is not over it.
    /// </summary>
    public class MyDrawingsChartControl : ChartControlDrawing
    {
        public override ChartControlDrawingType DrawingType
        {
            get { return ChartControlDrawingType.Drawings; }
        }

        #region Constructors

        public MyDrawingsChartControl(TickerChartChartControl tickerChartChartControl)
            : base(tickerChartChartControl)
        {
            Icon = Main.CurrentTheme.Chart_MyDrawings_DrawingsIcon;
            Text = "Chart Drawings".ArabizingFormText();
            TextFont = Main.CurrentTheme.SmallFont.NonResizableFont;
            BackColor_Hover = Main.CurrentTheme.Chart_MyDrawings_Button_BackColor_Hover;
            BackColor_Idle = Main.CurrentTheme.Chart_MyDrawings_Button_BackColor_Idle;
            BorderColor_Hover = Main.CurrentTheme.Chart_MyDrawings_Button_BorderColor_Hover;
            BorderColor_Idle = Main.CurrentTheme.Chart_MyDrawings_Button_BorderColor_Idle;
            TextColor_Hover = Main.CurrentTheme.Chart_MyDrawings_Button_TextColor_Hover;
            TextColor_Idle = Main.CurrentTheme.Chart_MyDrawings_Button_TextColor_Idle;
            Alpha = 0.7f;
        }

        #endregion
    }

    /// <summary>
    /// Button whose icon reflects whether all trades are shown on the chart.
    /// </summary>
    public class MyTradesChartControl : ChartControlDrawing
    {
        /// <summary>
        /// Both icons are taken from the theme once, and Icon is switched between them.
        /// </summary>
        private readonly Image _ShowIcon;
        private readonly Image _HideIcon;

        public override ChartControlDrawingType DrawingType
        {
            get { return ChartControlDrawingType.Trades; }
        }

        #region Constructors

        public MyTradesChartControl(TickerChartChartControl tickerChartChartControl)
            : base(tickerChartChartControl)
        {
            _ShowIcon = Main.CurrentTheme.Chart_MyTrades_TradesIcon;
            _HideIcon = Main.CurrentTheme.Chart_MyTrades_TradesHiddenIcon;
            // The starting icon matches the current show-trades setting. PrepareRectangles sizes
            // the layout from whichever icon is set at that moment.
            Icon = tickerChartChartControl.ChartControlProperties.DrawingsInfo.ShowAllTradesOnChart
                ? _ShowIcon
                : _HideIcon;
            Text = "Chart Trades".ArabizingFormText();
            TextFont = Main.CurrentTheme.SmallFont.NonResizableFont;
            BackColor_Hover = Main.CurrentTheme.Chart_MyTrades_Button_BackColor_Hover;
            BackColor_Idle = Main.CurrentTheme.Chart_MyTrades_Button_BackColor_Idle;
            BorderColor_Hover = Main.CurrentTheme.Chart_MyTrades_Button_BorderColor_Hover;
            BorderColor_Idle = Main.CurrentTheme.Chart_MyTrades_Button_BorderColor_Idle;
            TextColor_Hover = Main.CurrentTheme.Chart_MyTrades_Button_TextColor_Hover;
            TextColor_Idle = Main.CurrentTheme.Chart_MyTrades_Button_TextColor_Idle;
            Alpha = 0.7f;
        }

        #endregion

        /// <summary>
        /// Repeats the base drawing steps, but re-selects Icon before painting it. A change to
        /// ShowAllTradesOnChart therefore shows at the next repaint without rebuilding the button.
        /// </summary>
        public override void Draw(Graphics g)
        {
            #region StringFormat

            StringFormat strFormat;
            if (GlobalFlags.IsArabic)
            {
                strFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.GenericTypographic, StringAlignment.Center, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
            }
            else
            {
                strFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.GenericTypographic, StringAlignment.Center, StringAlignment.Center);
            }

            #endregion

            using (SolidBrush brush = new SolidBrush(BackColor))
            {
                g.FillRectangle(brush, MainRect);
            }
            using (Pen pen = new Pen(BorderColor))
            {
                g.DrawRectangle(pen, MainRect);
            }
            using (SolidBrush brush = new SolidBrush(TextColor))
            {
                TextUtils.DrawString(g, Text, TextFont, brush, _TextRect, strFormat, false);
            }

            // One of the two cached icons is assigned here, so the icon step below draws without
            // checking Icon for null.
            Icon = this.TickerChartChartControl.ChartControlProperties.DrawingsInfo.ShowAllTradesOnChart ? _ShowIcon : _HideIcon;
            if (IsMouseHover)
            {
                g.DrawImageUnscaledAndClipped(Icon, _ImageRect);
            }
            else
            {
                DrawingUtils.drawAlphaImage(g, Icon, _ImageRect, Alpha);
            }
        }
    }

    /// <summary>
    /// Button drawn along the bottom of the chart. It sets no border colours and its Draw paints no
    /// border.
    /// </summary>
    public class PublishChartControl : ChartControlDrawing
    {
        public override ChartControlDrawingType DrawingType
        {
            get { return ChartControlDrawingType.Publish; }
        }

        #region Constructors

        public PublishChartControl(TickerChartChartControl tickerChartChartControl)
            : base(tickerChartChartControl)
        {
            Icon = Main.CurrentTheme.Chart_Publish_Chart_Pen;
            Text = "Publish Chart Properties".ArabizingFormText();
            TextFont = Main.CurrentTheme.NormalBoldFont.NonResizableFont;
            BackColor_Hover = Main.CurrentTheme.Chart_PublishChart_Button_BackColor_Hover;
            BackColor_Idle = Main.CurrentTheme.Chart_PublishChart_Button_BackColor_Idle;
            TextColor_Hover = Main.CurrentTheme.Chart_PublishChart_Button_TextColor_Hover;
            TextColor_Idle = Main.CurrentTheme.Chart_PublishChart_Button_TextColor_Idle;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Builds a 26 px tall button whose bottom edge lines up with the chart rectangle's bottom,
        /// 40 px wider than the text. For example, text 100 px wide with a 16x16 icon gives a width
        /// of 140 and places the icon at X+10 and Y+5. The text box starts at the icon's left edge
        /// and spans the full button width, and both rectangles are then passed through
        /// DrawingUtils.rtl with the Arabic flag and MainRect.
        /// </summary>
        public override void PrepareRectangles(Graphics g, int xLocation)
        {
            int controlHeight = 26;
            // Despite its name, this value is the button's top y: the chart bottom minus the
            // control height.
            int virticalPadding = this.TickerChartChartControl.ChartWinControl1.Chart.Rect.Bottom - controlHeight;
            int textWidth = (int)TextUtils.MeasureString(g, Text, TextFont).Width;
            MainRect = new Rectangle(xLocation, virticalPadding, textWidth + 40, controlHeight);
            int spaceBet = 2;

            // The icon is inset by half its own width plus 2 px, and is centred vertically. This
            // relies on the Icon assigned in the constructor.
            _ImageRect = new Rectangle(MainRect.Left + Icon.Width / 2 + spaceBet,
                MainRect.Y + (MainRect.Height / 2 - Icon.Height / 2),
                Icon.Width, Icon.Height);
            _TextRect = new Rectangle(_ImageRect.Left, MainRect.Y + spaceBet, MainRect.Width, MainRect.Height);
            _TextRect = DrawingUtils.rtl(GlobalFlags.IsArabic, _TextRect, MainRect);
            _ImageRect = DrawingUtils.rtl(GlobalFlags.IsArabic, _ImageRect, MainRect);

        }

        /// <summary>
        /// Fills the background and draws the text, then the icon at full opacity whether or not
        /// the mouse is over it. No border is drawn.
        /// </summary>
        public override void Draw(Graphics g)
        {
            #region StringFormat

            StringFormat strFormat;
            if (GlobalFlags.IsArabic)
            {
                strFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.GenericTypographic, StringAlignment.Center, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
            }
            else
            {
                strFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.GenericTypographic, StringAlignment.Center, StringAlignment.Center);
            }

            #endregion

            using (SolidBrush brush = new SolidBrush(BackColor))
            {
                g.FillRectangle(brush, MainRect);
            }

            using (SolidBrush brush = new SolidBrush(TextColor))
            {
                TextUtils.DrawString(g, Text, TextFont, brush, _TextRect, strFormat, false);
            }

            g.DrawImageUnscaledAndClipped(Icon, _ImageRect);
        }

        #endregion
    }
}
