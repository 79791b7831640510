/*
 * Holds a window's title as a main text item followed by a list of trailing text items, and
 * measures and draws them inside the title bounds. Draw clips and translates to the bounds and
 * records whether the format is vertical. It then lays the items out left to right, mirrors them
 * for Arabic, and swaps axes for vertical text before drawing each one. Because layout depends on
 * the vertical flag, that flag must be set before PrepareNeededWindowTitleDrawableItems runs.
 * IsEqual compares two infos by text only.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TickerChartDocking.Docking;

namespace TickerChartLive.Views.Screens.TickerChartDockContent
{
    public class WindowTitleInfo : IWindowTitleInfo
    {
        #region Fields

        private WindowTitleTextItem _windowTitle;
        /// <summary>
        /// Created once in the constructor and never replaced. Callers add items through the
        /// TitleEndExtraParams reference.
        /// </summary>
        private List<WindowTitleTextItem> _windowTitleEndExtraParams;
        private Rectangle _parentBounds;
        private bool _isTransFormedVertically;

        #endregion Fields

        #region Properties

        public WindowTitleTextItem Title
        {
            get
            {
                return _windowTitle;
            }
            set
            {
                _windowTitle = value;
            }
        }

        public List<WindowTitleTextItem> TitleEndExtraParams
        {
            get
            {
                return _windowTitleEndExtraParams;
            }
        }

        /// <summary>
        /// Joins the title and each extra item with a single space. For example, "A" followed by
        /// "B" and "C" gives "A B C". An empty title with one extra "B" gives " B".
        /// </summary>
        public virtual string FullTitleText
        {
            get
            {
                string titleText = Title.Text;

                foreach (var item in TitleEndExtraParams)
                {
                    titleText = string.Format("{0} {1}", titleText, item.Text);
                }

                return titleText;
            }
        }

        protected Rectangle ParentBounds
        {
            get
            {
                return _parentBounds;
            }
            set
            {
                _parentBounds = value;
            }
        }

        protected bool IsTransFormedVertically
        {
            get
            {
                return _isTransFormedVertically;
            }
            set
            {
                _isTransFormedVertically = value;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Without a Graphics object it measures with TextRenderer; otherwise it uses
        /// Common.TextUtils.MeasureString and rounds each side up, so a measured 10.2 by 13.0
        /// becomes 11 by 13.
        /// </summary>
        public virtual Size GetTotalSize(Graphics g, Font curFont)
        {
            if (g == null)
            {
                return TextRenderer.MeasureText(FullTitleText, curFont);
            }

            SizeF curSize = Common.TextUtils.MeasureString(g, FullTitleText, curFont);

            return new Size((int)Math.Ceiling(curSize.Width), (int)Math.Ceiling(curSize.Height));
        }

        /// <summary>
        /// Same as the overload above, but limited to maxSize. The StringFormat is used only when a
        /// Graphics object is supplied.
        /// </summary>
        public virtual Size GetTotalSize(Graphics g, Font curFont, Size maxSize, StringFormat stingFormat)
        {
            if (g == null)
            {
                return TextRenderer.MeasureText(FullTitleText, curFont, maxSize);
            }

            SizeF curSize = Common.TextUtils.MeasureString(g, FullTitleText, curFont, maxSize, stingFormat);

            return new Size((int)Math.Ceiling(curSize.Width), (int)Math.Ceiling(curSize.Height));
        }

        /// <summary>
        /// In vertical mode X and Y are swapped while width and height stay the same, so (3, 7, 50,
        /// 14) becomes (7, 3, 50, 14).
        /// </summary>
        protected Rectangle GetRectangleTransformedVertically(Rectangle curRectangle)
        {
            if (!IsTransFormedVertically)
            {
                return curRectangle;
            }

            int tempCurLeft = curRectangle.X;
            return new Rectangle(curRectangle.Y, tempCurLeft,
                curRectangle.Width, curRectangle.Height);
        }

        /// <summary>
        /// In Arabic the left edge is mirrored within the parent. For a parent 200 wide, a
        /// rectangle at left 3 and 50 wide moves to 200 - 50 - 3 = 147. In vertical mode the parent
        /// height is used as the span instead.
        /// </summary>
        protected Rectangle GetRightToLeftRectangle(Rectangle parentBounds, Rectangle curRectangle)
        {
            if (!Common.GlobalFlags.IsArabic)
            {
                return curRectangle;
            }

            if (IsTransFormedVertically)
            {
                return new Rectangle(parentBounds.Height - curRectangle.Height - curRectangle.Left, curRectangle.Top,
                    curRectangle.Width, curRectangle.Height);
            }

            return new Rectangle(parentBounds.Width - curRectangle.Width - curRectangle.Left, curRectangle.Top,
                curRectangle.Width, curRectangle.Height);
        }

        /// <summary>
        /// Starts at 0 in Arabic and -1 otherwise, then adds half of the spare space across the
        /// line for the first non-empty text. For example, a bar 24 high with text 14 high gives -1
        /// + 5 = 4. Vertical mode uses the width instead. With no text at all, only the starting
        /// value is returned.
        /// </summary>
        protected virtual int GetWindowTitleStartingTopLocation(Graphics g, Rectangle fullBounds, Font font, StringFormat format)
        {
            int curRight = Common.GlobalFlags.IsArabic ? 0 : -1;

            if (!string.IsNullOrEmpty(this.Title.Text))
            {
                var size = g.MeasureString(this.Title.Text, font, fullBounds.Location, format);
                curRight += IsTransFormedVertically ? (fullBounds.Width - (int)Math.Ceiling(size.Width)) / 2 : (fullBounds.Height - (int)Math.Ceiling(size.Height)) / 2;

                return curRight;
            }

            if (TitleEndExtraParams.Count > 0)
            {
                var size = g.MeasureString(TitleEndExtraParams[0].Text, font, fullBounds.Location, format);
                curRight += IsTransFormedVertically ? (fullBounds.Width - (int)Math.Ceiling(size.Width)) / 2 : (fullBounds.Height - (int)Math.Ceiling(size.Height)) / 2;

                return curRight;
            }

            return curRight;
        }

        #endregion Methods

        #region Construction & Destruction

        /// <summary>
        /// Starts with an empty title text and an empty extras list, so FullTitleText and Draw can
        /// read both right away.
        /// </summary>
        public WindowTitleInfo()
        {
            Title = new WindowTitleTextItem("");
            _windowTitleEndExtraParams = new List<WindowTitleTextItem>();
        }

        #endregion Construction & Destruction

        #region IWindowTitleInfo Members

        /// <summary>
        /// The previous clip is saved and always restored in the finally block. After the
        /// translate, all item bounds are relative to the top-left corner of fullBounds.
        /// </summary>
        public virtual void Draw(Graphics g, Rectangle fullBounds, Color forColor, Font font, StringFormat format)
        {
            var prevRegion = g.Clip;
            try
            {
                g.Clip = new Region(fullBounds);
                g.TranslateTransform(fullBounds.X, fullBounds.Y);
                ParentBounds = fullBounds;
                // This must be set before layout, because PrepareNeededWindowTitleDrawableItems
                // and GetWindowTitleStartingTopLocation read it.
                IsTransFormedVertically = format.FormatFlags.HasFlag(StringFormatFlags.DirectionVertical);

                PrepareNeededWindowTitleDrawableItems(g, fullBounds, font, format);

                if (!string.IsNullOrEmpty(this.Title.Text))
                {
                    // Mirroring runs before the axis swap because it reads the unswapped left
                    // edge.
                    Title.Bounds = GetRightToLeftRectangle(fullBounds, Title.Bounds);
                    Title.Bounds = GetRectangleTransformedVertically(Title.Bounds);
                    Title.Draw(g, forColor, font, format);
                }
                // Extra items are drawn even when the main title is empty.
                for (int i = 0; i <= TitleEndExtraParams.Count - 1; i++)
                {
                    TitleEndExtraParams[i].Bounds = GetRightToLeftRectangle(fullBounds, TitleEndExtraParams[i].Bounds);
                    TitleEndExtraParams[i].Bounds = GetRectangleTransformedVertically(TitleEndExtraParams[i].Bounds);
                    TitleEndExtraParams[i].Draw(g, forColor, font, format);
                }

                g.ResetTransform();
            }
            finally
            {
                g.Clip = prevRegion;
            }
        }

        /// <summary>
        /// Items share one top offset and advance from x = 3. The title adds its width, or its
        /// height when vertical, and a 5-pixel gap follows even without a title. For example, an
        /// 80-wide title puts the first extra at 3 + 80 + 5 = 88, and a 30-wide extra puts the next
        /// one at 118.
        /// </summary>
        protected virtual void PrepareNeededWindowTitleDrawableItems(Graphics g, Rectangle fullBounds, Font font, StringFormat format)
        {
            int startingLeft = 3;
            int startingTop = GetWindowTitleStartingTopLocation(g, fullBounds, font, format);
            if (!string.IsNullOrEmpty(this.Title.Text))
            {
                var size = g.MeasureString(this.Title.Text, font, fullBounds.Location, format);
                Title.Bounds = new Rectangle(startingLeft, startingTop, (int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height));
                startingLeft += IsTransFormedVertically ? Title.Bounds.Height : Title.Bounds.Width;
            }
            startingLeft += 5;
            foreach (var item in TitleEndExtraParams)
            {
                var size = g.MeasureString(item.Text, font, fullBounds.Location, format);
                item.Bounds = new Rectangle(startingLeft, startingTop, (int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height));

                startingLeft += IsTransFormedVertically ? item.Bounds.Height : item.Bounds.Width;
            }
        }

        /// <summary>
        /// Tooltip hooks from IWindowTitleInfo; this base class shows none. The two members below
        /// are also empty.
        /// </summary>
        public virtual void ShowAnnotationToolTipIfNeeded(
            Control baseControl, MouseEventArgs e)
        {
            //do nothing....
        }

        public virtual void HideAnnotationToolTip()
        {
            //do nothing....
        }

        public virtual void ShowAnnotationToolTipIfNeededRelativeToASpecificRect(
            Control baseControl, Rectangle parentRect, MouseEventArgs e)
        {
            //do nothing....
        }

        /// <summary>
        /// Equal only if the other object's runtime type is exactly WindowTitleInfo (a subclass
        /// never matches), the title texts match, and the extra texts match in the same order.
        /// Bounds and other state are not compared.
        /// </summary>
        public bool IsEqual(IWindowTitleInfo windowsTitle)
        {
            if (windowsTitle == null)
            {
                return false;
            }

            if (windowsTitle.GetType() != typeof(WindowTitleInfo))
            {
                return false;
            }

            WindowTitleInfo curInfo = (WindowTitleInfo)windowsTitle;

            if (Title.Text != curInfo.Title.Text)
            {
                return false;
            }

            if (TitleEndExtraParams.Count != curInfo.TitleEndExtraParams.Count)
            {
                return false;
            }

            for (int i = 0; i < TitleEndExtraParams.Count; ++i)
            {
                if (TitleEndExtraParams[i].Text != curInfo.TitleEndExtraParams[i].Text)
                {
                    return false;
                }
            }

            return true;
        }

        #endregion IWindowTitleInfo Members
    }
}
