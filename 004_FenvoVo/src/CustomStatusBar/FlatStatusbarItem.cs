/*
 * Draws a status-bar item as a hover-highlighted text-and-icon button that raises ItemClick on
 * click. Each paint and each size measurement first copies the item's current text, font, colors,
 * padding, size and mouse state into one reused DrawableMenuItem, then hands it to MenuDrawer.
 * Mouse enter and leave toggle a hover flag, repaint only when that flag changes, and show or hide
 * the shared custom-text tooltip. An Inherited gravity is resolved at read time from the control's
 * right-to-left setting.
 */
using System;
using Common;
using System.Windows.Forms;
using System.Drawing;
using ObtaRia;
using FenvoVo.ToolTips;
using FenvoVo.AutoHideToolbar;


namespace FenvoVo.CustomStatusBar
{
    /// <summary>
    /// menu item which rests within a CustomStatusBar
    /// </summary>
    public partial class FlatStatusbarItem : UserControl, IPainter, IStatusBarItem
    {
        #region IStatusBarItem Members

       
        private Gravity gravity ;

        public Gravity Gravity
        {
            // Inherited is resolved on every read, not stored: with RightToLeft.Yes it reads as
            // Right, otherwise Left, so the item follows later changes to RightToLeft.
            get {
                if (gravity == Gravity.Inherited)
                {
                    if (IsRightToLeft)
                        return Gravity.Right;
                    else
                        return Gravity.Left;
                }
                else
                    return gravity; 
            }
            set { gravity = value; }
        }

        protected string _ItemText;
        public string ItemText
        {
            get { return _ItemText; }
            set { _ItemText = value; Invalidate(); }
        }
        protected Color _TextColor;
        public Color TextColor
        {
            get { return _TextColor; }
            set { _TextColor = value; Invalidate(); }
        }

        protected Image _ItemImage;
        public Image ItemImage
        {
            get { return _ItemImage; }

            set { _ItemImage = value; Invalidate(); }
        }

        protected FontMapper _ItemFont;        
        public Font ItemFont { get { return _ItemFont.NonResizableFont; } }


        #endregion

        /// <summary>
        /// Raised only by OnMouseClick, and only when Selectable is true.
        /// </summary>
        public EventHandler ItemClick;

        #region colors
        /// <summary>
        /// The hover color setters do not call Invalidate, so a new hover color shows on the next
        /// repaint. Only the idle back color setter repaints at once.
        /// </summary>
        private Color _MenuSubItem_MouseHover_BorderColor;
        public Color MenuSubItem_MouseHover_BorderColor
        {
            get { return _MenuSubItem_MouseHover_BorderColor; }
            set { _MenuSubItem_MouseHover_BorderColor = value; }
        }

        private Color _MenuSubItem_MouseHover_BackColor1;
        public Color MenuSubItem_MouseHover_BackColor1
        {
            get { return _MenuSubItem_MouseHover_BackColor1; }
            set { _MenuSubItem_MouseHover_BackColor1 = value; }
        }

        private Color _MenuSubItem_MouseHover_BackColor2;
        public Color MenuSubItem_MouseHover_BackColor2
        {
            get { return _MenuSubItem_MouseHover_BackColor2; }
            set { _MenuSubItem_MouseHover_BackColor2 = value; }
        }

        private Color _MenuSubItem_IdleBackColor;
        public Color MenuSubItem_IdleBackColor
        {
            get { return _MenuSubItem_IdleBackColor; }
            set { _MenuSubItem_IdleBackColor = value; Invalidate(); }
        }

        /// <summary>
        /// When false, clicks raise nothing and the hover highlight is suppressed in
        /// populateDrawer.
        /// </summary>
        protected bool _Selectable;
        public bool Selectable
        {
            get { return _Selectable; }
            set { _Selectable = value; }
        }
#endregion 

        /// <summary>
        /// A single instance reused for every measure and paint; populateDrawer overwrites all of
        /// its inputs each time, so no value carries over from an earlier call.
        /// </summary>
        protected DrawableMenuItem drawer;

        public bool IsRightToLeft
        {
            get { return this.RightToLeft == System.Windows.Forms.RightToLeft.Yes; }
        }

         private bool _alwaysRenderTextLeftToRight;
        public bool AlwaysRenderTextLeftToRight
        {
            get { return _alwaysRenderTextLeftToRight; }
            set { _alwaysRenderTextLeftToRight = value; }
        }


        /// <summary>
        /// Tracks hover so enter and leave invalidate only on a real state change.
        /// </summary>
        bool _MouseInside;
       
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            
            // The tooltip is shown on every enter, even when the hover flag is already set.
            ShowToolTip();
            if (!_MouseInside)
            {
                _MouseInside = true;
                Invalidate();
            }
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            ToolTipService.Instance.Hide(ToolTipType.CustomTextToolTip);
            
