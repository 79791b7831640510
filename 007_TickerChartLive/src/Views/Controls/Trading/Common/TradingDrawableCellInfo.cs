/*
 * Describes one cell of a custom-painted trading panel, with a small title above a larger value
 * and colors and fonts taken from the current theme. The owner first calls InitBounds to split the
 * cell rectangle into a title row and a value row, then calls Draw with its Graphics on each
 * paint. Draw fills the background, centers each string on a single line in its row, and outlines
 * the value row when the cell is selected. The cell holds no window or handle; it only keeps
 * settings and rectangles between those calls.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using ObtaRia;

// ReSharper disable once CheckNamespace
namespace TickerChartLive.Views.Controls.Trading.Common
{
    public class TradingDrawableCellInfo
    {
        #region Members

        private Color mBackGroundColor;
        private Color mTitleTextColor;
        private Color mValueTextColor;
        private Color mSelectedBorderColor;
        private Font mTitleFont;
        private Font mValueFont;
        private Padding mPadding;
        private Rectangle mBounds;
        private string mTitle;
        private Rectangle mTitleBounds;
        private string mValue;
        private Rectangle mValueBounds;
        private bool mSelected;
        private StringFormat mStringFormat;

        //Fonts and colors
        public Color BackColor
        {
            get { return mBackGroundColor; }
            set { mBackGroundColor = value; }
        }

        public Color TitleFontColor
        {
            get { return mTitleTextColor; }
            set { mTitleTextColor = value; }
        }

        public Color ValueFontColor
        {
            get { return mValueTextColor; }
            set { mValueTextColor = value; }
        }

        public Color SelectedBorderColor
        {
            get { return mSelectedBorderColor; }
            set { mSelectedBorderColor = value; }
        }

        public Font TextFont
        {
            get { return mTitleFont; }
            set { mTitleFont = value; }
        }

        public Font ValueFont
        {
            get { return mValueFont; }
            set { mValueFont = value; }
        }

        //Bounds
        public Padding Padding
        {
            get { return mPadding; }
            private set { mPadding = value; }
        }

        public Rectangle Bounds
        {
            get { return mBounds; }
            private set { mBounds = value; }
        }

        //Text and Vlue
        public string Title
        {
            get { return mTitle; }
            set { mTitle = value; }
        }

        public Rectangle TitleBounds
        {
            get { return mTitleBounds; }
            private set { mTitleBounds = value; }
        }

        public string Value
        {
            get { return mValue; }
            set { mValue = value; }
        }

        public Rectangle ValueBounds
        {
            get { return mValueBounds; }
            private set { mValueBounds = value; }
        }

        public bool Selected
        {
            get { return mSelected; }
            set { mSelected = value; }
        }

        /// <summary>
        /// The format is created on first use and reused by every Draw call. GlobalFlags.IsArabic
        /// is read only at that point, so the right-to-left flag stays fixed for the life of the
        /// cell.
        /// </summary>
        private StringFormat StringFormat
        {
            get
            {
                if (mStringFormat == null)
                {
                    mStringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NoWrap,
                        StringAlignment.Center, StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);
                }


                return mStringFormat;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Bounds and both text rectangles stay empty until InitBounds is called.
        /// </summary>
        public TradingDrawableCellInfo()
        {
            Bounds = new Rectangle();

            BackColor = Color.Transparent;
            TitleFontColor = ObtaRia.Main.CurrentTheme.TradingLabelForeColor;
            ValueFontColor = ObtaRia.Main.CurrentTheme.TextForeColor;
            SelectedBorderColor = ObtaRia.Main.CurrentTheme.ListBox_SelectedItem_BorderColor;
            TextFont = ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont;
            ValueFont = ObtaRia.Main.CurrentTheme.NormalNumberFont.NonResizableFont;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Splits rect into two rows, each (rect.Height - padding.Bottom) / 2 high. The value row
        /// starts at the vertical midpoint, moved down by half the top padding. For example, rect
        /// (0,0,100,40) with padding 4 on every side gives title (4,4,92,18) and value
        /// (4,22,92,18). Each row is then passed to DrawingUtils.rtl with the Arabic flag and the
        /// parent rectangle, so any right-to-left placement happens there.
        /// </summary>
        public void InitBounds(Rectangle rect, Padding padding, Rectangle parent)
        {
            Bounds = rect;
            TitleBounds = new Rectangle(Bounds.X + padding.Left, Bounds.Y + padding.Top, Bounds.Width - padding.Left - padding.Right, (Bounds.Height - padding.Bottom) / 2);
            TitleBounds = DrawingUtils.rtl(GlobalFlags.IsArabic, TitleBounds, parent);
            ValueBounds = new Rectangle(Bounds.X + padding.Left, Bounds.Y + (Bounds.Height + padding.Top) / 2, Bounds.Width - padding.Left - padding.Right, (Bounds.Height - padding.Bottom) / 2);
            ValueBounds = DrawingUtils.rtl(GlobalFlags.IsArabic, ValueBounds, parent);
        }

        public void Draw(Graphics g)
        {
            // BackColor defaults to Transparent, so this fill has no visible effect unless the
            // owner sets a color.
            using (SolidBrush backBrush = new SolidBrush(BackColor))
            {
                g.FillRectangle(backBrush, Bounds);
            }

            using (SolidBrush valueBrush = new SolidBrush(TitleFontColor))
                TextUtils.DrawString(g, Title, TextFont, valueBrush, TitleBounds, StringFormat);

            using (SolidBrush valueBrush = new SolidBrush(ValueFontColor))
                TextUtils.DrawString(g, Value, ValueFont, valueBrush, ValueBounds, StringFormat);

            // The selection outline goes around the value row only, not the whole cell. It is
            // skipped when either the title or the value is null or empty.
            if (Selected && !string.IsNullOrEmpty(Title) && !string.IsNullOrEmpty(Value))
                using (var path = ValueBounds.RoundedRectangle(2, 1))
                    using (Pen pen = new Pen(SelectedBorderColor))
                        g.DrawPath(pen, path);
        }

        #endregion
    }
}
