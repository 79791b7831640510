/*
 * Models one row of a CustomListBox: its layout, theme colors, text, images and its selection,
 * hover, visibility and enabled state. Measuring and painting are handed to MenuDrawer through a
 * DrawableMenuItem that CalculateSize and Draw each build fresh from the item's properties. The
 * Parent list supplies right-to-left mode, the tick mode and tick image, the enabled state used
 * when drawing, and the repaint target for Invalidate. CalculateSize keeps returning a cached size
 * until NeedRecalculateSize is assigned. Two items compare equal by Name, or else by Text and Tag,
 * so list lookups can match distinct instances.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using ObtaRia;

namespace FenvoVo.CustomControls
{
    public class CustomListBoxItem
    {
        #region Public Delegate
        /// <summary>
        /// Signature of IndexChanged; the Index setter passes the previous value first and the new
        /// value second.
        /// </summary>
        public delegate void IndexChangedEventHandler(object sender, int oldIndex, int newIndex);
        #endregion

        #region Constructor
        /// <summary>
        /// Theme colors are copied from Main.CurrentTheme once, here, so a later theme change does
        /// not reach items that already exist. minimumSize starts empty, and recalculateSize starts
        /// false.
        /// </summary>
        public CustomListBoxItem()
        {
            this.imageToTextSpacing             = 5;
            this.ContentPadding                 = new Padding(5, 0, 5, 0);
            this.SelectionPadding               = new Padding(0, 0, 0, 0);
            this.Selectable                     = true;
            this.Enabled                        = true;
            this.isVisible                      = true;
            this.minimumSize                    = Size.Empty;

            this.HoverForeColor                 = Main.CurrentTheme.ListBox_ForeColor;
            this.HoverBackColor1                = Main.CurrentTheme.ListBox_HoverItem_BackColor1;
            this.HoverBackColor2                = Main.CurrentTheme.ListBox_HoverItem_BackColor2;
            this.HoverBorderColor               = Main.CurrentTheme.ListBox_HoverItem_BorderColor;

            this.SelectionBackColor1            = Main.CurrentTheme.ListBox_SelectedItem_BackColor1;
            this.SelectionBackColor2            = Main.CurrentTheme.ListBox_SelectedItem_BackColor2;
            this.SelectionBorderColor           = Main.CurrentTheme.ListBox_SelectedItem_BorderColor;
            // Runs last so that Height can be derived from a Font that init makes available.
            this.init();
        }

        /// <summary>
        /// Chains to the default constructor so that theme defaults and padding are in place before
        /// Text is set.
        /// </summary>
        public CustomListBoxItem(string text) : this()
        {
            this.Text = text;
        }

        /// <summary>
        /// Like the text-only constructor, but also stores the tag that Equals and GetHashCode take
        /// into account.
        /// </summary>
        public CustomListBoxItem(string text, object tag) : this()
        {
            this.Text   = text;
            this.Tag    = tag;
        }

        /// <summary>
        /// smallFont must be set before Height is computed, because the Font getter falls back to
        /// it while no explicit font exists.
        /// </summary>
        private void init()
        {
            this.ForeColor              = Main.CurrentTheme.ListBox_ForeColor;
            this.smallFont              = Main.CurrentTheme.SmallFont;
            this.BackColor              = Main.CurrentTheme.ListBox_BackColor;
            // Font.Size is a float in points and the cast truncates, so an 8.25 pt font gives 8 +
            // 10 = 18 pixels.
            this.Height                 = (int)this.Font.Size + 10;
            this.Width                  = 60;
        }
        #endregion Constructor

        #region Events
        /// <summary>
        /// Raised only by the Index setter, and only when the value actually differs.
        /// </summary>
        public event IndexChangedEventHandler IndexChanged;
        /// <summary>
        /// Raised on every Visible assignment, including one that repeats the current value.
        /// </summary>
        public event EventHandler VisibilityChanged;
        #endregion

        #region Public Properties
        /// <summary>
        /// False while the item has no parent, so a detached item always measures and draws left to
        /// right.
        /// </summary>
        public bool IsRightToLeft
        {
            get
            {
                return (this.Parent != null) && (this.Parent.RightToLeft == RightToLeft.Yes);
            }
        }

        public bool AlwaysRenderTextLeftToRight { get; set; }

        public int Index
        {
            get
            {
                return this.index;
            }
            set
            {
                // Assigning the same index is a no-op and raises no event.
                if (value != this.index)
                {
                    int oldIndex = this.index;
                    this.index = value;
                    if (this.IndexChanged != null)
                    {
                        this.IndexChanged(this, oldIndex, this.index);
                    }
                }
            }
        }

        public Padding ContentPadding { get; set; }

        public Padding SelectionPadding { get; set; }

        /// <summary>
        /// A fixed 24 by 24 minimum is passed to MenuDrawer for both measuring and drawing.
        /// </summary>
        public Size MinImageSize
        {
            get
            {
                return new Size(24, 24);
            }
        }

        public bool Selectable { get; set; }

        public bool IncludeImageSpace { get; set; }

        public Image HoverImage { get; set; }

        public Color HoverForeColor { get; set; }

        public bool Selected
        {
            get
            {
                return this.isSelected;
            }

            // Repaints only this item's rectangle through Invalidate; with no parent nothing is
            // repainted.
            set
            {
                this.isSelected = value;
                this.Invalidate();
            }
        }

        #region Normal and Hover State
        public Color HoverBackColor1 { get; set; }

        public Color HoverBackColor2 { get; set; }

        public Color HoverBorderColor { get; set; }
        #endregion

        #region Select State
        public Color SelectionBackColor1 { get; set; }

        public Color SelectionBackColor2 { get; set; }

        public Color SelectionBorderColor { get; set; }
        #endregion

        /// <summary>
        /// This writes only the backing size. Height and Width keep their own fields and rebuild
        /// size from both, so a later Height or Width assignment replaces whatever Size last held.
        /// </summary>
        public Size Size
        {
            get
            {
                return this.size;
            }
            set
            {
                this.size = value;
            }
        }

        public Point Location
        {
            get
            {
                return this.location;
            }
            set
            {
                this.location = value;
            }
        }

        public Color ForeColor { get; set; }

        /// <summary>
        /// An explicitly assigned font wins. Otherwise the theme's small font is used, in its
        /// resizable or non-resizable form depending on the NonResizableFont flag.
        /// </summary>
        public Font Font
        {
            get
            {
                if (this.font == null)
                {
                    if (this.nonResizeableFont == false)
                    {
                        return this.smallFont.Font;
                    }

                    return this.smallFont.NonResizableFont;
                }

                return this.font;
            }

            set
            {
                this.font = value;
            }
        }

        public Color BackColor { get; set; }

        public bool IsHover { get; set; }

        public Image Image { get; set; }

        public string Text { get; set; }

        public int Height
        {
            get
            {
                return this.height;
            }
            set
            {
                // Rebuilds size from the stored width, so Height and Width stay consistent with
                // Size.
                this.height = value;
                this.size = new Size(this.width, this.height);
            }
        }

        public int Width
        {
            get
            {
                return this.width;
            }
            set
            {
                this.width = value;
                this.size = new Size(this.width, this.height);
            }
        }

        public bool Enabled
        {
            get
            {
                return this.isEnabled;
            }
            set
            {
                this.isEnabled = value;
            }
        }

        public CustomListBox Parent { get; set; }

        /// <summary>
        /// Built from Location and Size. This rectangle is filled by Draw, tested by ContainsPoint
        /// and passed to Parent.Invalidate.
        /// </summary>
        public Rectangle ClientRect
        {
            get
            {
                return new Rectangle(this.Location, this.Size);
            }
        }

        public string Name { get; set; }

        public bool Visible
        {
            get
            {
                return this.isVisible;
            }
            set
            {
                this.isVisible = value;
                VisibilityChanged?.Invoke(this, new EventArgs());
            }
        }
        #endregion

        #region Private Variables
        private int index;
        private int height;
        private int width;
        private int imageToTextSpacing;
        private Size size;
        private Point location;
        private FontMapper smallFont;
        private Font font;
        private bool isSelected;
        private bool isEnabled;
        private bool isVisible;
        private object tag;
        private bool nonResizeableFont;
        private bool inverseImageLocation;
        /// <summary>
        /// Starts false, so CalculateSize returns Size.Empty until NeedRecalculateSize has been
        /// assigned at least once.
        /// </summary>
        private bool recalculateSize;
        private Size minimumSize;
        #endregion Private Variables

        #region Public Properties

        /// <summary>
        /// True when the parent's mode is Always, when it is SelectedOnly and the item is selected,
        /// or when it is NotSelectedOnly and the item is not selected. Any other mode, or no
        /// parent, gives false.
        /// </summary>
        public bool Ticked
        {
            get
            {
                if (this.Parent != null)
                {
                    TickDisplayMode tickDisplayMode = this.Parent.TickDisplayMode;
                    if ((this.Selected && tickDisplayMode == TickDisplayMode.SelectedOnly) || (this.Selected == false && tickDisplayMode == TickDisplayMode.NotSelectedOnly) || tickDisplayMode == TickDisplayMode.Always)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public Image TickImage
        {
            get
            {
                if (this.Parent != null)
                {
                    return this.Parent.TickImage;
                }

                return null;
            }
        }

        public object Tag
        {
            get
            {
                return this.tag;
            }

            set
            {
                this.tag = value;
            }
        }

        /// <summary>
        /// Write-only. It matters only while no explicit Font has been assigned.
        /// </summary>
        public bool NonResizableFont
        {
            set
            {
                this.nonResizeableFont = value;
            }
        }

        public bool InverseImageLocation
        {
            get
            {
                return this.inverseImageLocation;
            }

            set
            {
                this.inverseImageLocation = value;
            }
        }

        public bool NeedRecalculateSize
        {
            // The assigned value is ignored. Any assignment, even false, marks the size stale, and
            // only CalculateSize clears the flag.
            set
            {
                this.recalculateSize = true;
            }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Returns the cached size while the flag is clear. Otherwise it fills a DrawableMenuItem
        /// with the same layout inputs that Draw uses, but no colors, measures it with MenuDrawer,
        /// caches the result and clears the flag.
        /// </summary>
        public virtual System.Drawing.Size CalculateSize()
        {
            if (!this.recalculateSize)
            {
                return this.minimumSize;
            }

            DrawableMenuItem menuItem = new DrawableMenuItem();
            menuItem.ClientRect             = this.ClientRect;
            menuItem.ContentPadding         = this.ContentPadding;
            menuItem.SelectionPadding       = this.SelectionPadding;
            menuItem.MinImageSize           = this.MinImageSize;
            menuItem.IsRightToLeft          = this.IsRightToLeft; ;
            menuItem.AlwaysRenderTextLeftToRight = this.AlwaysRenderTextLeftToRight;
            menuItem.ItemText               = this.Text;
            menuItem.TextFont               = this.Font;
            menuItem.ImageToTextSpacing     = this.imageToTextSpacing;
            menuItem.MaintaineImageSpace    = this.IncludeImageSpace;
            menuItem.InverseImageLocation   = this.InverseImageLocation;
            menuItem.ItemHoverImage         = this.HoverImage;
            menuItem.ItemImage              = this.Image;
            // The tick image replaces both images here, as it does in Draw, so the measured size
            // matches what is painted.
            if (this.Ticked && this.TickImage != null)
            {
                menuItem.ItemImage          = TickImage;
                menuItem.ItemHoverImage     = TickImage;
            }

            this.minimumSize                = MenuDrawer.MeasureSize(menuItem);
            this.recalculateSize = false;
            return this.minimumSize;
        }

        /// <summary>
        /// Invisible items paint nothing, not even their background. The background fill covers the
        /// whole ClientRect before MenuDrawer draws the text and images on top.
        /// </summary>
        public virtual void Draw(Graphics g)
        {
            if (this.Visible == false)
                return;

            using (SolidBrush backBrush = new SolidBrush(this.BackColor))
            {
                g.FillRectangle(backBrush, this.ClientRect);
            }

            // Sets antialiasing on the caller's Graphics and does not restore the previous mode.
            g.SmoothingMode = SmoothingMode.AntiAlias;

            DrawableMenuItem menuItem = new DrawableMenuItem();
            menuItem.ClientRect             = this.ClientRect;
            menuItem.ContentPadding         = this.ContentPadding;
            menuItem.SelectionPadding       = this.SelectionPadding;
            menuItem.MinImageSize           = this.MinImageSize;
            menuItem.IsRightToLeft          = this.IsRightToLeft;
            menuItem.AlwaysRenderTextLeftToRight = this.AlwaysRenderTextLeftToRight;
            menuItem.ItemText               = this.Text;
            menuItem.MouseHoverBackColor1   = this.HoverBackColor1;
            menuItem.MouseHoverBackColor2   = this.HoverBackColor2;
            // A disabled item never shows hover styling, even while the pointer is over it.
            menuItem.ShowHover              = this.IsHover && this.Enabled;
            menuItem.InverseImageLocation   = this.InverseImageLocation;
            menuItem.TextColor              = this.HoverForeColor;
            menuItem.TextFont               = this.Font;
            menuItem.ImageToTextSpacing     = this.imageToTextSpacing;
            menuItem.DisabledTextColor      = this.getDisabledTextColor(this.ForeColor);
            menuItem.MaintaineImageSpace    = this.IncludeImageSpace;
            menuItem.MouseHoverBorderColor  = this.HoverBorderColor;
            menuItem.ItemHoverImage         = this.HoverImage;
            menuItem.ItemImage              = this.Image;
            // Without a parent, the DrawableMenuItem keeps its own default Enabled value.
            if (this.Parent != null)
            {
                menuItem.Enabled            = this.Parent.Enabled;
            }

            // Hover takes precedence over selection. Selection colors are painted through the
            // hover channel, and because Selected is true here, ShowHover is forced on. The hover
            // image is swapped for the normal image so a selected item does not show its hover
            // image.
            if (this.Selected && !this.IsHover && this.Selectable && this.Enabled)
            {
                menuItem.MouseHoverBackColor1 = this.SelectionBackColor1;
                menuItem.MouseHoverBackColor2 = this.SelectionBackColor2;
                menuItem.MouseHoverBorderColor = this.SelectionBorderColor;
                menuItem.HoverTextColor     = this.ForeColor;
                menuItem.ShowHover          = this.Selected;
                menuItem.ItemHoverImage     = this.Image;
            }
            else
            {
                menuItem.MouseHoverBackColor1 = this.HoverBackColor1;
                menuItem.MouseHoverBackColor2 = this.HoverBackColor2;
                menuItem.MouseHoverBorderColor= this.HoverBorderColor;
                menuItem.HoverTextColor     = this.HoverForeColor;
            }

            // Applied after the selection branch, so a visible tick image overrides both the
            // normal and hover images in every state.
            if (this.Ticked && this.TickImage != null)
            {
                menuItem.ItemImage          = this.TickImage;
                menuItem.ItemHoverImage     = this.TickImage;
            }

            // Centers the text vertically and aligns it to the near edge, which is the left edge
            // unless right-to-left mode applies.
            menuItem.LineAlignement         = StringAlignment.Center;
            menuItem.Alignement             = StringAlignment.Near;

            MenuDrawer.DrawTextAndIconMenuItem(g, menuItem);
        }

        /// <summary>
        /// Keeps the RGB of the text color and sets alpha to 102 of 255, which is about 40 percent
        /// opacity.
        /// </summary>
        protected virtual Color getDisabledTextColor(Color textColor)
        {
            return Color.FromArgb(102, textColor);
        }

        /// <summary>
        /// Uses Rectangle.Contains, so the left and top edges count as inside and the right and
        /// bottom edges do not.
        /// </summary>
        public virtual bool ContainsPoint(Point point)
        {
            return this.ClientRect.Contains(point);
        }

        public void Invalidate()
        {
            if (this.Parent != null)
            {
                this.Parent.Invalidate(this.ClientRect);
            }
        }

        /// <summary>
        /// The rule is chosen from obj's members, not this one's. If obj has a Name, only names are
        /// compared, and a null Name here gives false. If obj has no Name but has Text, both Text
        /// and Tag must match. For example, two items named "a" are equal even when their texts
        /// differ. Otherwise reference equality decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is CustomListBoxItem)
            {
                if (((CustomListBoxItem)obj).Name != null)
                {
                    return ((CustomListBoxItem)obj).Name.Equals(this.Name);
                }
                else if (((CustomListBoxItem)obj).Text != null)
                {
                    return ((CustomListBoxItem)obj).Text.Equals(this.Text) && object.Equals(this.Tag, ((CustomListBoxItem)obj).Tag);
                }
            }

            return object.ReferenceEquals(this, obj);
        }

        public override int GetHashCode()
        {
            // Uses Name alone when it is set, otherwise combines Name, Text and Tag with the usual
            // 17 and 31 multipliers; null members hash to zero.
            int hash = 17;

            if (this.Name != null)
            {
                return hash * 31 + EqualityComparer<string>.Default.GetHashCode(this.Name);
            }

            hash = hash * 31 + EqualityComparer<string>.Default.GetHashCode(this.Name);
            hash = hash * 31 + EqualityComparer<string>.Default.GetHashCode(this.Text);
            hash = hash * 31 + EqualityComparer<object>.Default.GetHashCode(this.Tag);

            return hash;
        }

        /// <summary>
        /// Returns Text as it is, which is null when no text was set.
        /// </summary>
        public override string ToString()
        {
            return this.Text;
        }
        #endregion
    }
}
