/*
 * Implements a ToolStrip drop-down item that draws itself through one reused DrawableMenuItem and
 * sizes itself from its text, image and padding. Painting goes from DoPaintMe and the DrawMenuItem
 * overloads into DrawMenuItemTextAndIcon. That method fills _DrawableMenu, hands it to MenuDrawer,
 * and then measures and resizes the item if a size request is pending. The text and font setters
 * set calculateSizeRequest so the next paint measures again, and the static
 * EnforceSizeRecalculation forces a measurement on every paint. Colours and fonts come from the
 * current theme at construction, hover and click state is tracked across the mouse handlers, and
 * CreateDropDownMenu builds the drop-down on demand.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using System.Linq;
using FenvoVo.CustomMenu;
using static FenvoVo.CustomMenu.Utilities;
using FenvoVo.Menu.FlatMenu;
using ObtaRia;

namespace FenvoVo.Menu
{
    public class GenericDropDownButton : ToolStripDropDownItem, IPainter
    {

        /// <summary>
        /// Signature of the parameterless callback that CreateDropDownMenu invokes after the new
        /// drop-down is assigned.
        /// </summary>
        public delegate void OnCreateDropDownMenuItemDelegate();

        /// <summary>
        /// Raised from OnMouseEnter only on the change from not hovered to hovered, so repeated
        /// enters without a ResetStatus in between raise it once.
        /// </summary>
        public event EventHandler HoverVisible;
        /// <summary>
        /// Raised by the hiding Width setter, only when the width really changes while
        /// calculateSizeRequest is still true.
        /// </summary>
        public event EventHandler WidthCalculated;

        private Color _MouseHoverBackColor1;
        private Color _MouseHoverBackColor2;
        private Color _MouseHoverBorderColor;
        private Color _SelectedBorderColor;
        private Color _SelectedBackgroundColor;

        /// <summary>
        /// Floor for the item's height, applied in the constructor, in
        /// SetCalculatedSizeWithMinValuesIncluded and in CalculateSizeWithPaddingAndMargin before
        /// margins are added.
        /// </summary>
        protected int minHeight = 40;
        /// <summary>
        /// Floor for the applied width; it starts at 0, so it has no effect until a subclass sets
        /// it.
        /// </summary>
        protected int minWidth;
        /// <summary>
        /// When true, CalculateSize reserves the icon column and the image-to-text gap even when
        /// there is no image. The value is also copied to the drawable.
        /// </summary>
        protected bool MaintainImageSpace = true;
        /// <summary>
        /// Starts true so that the first paint measures the item; the ItemText and TextFont setters
        /// set it again.
        /// </summary>
        protected bool calculateSizeRequest = true;

        private Color _ArrowColor;

        protected FontMapper _font;
        /// <summary>
        /// One instance is reused for every paint; populateDrawableMenu overwrites its fields
        /// before each draw, so no state should be kept on it between paints.
        /// </summary>
        protected DrawableMenuItem _DrawableMenu = new DrawableMenuItem();
        private Padding _SelectionPadding = new Padding(0, 1, 0, 2);
        /// <summary>
        /// Default horizontal padding of 10 + 7 = 17 pixels is added to every measured width.
        /// </summary>
        private Padding _ContentPadding = new Padding(10, 0, 7, 0);

        /// <summary>
        /// Static, so it affects every instance; while true, each paint of each item measures again
        /// whatever calculateSizeRequest says.
        /// </summary>
        public static bool EnforceSizeRecalculation = false;

        public virtual Padding SelectionPadding
        {
            get { return _SelectionPadding; }
            set { _SelectionPadding = value; }
        }

        public virtual Padding ContentPadding
        {
            get
            {
                return _ContentPadding;
            }
            set
            {
                _ContentPadding = value;
            }
        }

        public ToolStrip ItemParent
        {
            get { return Parent; }
        }

        public virtual Color MouseHoverBorderColor
        {
            get { return _MouseHoverBorderColor; }
            set { _MouseHoverBorderColor = value; }
        }

        public virtual Color SelectedBorderColor
        {
            get { return _SelectedBorderColor; }
            set { _SelectedBorderColor = value; }
        }

        public virtual Color SelectedBackgroundColor
        {
            get { return _SelectedBackgroundColor; }
            set { _SelectedBackgroundColor = value; }
        }

        /// <summary>
        /// True only while hovered and the item is either selectable or has child items.
        /// populateDrawableMenu copies it, but DrawMenuItemTextAndIcon then replaces the drawable's
        /// value with isMouseHover &amp;&amp; Selectable.
        /// </summary>
        protected virtual bool ShowHover
        {
            get
            {
                return IsMouseHover && (Selectable || this.MenuItems.Count() > 0);
            }
        }

        public virtual Color MouseHoverBackColor1
        {
            get { return _MouseHoverBackColor1; }
            set { _MouseHoverBackColor1 = value; }
        }

        public virtual Color MouseHoverBackColor2
        {
            get { return _MouseHoverBackColor2; }
            set { _MouseHoverBackColor2 = value; }
        }
        protected virtual Color ArrowColor
        {
            get { return _ArrowColor; }
        }

        private bool _MouseHover;
        /// <summary>
        /// Set only by OnMouseEnter and cleared only by ResetStatus.
        /// </summary>
        public bool IsMouseHover
        {
            get { return _MouseHover; }
        }

        protected bool _IsImageSelected;
        public bool IsImageSelected
        {
            get { return _IsImageSelected; }
            set { _IsImageSelected = value; }
        }

        public string ItemText
        {
            get { return Text; }
            // Changing the text flags a new measurement, which happens at the end of the next
            // paint.
            set
            {
                Text = value;
                calculateSizeRequest = true;
                Invalidate();
            }
        }

        private bool _Checked = false;
        /// <summary>
        /// Drawn as the selected appearance only when Selectable is also true.
        /// </summary>
        public bool Checked
        {
            get { return _Checked; }
            set
            {
                _Checked = value;
                Invalidate();
            }
        }

        private bool _ShowShortcutKeys = false;
        public bool ShowShortcutKeys
        {
            get { return _ShowShortcutKeys; }
            set { _ShowShortcutKeys = value; }
        }

        /// <summary>
        /// Alias for ForeColor that also repaints; DisabledTextColor is derived from it.
        /// </summary>
        public Color TextColor
        {
            get
            {
                return this.ForeColor;
            }
            set
            {
                this.ForeColor = value;
                this.Invalidate();
            }
        }

        protected Color _HoverTextColor = Color.Empty;
        public Color HoverTextColor
        {
            get { return _HoverTextColor; }
            set { _HoverTextColor = value; }
        }

        /// <summary>
        /// Minimum icon column size; a smaller image still reserves 24 pixels, and a larger image
        /// widens the column.
        /// </summary>
        public virtual Size MinImageSize
        {
            get { return new Size(24, 24); }
        }

        public Image ItemImage
        {
            get { return Image; }
            // Unlike ItemText, setting the image does not flag a new measurement, so the size
            // changes only on the next text or font change or under EnforceSizeRecalculation.
            set
            {
                Image = value;
                Invalidate();
            }
        }

        protected Image _ItemHoverImage;
        public Image ItemHoverImage
        {
            get { return _ItemHoverImage; }
            set { _ItemHoverImage = value; }
        }

        protected virtual int ImageToTextSpacing
        {
            get { return 5; }
        }

        public FontMapper TextFont
        {
            get { return _font; }
            set
            {
                _font = value;
                calculateSizeRequest = true;
                Invalidate();
            }
        }

        protected FlatMenuItemStyle _Style;
        public FlatMenuItemStyle Style
        {
            get { return _Style; }
            set { _Style = value; }
        }


        private bool _Selectable = true;
        public bool Selectable
        {
            get { return _Selectable; }
            set { _Selectable = value; }
        }

        protected string _ShortCutText;
        public string ShortCutText
        {
            get { return _ShortCutText; }
            set { _ShortCutText = value; }
        }

        protected HotKeyEventArgs _ShortCutCode;
        public HotKeyEventArgs ShortCutCode
        {
            get { return _ShortCutCode; }
            set
            {
                _ShortCutCode = value;
                HotKeyHandeler.AddHotKey(value);
            }
        }

        protected Font _ShortCutFont;
        public Font ShortCutFont
        {
            get { return _ShortCutFont; }
            set { _ShortCutFont = value; }
        }

        protected Color _ShortCutForeColor = Color.White;
        public Color ShortCutForeColor
        {
            get { return _ShortCutForeColor; }
            set { _ShortCutForeColor = value; }
        }


        /// <summary>
        /// Hides the base Width, so only assignments made through this type or a subclass raise
        /// WidthCalculated. Resizing from CalculateSizeOnRequest clears the flag first and so
        /// raises no event, while CalculateSizeWithPaddingAndMargin leaves the flag set and can
        /// raise it.
        /// </summary>
        public new int Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                bool notifyWidthChanged = (base.Width != value);
                base.Width = value;
                if (notifyWidthChanged && calculateSizeRequest && WidthCalculated != null) {
                    WidthCalculated(this, new System.EventArgs());
                }
            }
        }

        /// <summary>
        /// Position used only by ClientRect and Location; it is kept apart from the base item's
        /// bounds and starts at (0, 0).
        /// </summary>
        private int x = 0;
        private int y = 0;
        public virtual Rectangle ClientRect
        {
            get
            {
                return new Rectangle(x, y, this.Width, this.Height);
            }
            // Size goes through the hiding Width, so this setter can raise WidthCalculated; the
            // position is only stored.
            set
            {
                this.Width = value.Width;
                this.Height = value.Height;
                x = value.X;
                y = value.Y;
            }
        }

        public Point Location
        {
            get { return new Point(x, y); }
            // Stores the coordinates used by ClientRect and does nothing else.
            set
            {
                x = value.X;
                y = value.Y;
            }
        }

        private int dropDownXAdjustment = 0;
        public virtual int DropDownXAdjustment
        {
            get { return dropDownXAdjustment; }
            set { dropDownXAdjustment = value; }
        }

        private int dropDownYAdjustment = 5;
        public virtual int DropDownYAdjustment
        {
            get { return dropDownYAdjustment; }
            set { dropDownYAdjustment = value; }
        }

        public bool IsRightToLeft
        {
            get { return RightToLeft == RightToLeft.Yes; }
        }

        private bool _AlwaysRenderTextLeftToRight;
        public bool AlwaysRenderTextLeftToRight
        {
            get { return _AlwaysRenderTextLeftToRight; }
            set { _AlwaysRenderTextLeftToRight = value; }
        }

        protected override Point DropDownLocation
        {
            get
            {
                // Shifts the base drop-down position, mirroring the X shift in right-to-left mode.
                // With base (100, 40), an X adjustment of 8 and right-to-left on, the result is
                // (92, 45) with the default Y adjustment of 5.
                Point drpPosition = base.DropDownLocation;
                int XPositionAdjustMent = dropDownXAdjustment;

                if (IsRightToLeft) {
                    XPositionAdjustMent *= -1;
                }
                return new Point(drpPosition.X + XPositionAdjustMent, drpPosition.Y + dropDownYAdjustment);
            }
        }

        private MenuItemsCollection _MenuItems;
        public virtual MenuItemsCollection MenuItems
        {
            get
            {
                return _MenuItems;
            }
        }

        /// <summary>
        /// Width is padding plus icon column, gap and text; height is padding plus the taller of
        /// text and image. With no image, text measured at 60.3 x 17.2 and the defaults, the text
        /// becomes 61 x 18, so the width is 17 + 24 + 5 + 61 = 107 and the height is 18. TextFont
        /// must be set before this is called.
        /// </summary>
        public virtual Size CalculateSize(Graphics g)
        {
            int width = ContentPadding.Left + ContentPadding.Right;
            int height = ContentPadding.Top + ContentPadding.Bottom;
            int iconWidth = 0;
            int iconHeight = 0;

            int textWidth = 0;
            int textHeight = 0;

            if (ItemImage != null)
            {
                iconWidth = Math.Max(MinImageSize.Width, ItemImage.Width);
                iconHeight = Math.Max(MinImageSize.Height, ItemImage.Height);
            }
            else
            {
                // Without an image only the column width is reserved; iconHeight stays 0, so the
                // text alone sets the height.
                iconWidth = MinImageSize.Width;
            }

            if (ItemText != "")
            {
                SizeF textSize = TextUtils.MeasureString(g, ItemText, TextFont.Font);
                textWidth = (int)Math.Ceiling(textSize.Width);
                textHeight = (int)Math.Ceiling(textSize.Height);
            }

            height += Math.Max(textHeight, iconHeight);

            // When false, both the icon column and the gap are dropped, even if an image is set.
            if (!MaintainImageSpace)
            {
                width += textWidth;
            }
            else
            {
                width += iconWidth + textWidth + ImageToTextSpacing;
            }
            return new Size(width, height);
        }

        /// <summary>
        /// Returns the outer size: the width is not floored by minWidth, while the height is
        /// floored by minHeight before the vertical margin is added. For a measured 107 x 18 and
        /// margins of 2 on each side, it returns 111 x 44. When UpdateSizeOnCalculation allows it,
        /// the item itself is also resized.
        /// </summary>
        public virtual Size CalculateSizeWithPaddingAndMargin(Graphics g)
        {
            Size size = this.CalculateSize(g);
            if (UpdateSizeOnCalculation())
                this.SetCalculatedSizeWithMinValuesIncluded(size);

            size.Width += (Margin.Left + Margin.Right);
            size.Height = Math.Max(this.minHeight, size.Height);
            size.Height += (Margin.Top + Margin.Bottom);
            return size;
        }

        /// <summary>
        /// Subclasses return false to measure without resizing the item.
        /// </summary>
        protected virtual bool UpdateSizeOnCalculation() { return true; }

        /// <summary>
        /// Clears the flag before resizing, so a resize made here does not count as pending and
        /// raises no WidthCalculated.
        /// </summary>
        protected void CalculateSizeOnRequest(Graphics g)
        {
            if (ShouldCalculateSize()) {
                calculateSizeRequest = false;
                Size minSize = this.CalculateSize(g);
                this.SetCalculatedSizeWithMinValuesIncluded(minSize);
            }
        }

        /// <summary>
        /// Subclasses can change when a paint measures the item again.
        /// </summary>
        protected virtual bool ShouldCalculateSize()
        {
            return calculateSizeRequest || GenericDropDownButton.EnforceSizeRecalculation;
        }


        public GenericDropDownButton()
         : base()
        {
            _MouseHoverBackColor1 = ObtaRia.Main.CurrentTheme.MenuItem_MouseHover_BackColor1;
            _MouseHoverBackColor2 = ObtaRia.Main.CurrentTheme.MenuItem_MouseHover_BackColor2;
            _MouseHoverBorderColor = ObtaRia.Main.CurrentTheme.MenuItem_MouseHover_BorderColor;
            _SelectedBorderColor = ObtaRia.Main.CurrentTheme.MenuItem_SelectedBorder;
            _SelectedBackgroundColor = ObtaRia.Main.CurrentTheme.MenuItem_SelectedBackground;
            _ArrowColor = ObtaRia.Main.CurrentTheme.MenuSubItemArrowColor;

            _font = ObtaRia.Main.CurrentTheme.Header2Font;
            _ShortCutFont = ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont;
            _MenuItems = new MenuItemsCollection(this);
            this.ForeColor = ObtaRia.Main.CurrentTheme.MenuItem_DefaultTextColor;
            this.HoverTextColor = ObtaRia.Main.CurrentTheme.MenuItem_DefaultTextColor;
            this.AutoSize = false;
            this.Height = minHeight;
        }


        protected override void OnMouseEnter(EventArgs mea)
        {
            base.OnMouseEnter(mea);
            // The event fires only on the transition into hover, but the item repaints on every
            // enter.
            if (!_MouseHover)
            {
                _MouseHover = true;
                if (HoverVisible != null) { HoverVisible(this, new System.EventArgs()); }
            }
            Invalidate();
        }


        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Clears hover and re-arms the one-click guard, so a drag can click this item again
            // after the pointer leaves.
            ResetStatus();
            hasClickPerformed = false;
        }

        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs mea)
        {
            base.OnMouseMove(mea);
            // A left button held with no press recorded on this item means the press began
            // elsewhere and was dragged in; that clicks once, and the guard stops further clicks
            // until the mouse leaves.
            if (mea.Button == System.Windows.Forms.MouseButtons.Left && !_mouseButttonIsDown && !hasClickPerformed)
            {
                PerformClick();
                hasClickPerformed = true;
            }
        }

        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            // Recorded before the base runs, so OnMouseUp and OnMouseMove can tell a press made on
            // this item from one made elsewhere.
            _mouseButttonIsDown = true;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // A release with no matching press on this item counts as a click, for a press that
            // started elsewhere, unless a drag has already clicked. A normal press and release
            // here is left to the base class.
            if (!_mouseButttonIsDown && !hasClickPerformed)
            {
                PerformClick();
                hasClickPerformed = true;
            }
            // Cleared only after the release check, so that check still sees whether the press
            // started here.
            _mouseButttonIsDown = false; ;
        }

        /// <summary>
        /// Empty hook; subclasses override it to react to pointer moves passed from a parent
        /// control.
        /// </summary>
        public virtual void HandleMouseMove(System.Drawing.Point point, System.Windows.Forms.Control parentcontrol)
        {
        }

        /// <summary>
        /// Empty hook for subclasses, paired with HandleMouseMove.
        /// </summary>
        public virtual void HandleMouseLeave()
        {
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            DrawingUtils.paintMe(this, e);
        }

        /// <summary>
        /// Draws with the item's current hover, direction and colour state at ClientRect.
        /// </summary>
        public virtual void DoPaintMe(System.Windows.Forms.PaintEventArgs e)
        {
            DrawMenuItem(e.Graphics);
        }

        public virtual void DrawMenuItem(Graphics g)
        {
            DrawMenuItem(g, _MouseHover, IsRightToLeft, AlwaysRenderTextLeftToRight, MouseHoverBackColor1, MouseHoverBackColor2, MouseHoverBorderColor, ArrowColor);
        }

        /// <summary>
        /// Same as the parameterless form but draws into the given rectangle instead of ClientRect.
        /// </summary>
        public virtual void DrawMenuItem(Graphics g, Rectangle rect)
        {
            DrawMenuItem(g, rect, _MouseHover, IsRightToLeft, AlwaysRenderTextLeftToRight, MouseHoverBackColor1, MouseHoverBackColor2, MouseHoverBorderColor, ArrowColor);
        }

        /// <summary>
        /// The overloads all end here. Antialiasing is set on the Graphics passed in and remains in
        /// effect for anything drawn on it afterwards.
        /// </summary>
        public virtual void DrawMenuItem(Graphics g, System.Drawing.Rectangle ClientRect, bool isMouseHover, bool isRightToLeft, bool alwaysRenderTextLeftToRight, Color mouseHoverBackColor1, Color mouseHoverBackColor2, Color mouseHoverBorderColor, Color arrowColor)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            DrawMenuItemTextAndIcon(g, ClientRect, isMouseHover, isRightToLeft, alwaysRenderTextLeftToRight, mouseHoverBackColor1, mouseHoverBackColor2, mouseHoverBorderColor, arrowColor);
        }

        /// <summary>
        /// Same as the full overload with ArrowColor as the arrow colour.
        /// </summary>
        public virtual void DrawMenuItem(Graphics g, System.Drawing.Rectangle ClientRect, bool isMouseHover, bool isRightToLeft, bool alwaysRenderTextLeftToRight, Color mouseHoverBackColor1, Color mouseHoverBackColor2, Color mouseHoverBorderColor)
        {
            DrawMenuItem(g, ClientRect, isMouseHover, isRightToLeft, alwaysRenderTextLeftToRight, mouseHoverBackColor1, mouseHoverBackColor2, mouseHoverBorderColor, ArrowColor);
        }

        public virtual void DrawMenuItem(Graphics g, bool isMouseHover, bool isRightToLeft, bool alwaysRenderTextLeftToRight, Color mouseHoverBackColor1, Color mouseHoverBackColor2, Color mouseHoverBorderColor, Color arrowColor)
        {
            // Uses ClientRect, built from the stored x, y and the current size.
            DrawMenuItem(g, ClientRect, isMouseHover, isRightToLeft, alwaysRenderTextLeftToRight, mouseHoverBackColor1, mouseHoverBackColor2, mouseHoverBorderColor, arrowColor);
        }


        /// <summary>
        /// Adds a separator a to drop dpwn items collection. 
        /// </summary>
        public FlatMenuStripSeparator AddSeparator()
        {
            FlatMenuStripSeparator separator = new FlatMenuStripSeparator();
            this.MenuItems.Add(separator);
            return separator;
        }

        public override string ToString()
        {
            // No separator is inserted, so text "Open" gives "Menu ItemOpen".
            return "Menu Item" + ItemText;
        }

        /// <summary>
        /// Set after one drag or release click and cleared only in OnMouseLeave; it stops repeated
        /// clicks while the pointer stays over the item.
        /// </summary>
        private bool hasClickPerformed;
        private bool _mouseButttonIsDown;

        /// <summary>
        /// Public so that owners can clear the hover look of an item the pointer has left without a
        /// MouseLeave.
        /// </summary>
        public void ResetStatus()
        {
            _MouseHover = false;
            Invalidate();
        }

        protected virtual void SetCalculatedSizeWithMinValuesIncluded(Size size)
        {
            // Floors the measured size; a measured 107 x 18 with the defaults becomes 107 x 40.
            // Each dimension is set only when it differs, to avoid needless layout.
            int width = Math.Max(size.Width, minWidth);
            int height = Math.Max(size.Height, minHeight);
            bool resized = Width != width || this.Height != height;
            if (Width != width) { Width = width; }
            if (this.Height != height) { this.Height = height; }
            // Windows Forms lays the owner out again when an item's size changes; Mono does not,
            // so the items after a resized one stayed where its old size ended.
            if (resized && Owner != null) { Owner.PerformLayout(); }
        }

        protected virtual void DrawMenuItemTextAndIcon(Graphics g, Rectangle ClientRect, bool isMouseHover, bool isRightToLeft, bool alwaysRenderTextLeftToRight, Color backColor1, Color backColor2, Color borderColor, Color arrowColor)
        {
            // Populates first, then overwrites hover, selection, direction, colours and rectangle
            // with the arguments, so these parameters win over the item's own properties.
            populateDrawableMenu();
            _DrawableMenu.ShowHover = isMouseHover && Selectable;
            _DrawableMenu.Selected = this.Checked && Selectable;
            _DrawableMenu.IsRightToLeft = isRightToLeft;
            _DrawableMenu.AlwaysRenderTextLeftToRight = alwaysRenderTextLeftToRight;
            _DrawableMenu.MouseHoverBackColor1 = backColor1;
            _DrawableMenu.MouseHoverBackColor2 = backColor2;
            _DrawableMenu.MouseHoverBorderColor = borderColor;
            _DrawableMenu.ClientRect = ClientRect;
            _DrawableMenu.LineAlignement = StringAlignment.Center;
            _DrawableMenu.Alignement = StringAlignment.Near;
            MenuDrawer.DrawTextAndIconMenuItem(g, _DrawableMenu);
            // Measures after drawing, so this paint uses the size the item had before the
            // measurement.
            CalculateSizeOnRequest(g);
        }

        protected virtual Color DisabledTextColor
        {
            get
            {
                // Alpha 102 of 255, about 40 percent, of the current text colour.
                return Color.FromArgb(102, TextColor);
            }
        }


        protected override void OnDropDownShow(EventArgs e)
        {
            // Flips a below-right or below-left direction to match the reading direction before
            // the base shows the drop-down; other directions are left as they are.
            if (IsRightToLeft && DropDownDirection == ToolStripDropDownDirection.BelowRight)
            {
                DropDownDirection = ToolStripDropDownDirection.BelowLeft;
            }
            else if (!IsRightToLeft && DropDownDirection == ToolStripDropDownDirection.BelowLeft)
            {
                DropDownDirection = ToolStripDropDownDirection.BelowRight;
            }
            base.OnDropDownShow(e);
        }

        /// <summary>
        /// Copies the item's state into the shared drawable; DrawMenuItemTextAndIcon then overrides
        /// some of these fields with its arguments.
        /// </summary>
        protected virtual void populateDrawableMenu()
        {
            _DrawableMenu.ClientRect = ClientRect;
            _DrawableMenu.ShowHover = ShowHover;
            _DrawableMenu.HoverTextColor = HoverTextColor;
            _DrawableMenu.IsRightToLeft = IsRightToLeft;
            _DrawableMenu.MouseHoverBackColor1 = MouseHoverBackColor1;
            _DrawableMenu.MouseHoverBackColor2 = MouseHoverBackColor2;
            _DrawableMenu.MouseHoverBorderColor = MouseHoverBorderColor;
            _DrawableMenu.SelectedBorderColor = SelectedBorderColor;
            _DrawableMenu.SelectedBackgroundColor = SelectedBackgroundColor;
            _DrawableMenu.ItemImage = ItemImage;
            _DrawableMenu.ItemText = ItemText;
            _DrawableMenu.ItemHoverImage = ItemHoverImage;
            _DrawableMenu.TextFont = TextFont.Font;
            _DrawableMenu.TextColor = TextColor;
            _DrawableMenu.HoverTextColor = HoverTextColor;
            _DrawableMenu.DisabledTextColor = DisabledTextColor;
            _DrawableMenu.MinImageSize = MinImageSize;
            _DrawableMenu.ImageToTextSpacing = ImageToTextSpacing;
            _DrawableMenu.ContentPadding = ContentPadding;
            _DrawableMenu.SelectionPadding = SelectionPadding;
            _DrawableMenu.Enabled = this.Enabled;
            _DrawableMenu.IsImageSelected = IsImageSelected;
            _DrawableMenu.MaintaineImageSpace = MaintainImageSpace;

        }

        /// <summary>
        /// Minimum width, in pixels, passed to the drop-down built by BuildDropDown.
        /// </summary>
        protected virtual int getDropDownMinWidth()
        {
            return 210;
        }

        /// <summary>
        /// Each call builds a new drop-down and replaces the current one. The subclass hook runs
        /// before the public callback, so the callback sees what the hook set up.
        /// </summary>
        public void CreateDropDownMenu()
        {
            this.DropDown = BuildDropDown();
            DropDownCreated();
            if (OnCreateDropDownMenuItem != null)
            {
                OnCreateDropDownMenuItem();
            }
        }

        protected virtual ToolStripDropDown BuildDropDown()
        {
            // Subclasses override this to supply a different drop-down type.
            return new FlatMenuItemDropDown(this, getDropDownMinWidth());
        }

        /// <summary>
        /// Empty hook that runs right after the new drop-down is assigned.
        /// </summary>
        protected virtual void DropDownCreated()
        {

        }

        /// <summary>
        /// A plain delegate field rather than an event, so assigning it replaces any earlier
        /// callback.
        /// </summary>
        public OnCreateDropDownMenuItemDelegate OnCreateDropDownMenuItem;
    }
}