            if (_MouseInside)
            {
                _MouseInside = false;
                Invalidate();
            }
        }
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (ItemClick != null && Selectable)
                ItemClick(this, new EventArgs());
        }


        public FlatStatusbarItem()
        {
            _ItemText = "";
            _Selectable = true;
            // Alpha 102 of 255 draws disabled text at about 40% opacity of TextColor.
            _DisabledColorAlpha = 102;
            // 5 px on the left and 10 px on the right of the content; none above or below.
            _ContentPadding = new Padding(5, 0, 10, 0);
            _SelectionPadding = new Padding(0, 0, 0, 0);
            // The FontMapper is kept, not a Font; ItemFont reads its NonResizableFont on every
            // access.
            _ItemFont = clsFontController.Instance().Normal();
            this._MenuSubItem_MouseHover_BorderColor = Main.CurrentTheme.MainMenu_Toolbar_StatusbarItem_BorderColor;
            this._MenuSubItem_MouseHover_BackColor1 = Main.CurrentTheme.MainMenu_Toolbar_StatusbarItem_BackColor1;
            this._MenuSubItem_MouseHover_BackColor2 = Main.CurrentTheme.MainMenu_Toolbar_StatusbarItem_BackColor2;
            MenuSubItem_IdleBackColor = Color.Transparent;

            InitializeComponent();
            // Double buffering with all painting in WM_PAINT avoids flicker. ResizeRedraw repaints
            // after a resize, so the drawer's ClientRect is rebuilt. Transparent back-color
            // support lets the idle back color default to Color.Transparent.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);

            drawer = new DrawableMenuItem();
            if (IsRightToLeft)
                Gravity = Gravity.Right;
        }



        /// <summary>
        /// The drawer is filled first so the size reflects the current text, font, image and
        /// padding.
        /// </summary>
        SizeF IStatusBarItem.MeasureSize()
        {
            populateDrawer();
            return MenuDrawer.MeasureSize(drawer);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawingUtils.paintMe(this,e);
        }
        /// <summary>
        /// Sets antialiasing and runs the base paint, then refreshes the drawer and draws text and
        /// icon over it.
        /// </summary>
        public void DoPaintMe(PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            base.OnPaint(e);
            populateDrawer();
            MenuDrawer.DrawTextAndIconMenuItem(e.Graphics, drawer);
        }

        protected virtual void populateDrawer()
        {
            drawer.ItemText = _ItemText;
            drawer.TextFont = this.ItemFont;
            drawer.IdleBackColor = MenuSubItem_IdleBackColor;
            drawer.MouseHoverBackColor1 = MenuSubItem_MouseHover_BackColor1;
            drawer.MouseHoverBackColor2 = MenuSubItem_MouseHover_BackColor2;
            drawer.MouseHoverBorderColor = MenuSubItem_MouseHover_BorderColor;
            drawer.ItemImage = ItemImage;
            drawer.Enabled = Enabled;
            // A non-selectable item never shows the hover highlight, even with the mouse over it.
            drawer.ShowHover = _MouseInside && Selectable;
            drawer.TextColor = TextColor;
            // Hover text uses the same color as idle text.
            drawer.HoverTextColor = TextColor;
            drawer.IsRightToLeft = IsRightToLeft;
            drawer.AlwaysRenderTextLeftToRight = AlwaysRenderTextLeftToRight;
            drawer.DisabledTextColor = DisabledTextColor;
            // Icon-only items (empty or null text) get no gap after the image, so they are not
            // widened by an unused spacing.
            drawer.ImageToTextSpacing = string.IsNullOrEmpty(_ItemText) ? 0 : (int)CustomStatusBar.MenuItemSpaceBetween;
            drawer.ContentPadding = ContentPadding;
            drawer.SelectionPadding = SelectionPadding;
            // Built from the current Width and Height on each call, so it always matches the
            // control's present size.
            drawer.ClientRect = new Rectangle(0, 0, Width, Height);
            drawer.MaintaineImageSpace = false;
        }

        private byte _DisabledColorAlpha;

        public virtual byte DisabledColorAlpha
        {
            get { return _DisabledColorAlpha; }
            set { _DisabledColorAlpha = value; }
        }

        protected virtual Color DisabledTextColor
        {
            // Keeps the RGB of TextColor and replaces only its alpha. Example: with TextColor
            // opaque black and alpha 102, disabled text is black at about 40% opacity.
            get { return Color.FromArgb(_DisabledColorAlpha, TextColor); }
        }

        private Padding _ContentPadding;
        public Padding ContentPadding
        {
            get { return _ContentPadding; }
            set { _ContentPadding = value; }
        }

        private Padding _SelectionPadding;
        public Padding SelectionPadding
        {
            get { return _SelectionPadding; }
            set { _SelectionPadding = value; }
        }

        private string _ItemToolTip;
        public string ItemToolTip
        {
            get { return _ItemToolTip; }
            set { _ItemToolTip = value; }
        }

        /// <summary>
        /// Show the tool tip to describe how to use the component
        /// </summary>
        private void ShowToolTip()
        {
            // Show the tool tip
            // ------------------
            if (string.IsNullOrEmpty(ItemToolTip))
                return;

            Rectangle rect = this.ClientRectangle;

            CustomTextToolTip.Instance.ToolTipText = ItemToolTip;

            // Puts the tooltip 5 px above the item, aligned to its right edge in right-to-left
            // mode and to its left edge otherwise.
            ToolTipService.Instance.Show(CustomTextToolTip.Instance, this, this.PointToScreen(new Point(IsRightToLeft
                ?this.Width-CustomTextToolTip.Instance.Width:0, rect.Y - 5 - CustomTextToolTip.Instance.Height)));
        }
    }
}
