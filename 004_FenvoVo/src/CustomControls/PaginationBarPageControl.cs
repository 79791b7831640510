/*
 * A single clickable label inside a pagination bar: a page number, a "see more" item or a
 * last-pages item, drawn as centred text with a coloured strip along its bottom edge. The page
 * type, fixed at construction, picks the font and decides whether the item can be clicked and
 * whether it takes the selected colour. Hover and selection flags call Invalidate, and the paint
 * handler chooses colours from them at each draw. A click on a clickable, unselected item raises
 * PageMouseClick with the item itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObtaRia;
using FenvoVo.CustomControls;
namespace FenvoVo.CustomControls
{
    public class PaginationBarPageControl : UserControl
    {

        #region Events

        public delegate void DelegateMouseClick(PaginationBarPageControl page);
        public event DelegateMouseClick PageMouseClick;

        #endregion

        #region Members

        private bool _IsSelected;
        private bool _IsHovered;
        private string _Text;
        private PageType _PageType;
        private int _PageNumber;
        private Font _Font;
        private Rectangle _BackRect;
        private Rectangle _RedLineRect;

        private Color _SelectedColor;
        private Color _HoverColor;
        private Color _IdleColor;

        private bool initialized = false;

        #endregion

        #region Properties

        /// <summary>
        /// True only for PageNumber items, so see-more and last-pages items are not selectable.
        /// </summary>
        public bool Selectable { get { return PageType == PageType.PageNumber; } }

        /// <summary>
        /// Every type except LastPages can be clicked; OnMouseClick returns early for a LastPages
        /// item.
        /// </summary>
        public bool Clickable { get { return PageType != PageType.LastPages; } }


        public bool IsSelected
        {
            get { return _IsSelected; }
            set { _IsSelected = value; Invalidate(); }
        }

        public bool IsHovered
        {
            get { return _IsHovered; }
            set { _IsHovered = value; Invalidate(); }
        }

        /// <summary>
        /// Declared without new, so it hides the inherited Text and Font members of the control.
        /// Painting reads the backing fields, so a value set through a base-class reference does
        /// not show.
        /// </summary>
        public string Text
        {
            get { return _Text; }
            private set { _Text = value; Invalidate(); }
        }

        public PageType PageType
        {
            get { return _PageType; }
            private set { _PageType = value; }
        }

        /// <summary>
        /// Stored for callers only; neither painting nor the click handler reads it.
        /// </summary>
        public int PageNumber
        {
            get { return _PageNumber; }
            set { _PageNumber = value; }
        }

        public Font Font
        {
            get { return _Font; }
            private set { _Font = value; }
        }

        #endregion

        #region GetColor Property

        /// <summary>
        /// Text colour. A LastPages item always uses the hover colour; for the rest, selected wins
        /// over hovered, then idle.
        /// </summary>
        private Color GetColor()
        {
            if (PageType == PageType.LastPages)
                return _HoverColor;

            if (IsSelected)
                return _SelectedColor;

            if (IsHovered)
                return _HoverColor;

            return _IdleColor;
        }

        #endregion

        #region GetColor2 Property

        /// <summary>
        /// Colour of the bottom strip. A LastPages item, the only type that is not clickable,
        /// always gets the idle colour; the others follow the same priority as GetColor.
        /// </summary>
        private Color GetColor2()
        {
            if (!Clickable)
                return _IdleColor;

            if (IsSelected)
                return _SelectedColor;

            if (IsHovered)
                return _HoverColor;

            return _IdleColor;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// PageType is set before the switch because the font depends on it; a type not listed in
        /// the switch leaves Font null.
        /// </summary>
        public PaginationBarPageControl(PageType pageType, string text)
        {
            PageType = pageType;
            Text = text;
            switch (PageType)
            {
                case PageType.LastPages:
                    this.Font = ObtaRia.Main.CurrentTheme.NormalBoldFont.NonResizableFont;
                    break;
                case PageType.SeeMore:
                    this.Font = ObtaRia.Main.CurrentTheme.NormalBoldFont.NonResizableFont;
                    break;
                case PageType.PageNumber:
                    this.Font = ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
                    break;
            }

            InitializeComponent();

            _SelectedColor = ObtaRia.Main.CurrentTheme.PaginationBar_SelectedPageNumberColor;
            _HoverColor = ObtaRia.Main.CurrentTheme.PaginationBar_HoveredPageNumberColor;
            _IdleColor = ObtaRia.Main.CurrentTheme.PaginationBar_IdlePageNumberColor;

            // Transparent back colour needs SupportsTransparentBackColor, and UserPaint with
            // AllPaintingInWmPaint sends all drawing through OnPaint.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint |
            ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;

            this.Paint += OnPaint;
            this.MouseClick += OnMouseClick;
            this.MouseMove += OnMouseMove;
            this.MouseEnter += OnMouseEnter;
            this.MouseLeave += OnMouseLeave;
        }

        #endregion

        #region PrepareRects 方法
        /// <summary>
        /// Splits the control into a text area and a 5-pixel strip below it. At Height 30 the text
        /// area is y 0 to 25 and the strip is y 25, height 5. It runs once on first paint; after
        /// that the initialized flag stays true, so a later resize needs another call here.
        /// </summary>
        public void PrepareRects()
        {
            _BackRect = new Rectangle(0, 0, Width, Height - 5);
            _RedLineRect = new Rectangle(0, _BackRect.Bottom, Width, Height - _BackRect.Height);
            initialized = true;
        }

        #endregion

        #region OnPaint Event

        private void OnPaint(object sender, PaintEventArgs e)
        {
            try
            {
                if (!initialized)
                    PrepareRects();

                StringFormat format = null;
                // The global Arabic flag, not this control's RightToLeft, decides whether the text
                // is drawn right to left.
                if (Common.GlobalFlags.IsArabic)
                {
                    format = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.ReadyForRichTextBox,
                        StringAlignment.Center, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
                }
                else
                {
                    format = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.ReadyForRichTextBox,
                        StringAlignment.Center, StringAlignment.Center);
                }
                using (var brush = new SolidBrush(GetColor()))
                    Common.TextUtils.DrawString(e.Graphics, _Text, _Font, brush, _BackRect, format, false);

                using (var brush = new SolidBrush(GetColor2()))
                    e.Graphics.FillRectangle(brush, _RedLineRect);

            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }


        #endregion


        #region OnMouseClick Event

        /// <summary>
        /// Clicking the selected page again does nothing; the event carries the item so the handler
        /// can read its PageType and PageNumber.
        /// </summary>
        private void OnMouseClick(object sender, MouseEventArgs e)
        {
            if (!Clickable)
                return;

            if (_IsSelected)
                return;

            if (PageMouseClick != null)
                PageMouseClick(this);
        }

        #endregion

        #region OnMouseMove Event

        /// <summary>
        /// Hover is set once per entry, so the Invalidate in IsHovered runs on the first move, not
        /// on every move; a selected item never becomes hovered this way.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (_IsSelected)
                return;

            if (_IsHovered)
                return;

            IsHovered = true;
        }

        #endregion


        #region OnMouseEnter Event

        /// <summary>
        /// The hand cursor is shown over every item, including the LastPages item, which ignores
        /// clicks.
        /// </summary>
        private void OnMouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        #endregion

        #region OnMouseLeave Event

        /// <summary>
        /// Clearing IsHovered repaints the item even when it was already false.
        /// </summary>
        private void OnMouseLeave(object sender, EventArgs eventArgs)
        {
            this.Cursor = Cursors.Default;
            IsHovered = false;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code


        private System.ComponentModel.Container components = null;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
