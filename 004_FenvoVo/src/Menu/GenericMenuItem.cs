/*
 * A themed menu item that paints itself through one reused drawable descriptor, sizes itself from
 * its content, and builds its drop-down only when the first child is added. The constructor copies
 * colors, fonts and the lock icon from the current theme. Painting runs through DrawMenuItem into
 * DrawMenuItemTextAndIcon, which fills _DrawableMenu, hands it to MenuDrawer, places and draws the
 * optional custom-purpose image, and then resizes the item if a size request is pending. Setting
 * the text, feature type or lock-icon flag raises that request, so the item is remeasured on its
 * next paint. MenuItemsCollection wraps the item's DropDownItems and calls CreateDropDownMenu
 * before the first Add, Insert or AddRange.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomMenu;
using static FenvoVo.CustomMenu.Utilities;
using FenvoVo.Menu.FlatMenu;
using ObtaRia;
using System.ComponentModel;
using TickerChartLive.Services.LockableControls;
using Common.ServerLogger;

namespace FenvoVo.Menu
{
   public class GenericMenuItem : ToolStripMenuItem, IPainter, Common.LockableControls.ILockableControl
      {
         /// <summary>
         /// Copied onto _DrawableMenu on every paint, together with the item's right-to-left state.
         /// </summary>
         private bool _alwaysRenderTextLeftToRight;

         public bool AlwaysRenderTextLeftToRight
         {
            get { return _alwaysRenderTextLeftToRight; }
            set { _alwaysRenderTextLeftToRight = value; }
         }

        /// <summary>
        /// Raised from OnMouseDown instead of the normal press handling when the pointer is over
        /// the custom-purpose image; the sender is this item and the event args are null.
        /// </summary>
        public EventHandler OnCustomPurposeImageClickEvent;

      #region Declaration

      /// <summary>
      /// Backing delegate for HoverVisible. It fires only when _isMouseHover changes from false to
      /// true, so it fires once for each hover.
      /// </summary>
      private EventHandler _onMouseHoverVisible;

      /// <summary>
      /// Color is a struct, so these fields hold copies of the theme values read in the
      /// constructor. They change only through the setters.
      /// </summary>
      private Color _MouseHoverBackColor1;
      private Color _MouseHoverBackColor2;
      private Color _MouseHoverBorderColor;
      private Color _SelectedBorderColor;
      private Color _SelectedBackgroundColor;
      #region Declaration - Protected

      /// <summary>
      /// Lower bound on the item's height, applied both when the item resizes itself and when it
      /// reports its layout size. _MinWidth stays 0 unless a subclass sets it, so by default the
      /// content alone decides the width.
      /// </summary>
      protected int _MinHeight;
      protected int _MinWidth;
      protected bool _MaintainImageSpace;
      /// <summary>
      /// True means the next paint remeasures and resizes the item. CalculateSizeOnRequest clears
      /// it, and text, feature and lock-icon changes set it again.
      /// </summary>
      protected bool _CalculateSizeRequest;
      private Color _ArrowColor;
      protected FontMapper _Font;
      /// <summary>
      /// A single descriptor that is overwritten on every paint and also holds the ShowLockIcon
      /// state, so it must exist before ShowLockIcon or LockImage are used.
      /// </summary>
      protected DrawableMenuItem _DrawableMenu;
      private Padding _SelectionPadding;
      private Padding _ContentPadding;

      protected bool _IsImageSelected;
      protected Color _HoverTextColor;
      protected Image _ItemHoverImage;
      protected FlatMenuItemStyle _Style;
      private bool _Ticked;
      private CustomPurposeImage _CustomPurposeImage;
      /// <summary>
      /// Shared by every instance. While it is true, every item remeasures on every paint, whatever
      /// its own request flag says.
      /// </summary>
      public static bool EnforceSizeRecalculation;

      /// <summary>
      /// When false, the hover and checked highlights are not drawn.
      /// </summary>
      public bool _Selectable;

      //Hot Keys
      protected string _ShortCutText;
      protected HotKeyEventArgs _ShortCutCode;
      protected FontMapper _ShortCutFont;
      protected Color _ShortCutForeColor;
      /// <summary>
      /// Set by OnMouseEnter and cleared by ResetStatus, which OnMouseLeave calls.
      /// </summary>
      private bool _isMouseHover = false; 

      /// <summary>
      /// The item keeps its own position record. ClientRect and the hiding Location property read
      /// and write it, not the base layout bounds.
      /// </summary>
      private int _x;
      private int _y;

      #endregion //Declaration-Protected

      private MenuItemsCollection _MenuItemCollection;
      private FeatureType _Feature;
      /// <summary>
      /// The item's hash code as a string, captured once in the constructor and exposed through
      /// HashCode.
      /// </summary>
      private string _Hash;
      private Image _lockImage = null;
      /// <summary>
      /// Set only when a press reaches base handling. A mouse-up with no such press before it opens
      /// the drop-down. That happens when the press began elsewhere or landed on the custom-purpose
      /// image.
      /// </summary>
      private bool _LeftMouseButtonWasDown;

      /// <summary>
      /// Updated by UpdateHelpIconState and read by OnMouseDown to send the press to the
      /// custom-image event.
      /// </summary>
      public bool isMouseOverTheHelpImage;

      #endregion //Declaration

      #region Events

      /// <summary>
      /// The custom accessors combine into and remove from the private delegate, so OnMouseEnter
      /// can invoke all subscribers at once.
      /// </summary>
      public event EventHandler HoverVisible
      {
         add
         {
             _onMouseHoverVisible = (EventHandler)Delegate.Combine(_onMouseHoverVisible, value);
         }
         remove
         {
             _onMouseHoverVisible = (EventHandler)Delegate.Remove(_onMouseHoverVisible, value);
         }
      }

      #endregion //Events

      #region Constructors

      /// <summary>
      /// The order matters. _DrawableMenu must exist before LockImage is copied onto it, and
      /// AutoSize is turned off before Height is set so the fixed 40 px height is kept rather than
      /// recomputed.
      /// </summary>
      public GenericMenuItem()
      {
         _MinHeight = 40;
         _MaintainImageSpace = true;
         _CalculateSizeRequest = true;
         _DrawableMenu = new DrawableMenuItem();
         _SelectionPadding = new Padding(0, 1, 0, 2);
         _ContentPadding = new Padding(10, 0, 7, 0);
         _HoverTextColor = Color.Empty;
         _Selectable = true;
         // By default the drop-down opens 5 px lower than the base position; see DropDownLocation.
         _dropDownYAdjustment = 5;

         _MouseHoverBackColor1 = ObtaRia.Main.CurrentTheme.MenuItem_MouseHover_BackColor1;
         _MouseHoverBackColor2 = ObtaRia.Main.CurrentTheme.MenuItem_MouseHover_BackColor2;
         _MouseHoverBorderColor = ObtaRia.Main.CurrentTheme.MenuItem_MouseHover_BorderColor;
         _SelectedBorderColor = ObtaRia.Main.CurrentTheme.MenuItem_SelectedBorder;
         _SelectedBackgroundColor = ObtaRia.Main.CurrentTheme.MenuItem_SelectedBackground;
         _ArrowColor = ObtaRia.Main.CurrentTheme.MenuSubItemArrowColor;

         _ShortCutFont = ObtaRia.Main.CurrentTheme.XXSmallFont;
         _ShortCutForeColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ShortcutColor;
         _lockImage = ObtaRia.Main.CurrentTheme.LockIcon_Large;
         _Font = ObtaRia.Main.CurrentTheme.Header2Font;
         _MenuItemCollection = new MenuItemsCollection(this);
         this.ForeColor = ObtaRia.Main.CurrentTheme.MenuItem_DefaultTextColor;
        HoverTextColor = ObtaRia.Main.CurrentTheme.MenuItem_DefaultTextColor;
         this.AutoSize = false;
         this.Height = _MinHeight;
         // Copies the theme lock icon just read into _lockImage. The LockImage setter changes only
         // the field.
         _DrawableMenu.LockImage = LockImage;
         _Hash = ConversionUtils.ToString(this.GetHashCode());

         // Registration with LockableControlsService happens in the FeatureType setter; this
         // handler removes the item when it is disposed.
         this.Disposed += new System.EventHandler(this.GenericMenuItem_Disposed);
        
      }

      private void GenericMenuItem_Disposed(object sender, EventArgs e)
      {
         LockableControlsService.Instance.UnRegister(this);
      }

      #endregion //Constructors

      #region Events Handler

      /// <summary>
      /// A press on the custom-purpose image raises OnCustomPurposeImageClickEvent and returns
      /// early. The base handler and the press flag are skipped, so the item's own press behavior
      /// does not run.
      /// </summary>
      protected override void OnMouseDown(MouseEventArgs e)
      {
         if (isMouseOverTheHelpImage && _CustomPurposeImage != null)
         {
            if (OnCustomPurposeImageClickEvent != null)
            {
               OnCustomPurposeImageClickEvent(this, null);
            }

            return;
         }

         _LeftMouseButtonWasDown = true;
         
         //Important, do not remove, this is to always process mouse down on the menu item like for ticker tape, this would not replicate all mouse down
         base.OnMouseDown(e);
      }

      /// <summary>
      /// The base runs first. The drop-down is forced open only when no press was recorded on this
      /// item, and the flag is then reset for the next click.
      /// </summary>
      protected override void OnMouseUp(MouseEventArgs e)
      {
         base.OnMouseUp(e);

         if (!_LeftMouseButtonWasDown)
         {
            this.ShowDropDown();
         }

         _LeftMouseButtonWasDown = false;
      }

      /// <summary>
      /// Lets the base do its hover and selection work first, then refreshes the custom-image hover
      /// state from the pointer position.
      /// </summary>
      protected override void OnMouseMove(MouseEventArgs mea)
      {
         

         base.OnMouseMove(mea);

         UpdateHelpIconState(mea);
        
      }

      /// <summary>
      /// ImageRect depends on ImageLocation, which is set during painting, so the hit test matches
      /// where the image was last drawn. Only a change in state stores the flag on the image and
      /// repaints just the image rectangle. Repeated moves inside or outside the image cause no
      /// repaint. Any exception is logged and swallowed.
      /// </summary>
      public void UpdateHelpIconState(MouseEventArgs e)
      {
        try
        {
          if (_CustomPurposeImage != null)
          {
            bool mouseInHelpIconRectangle = _CustomPurposeImage.ImageRect.Contains(e.Location);

            if (mouseInHelpIconRectangle != isMouseOverTheHelpImage)
            {
              isMouseOverTheHelpImage = mouseInHelpIconRectangle;
              _CustomPurposeImage.IsMouseOver = isMouseOverTheHelpImage;
              this.Invalidate(_CustomPurposeImage.ImageRect);
            }
          }
        }
        catch (Exception ex)
        {
         ServerLogger.Instance.LogError(ex);
        }
      }
      /// <summary>
      /// HoverVisible is raised only on the change into hover. Invalidate runs on every enter so
      /// the hover background is painted.
      /// </summary>
      protected override void OnMouseEnter(EventArgs mea)
      {
         base.OnMouseEnter(mea);

         if (_isMouseHover == false)
         {
            _isMouseHover = true;
            if (_onMouseHoverVisible != null)
            {
               _onMouseHoverVisible(this, new EventArgs());
            }
         }


         Invalidate();
      }

      /// <summary>
      /// ResetStatus clears the hover flag and repaints, so the hover background is removed.
      /// </summary>
      protected override void OnMouseLeave(EventArgs e)
      {
         base.OnMouseLeave(e);

         ResetStatus();
      }

      /// <summary>
      /// Painting is delegated to DrawingUtils.paintMe; DoPaintMe is the drawing entry point this
      /// item exposes.
      /// </summary>
      protected override void OnPaint(PaintEventArgs e)
      {
         DrawingUtils.paintMe(this, e);
      }

      /// <summary>
      /// Uses the overload without an idle back color, with the item's ClientRect and the theme
      /// hover and arrow colors.
      /// </summary>
      public virtual void DoPaintMe(PaintEventArgs e)
      {
         DrawMenuItem(e.Graphics, _isMouseHover, IsRightToLeft, AlwaysRenderTextLeftToRight, MouseHoverBackColor1, MouseHoverBackColor2, MouseHoverBorderColor, ArrowColor);
      }

      /// <summary>
      /// The overload for callers that also supply idle colors. backColor1 becomes the drawable's
      /// IdleBackColor; backColor2 is passed along as an argument.
      /// </summary>
      public virtual void DrawMenuItem(Graphics g, Rectangle ClientRect, bool isMouseHover, bool isRightToLeft, bool alwaysRenderTextLeftToRight, Color backColor1, Color backColor2, Color mouseHoverBackColor1, Color mouseHoverBackColor2, Color mouseHoverBorderColor, Color arrowColor)
      {
         g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
         DrawMenuItemTextAndIcon(g, ClientRect, isMouseHover, isRightToLeft, alwaysRenderTextLeftToRight, backColor1, backColor2, mouseHoverBackColor1, mouseHoverBackColor2, mouseHoverBorderColor, arrowColor);
      }

      public virtual void DrawMenuItem(Graphics g, Rectangle ClientRect, bool isMouseHover, bool isRightToLeft, bool alwaysRenderTextLeftToRight, Color mouseHoverBackColor1, Color mouseHoverBackColor2, Color mouseHoverBorderColor, Color arrowColor)
      {
         g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
         DrawMenuItemTextAndIcon(g, ClientRect, isMouseHover, isRightToLeft, alwaysRenderTextLeftToRight, mouseHoverBackColor1, mouseHoverBackColor2, mouseHoverBorderColor, arrowColor);
      }
      /// <summary>
      /// Fills in ClientRect, which is built from _x, _y and the current Width and Height.
      /// </summary>
      public virtual void DrawMenuItem(Graphics g, bool isMouseHover, bool isRightToLeft, bool alwaysRenderTextLeftToRight, Color mouseHoverBackColor1, Color mouseHoverBackColor2, Color mouseHoverBorderColor, Color arrowColor)
      {
         DrawMenuItem(g, ClientRect, isMouseHover, isRightToLeft, alwaysRenderTextLeftToRight, mouseHoverBackColor1, mouseHoverBackColor2, mouseHoverBorderColor, arrowColor);
      }

      /// <summary>
      /// Goes through MenuItems, so adding the first separator also builds the drop-down.
      /// </summary>
      public FlatMenuStripSeparator AddSeparator()
      {
         FlatMenuStripSeparator separator = new FlatMenuStripSeparator();
         MenuItems.Add(separator);
         return separator;
      }

      public override string ToString()
      {
         return "Item: " + ItemText;
      }

      /// <summary>
      /// Public so owners can clear the hover highlight outside a mouse-leave event.
      /// </summary>
      public void ResetStatus()
      {
         _isMouseHover = false;
         this.Invalidate();
      }

      /// <summary>
      /// Example: a measured size of 120x30 with _MinWidth 0 and _MinHeight 40 becomes 120x40. Each
      /// dimension is assigned only when it differs, so an unchanged size triggers no layout.
      /// </summary>
      protected virtual void SetCalculatedSizeWithMinValuesIncluded(Size size)
      {
         int width = Math.Max(size.Width, _MinWidth);
         int height = Math.Max(size.Height, _MinHeight);
         bool resized = this.Width != width || this.Height != height;

         if (this.Width != width)
            this.Width = width;

         if (this.Height != height)
            this.Height = height;

         // Windows Forms lays the owner out again when an item's size changes; Mono does not,
         // so the items after a resized one stayed where its old size ended.
         if (resized && this.Owner != null)
            this.Owner.PerformLayout();
      }

      /// <summary>
      /// populateDrawableMenu runs first and the arguments then override the hover, selection and
      /// color fields, so ShowHover ends up as isMouseHover &amp;&amp; Selectable. The custom image
      /// sits 10 px from the left edge in right-to-left mode, otherwise 10 px from the right edge,
      /// and is centered vertically. Example: Y 0, height 40, image height 16 gives y = 0 + 20 - 8
      /// = 12. The location is stored on the image, so UpdateHelpIconState hit-tests against where
      /// it was drawn. Resizing happens last, after drawing.
      /// </summary>
      protected virtual void DrawMenuItemTextAndIcon(Graphics g, Rectangle ClientRect, bool isMouseHover, bool isRightToLeft, bool alwaysRenderTextLeftToRight, Color hoverBackColor1, Color hoverBackColor2, Color borderColor, Color arrowColor)
      {
         populateDrawableMenu();
         _DrawableMenu.ShowHover = isMouseHover && Selectable;
         _DrawableMenu.Selected = Checked && Selectable;
         _DrawableMenu.IsRightToLeft = isRightToLeft;
         _DrawableMenu.AlwaysRenderTextLeftToRight = alwaysRenderTextLeftToRight;
         _DrawableMenu.MouseHoverBackColor1 = hoverBackColor1;
         _DrawableMenu.MouseHoverBackColor2 = hoverBackColor2;
         _DrawableMenu.MouseHoverBorderColor = borderColor;
        _DrawableMenu.CustomPurposeImage = _CustomPurposeImage == null? null : _CustomPurposeImage.GetImage() ;
         _DrawableMenu.ClientRect = ClientRect;
         _DrawableMenu.LineAlignement = StringAlignment.Center; 
         _DrawableMenu.Alignement = StringAlignment.Near;

         MenuDrawer.DrawTextAndIconMenuItem(g, _DrawableMenu);

         if (_CustomPurposeImage != null)
         {
            if (isRightToLeft)
            {
               _CustomPurposeImage.ImageLocation = new Point(ClientRect.X + 10, ClientRect.Y + (ClientRect.Height / 2) - (_CustomPurposeImage.ImageSize.Height / 2));
            }
            else
            {
               _CustomPurposeImage.ImageLocation = new Point(ClientRect.X + ClientRect.Width - _CustomPurposeImage.ImageSize.Width - 10, ClientRect.Y + (ClientRect.Height / 2) - (_CustomPurposeImage.ImageSize.Height / 2));
            }

            g.DrawImageUnscaledAndClipped(_CustomPurposeImage.GetImage(), _CustomPurposeImage.ImageRect);
         }

         CalculateSizeOnRequest(g);
      }

      /// <summary>
      /// Same steps as the overload above, except that backColor1 is also stored as the drawable's
      /// IdleBackColor.
      /// </summary>
      protected virtual void DrawMenuItemTextAndIcon(Graphics g, Rectangle ClientRect, bool isMouseHover, bool isRightToLeft, bool alwaysRenderTextLeftToRight, Color backColor1, Color backColor2, Color hoverBackColor1, Color hoverBackColor2, Color borderColor, Color arrowColor)
      {
         populateDrawableMenu();
         _DrawableMenu.ShowHover = isMouseHover && Selectable;
         _DrawableMenu.Selected = Checked && Selectable;
         _DrawableMenu.IsRightToLeft = isRightToLeft;
         _DrawableMenu.AlwaysRenderTextLeftToRight = alwaysRenderTextLeftToRight;
         _DrawableMenu.IdleBackColor = backColor1;
         _DrawableMenu.MouseHoverBackColor1 = hoverBackColor1;
         _DrawableMenu.MouseHoverBackColor2 = hoverBackColor2;
         _DrawableMenu.MouseHoverBorderColor = borderColor;
         _DrawableMenu.CustomPurposeImage= _CustomPurposeImage == null? null: _CustomPurposeImage.GetImage();
         _DrawableMenu.ClientRect = ClientRect;
         _DrawableMenu.LineAlignement = StringAlignment.Center;
         _DrawableMenu.Alignement = StringAlignment.Near;

         MenuDrawer.DrawTextAndIconMenuItem(g, _DrawableMenu);

         if (_CustomPurposeImage != null)
         {
            if (isRightToLeft)
            {
               _CustomPurposeImage.ImageLocation = new Point(ClientRect.X + 10, ClientRect.Y + (ClientRect.Height / 2) - (_CustomPurposeImage.ImageSize.Height / 2));
            }
            else
            {
               _CustomPurposeImage.ImageLocation = new Point(ClientRect.X + ClientRect.Width - _CustomPurposeImage.ImageSize.Width - 10, ClientRect.Y + (ClientRect.Height / 2) - (_CustomPurposeImage.ImageSize.Height / 2));
            }

            g.DrawImageUnscaledAndClipped(_CustomPurposeImage.GetImage(), _CustomPurposeImage.ImageRect);
         }

         CalculateSizeOnRequest(g);
      }


      /// <summary>
      /// Alpha 102 out of 255, about 40 percent. Example: black text is drawn as black at 40
      /// percent opacity when the item is disabled.
      /// </summary>
      protected virtual Color DisabledTextColor
      {
         get
         {
            return Color.FromArgb(102, TextColor);
         }
      }

      /// <summary>
      /// In right-to-left mode, a drop-down set to open below and to the right is switched to open
      /// below and to the left before the base opens it.
      /// </summary>
      protected override void OnDropDownShow(EventArgs e)
      {
         if (IsRightToLeft && DropDownDirection == ToolStripDropDownDirection.BelowRight)
            DropDownDirection = ToolStripDropDownDirection.BelowLeft;

         base.OnDropDownShow(e);
      }

      #endregion //Event Handler

      #region Functions

      /// <summary>
      /// Copies the item's whole visual state onto the shared descriptor. ShowHover is assigned
      /// twice and the later value, Selectable, wins. Both DrawMenuItemTextAndIcon overloads then
      /// overwrite it with the hover state.
      /// </summary>
      protected virtual void populateDrawableMenu()
      {
         _DrawableMenu.ClientRect = ClientRect;
         _DrawableMenu.ShowHover = ShowHover;
         _DrawableMenu.HoverTextColor = HoverTextColor;
         _DrawableMenu.IsRightToLeft = IsRightToLeft;
         _DrawableMenu.AlwaysRenderTextLeftToRight = AlwaysRenderTextLeftToRight;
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
         _DrawableMenu.DisabledTextColor = DisabledTextColor;
         _DrawableMenu.MinImageSize = MinImageSize;
         _DrawableMenu.ImageToTextSpacing = ImageToTextSpacing;
         _DrawableMenu.ContentPadding = ContentPadding;
         _DrawableMenu.SelectionPadding = SelectionPadding;
         _DrawableMenu.Enabled = Enabled;
         _DrawableMenu.IsImageSelected = IsImageSelected;
         _DrawableMenu.ShowHover = Selectable;
         _DrawableMenu.MaintaineImageSpace = _MaintainImageSpace;
      }

      /// <summary>
      /// Example with the default ContentPadding (10,0,7,0), no image, and text measured at
      /// 79.3x17.2. Width starts at 17 and height at 0. The image column reserves the minimum width
      /// 24, and the text rounds up to 80x18. The height is max(18, 0) = 18, and with image space
      /// kept the width is 17 + 24 + 80 + 5 = 126. The result is 126x18, which later grows to the
      /// 40 px minimum height.
      /// </summary>
      public virtual Size CalculateSize(Graphics g)
      {
         // Calculate size based on image height, Text height, Padding.
         int _width = ContentPadding.Left + ContentPadding.Right;
         int _height = ContentPadding.Top + ContentPadding.Bottom;

         int imageWidth = 0;
         int imageHeight = 0;
         int textWidth = 0;
         int textHeight = 0;
         if (ItemImage != null)
         {
            imageWidth = Math.Max(MinImageSize.Width, ItemImage.Width);
            imageHeight = Math.Max(MinImageSize.Height, ItemImage.Height);
         }
         else
         {
            imageWidth = MinImageSize.Width;
         }

         // With empty text the text width and height stay 0, so only padding and the image column
         // count.
         if (ItemText != "")
         {
            SizeF sizeText = TextUtils.MeasureString(g, ItemText, TextFont.Font);
            textWidth = (int)Math.Ceiling(sizeText.Width);
            textHeight = (int)Math.Ceiling(sizeText.Height);
         }

         // With no image imageHeight stays 0, so the 24 px minimum image height does not affect
         // the height; only the text does.
         _height += (Math.Max(textHeight, imageHeight));

         if (!_MaintainImageSpace)
         {
            _width += textWidth;
         }
         else
         {
            _width += (imageWidth + textWidth + ImageToTextSpacing);
         }

         // The custom-purpose image adds its own width with no extra spacing; the 10 px edge inset
         // used when drawing is not counted.
         if (_CustomPurposeImage != null)
         {
            _width += _CustomPurposeImage.ImageRect.Width;
         }

         // The lock icon adds its width plus the image-to-text spacing.
         if (this.ShowLockIcon)
         {
            _width += this.LockImage.Width + ImageToTextSpacing;
         }



         return new Size(_width, _height);
      }

      /// <summary>
      /// Returns the size a layout needs, and by default also resizes the item as a side effect.
      /// The returned height is raised to _MinHeight before the margins are added; the width is the
      /// content width plus the horizontal margins. Example: 126x18 with zero margins returns
      /// 126x40.
      /// </summary>
      public virtual Size CalculateSizeWithPaddingAndMargin(Graphics g)
      {
         Size size = CalculateSize(g);

         if (UpdateSizeOnCalculation())
         {
            SetCalculatedSizeWithMinValuesIncluded(size);
         }

         size.Width = size.Width + (this.Margin.Left + this.Margin.Right);
         size.Height = Math.Max(_MinHeight, size.Height);
         size.Height = size.Height + (this.Margin.Top + this.Margin.Bottom);

         return size;
      }

      /// <summary>
      /// Subclasses return false to measure without resizing the item.
      /// </summary>
      protected virtual bool UpdateSizeOnCalculation()
      {
         return true;
      }

      /// <summary>
      /// The flag is cleared before measuring, so each request causes one measurement unless
      /// EnforceSizeRecalculation keeps it running on every paint.
      /// </summary>
      protected void CalculateSizeOnRequest(Graphics g)
      {

         if (ShouldCalculateSize())
         {
            _CalculateSizeRequest = false;
            Size size = CalculateSize(g);
            SetCalculatedSizeWithMinValuesIncluded(size);
         }
      }

      protected virtual bool ShouldCalculateSize()
      {
         return _CalculateSizeRequest || EnforceSizeRecalculation;
      }

      #endregion //Functions

      #region Properties

      public virtual Padding SelectionPadding
      {
         get { return _SelectionPadding; }
         set { _SelectionPadding = value; }
      }

      public virtual Padding ContentPadding
      {
         get { return _ContentPadding; }
         set { _ContentPadding = value; }
      }

      public ToolStrip ItemParent
      {
         get
         {
            return this.Parent;
         }
      }

      protected virtual Color MouseHoverBorderColor
      {
         get { return _MouseHoverBorderColor; }
         set { _MouseHoverBorderColor = value; }
      }

      protected virtual Color SelectedBorderColor
      {
         get { return _SelectedBorderColor; }
      }

      protected virtual Color SelectedBackgroundColor
      {
         get { return _SelectedBackgroundColor; }
      }

      /// <summary>
      /// An item that has children shows hover even when it is not selectable.
      /// </summary>
      protected virtual bool ShowHover
      {
         get { return _isMouseHover && (Selectable || MenuItems.Count() > 0); }
      }

      protected virtual Color MouseHoverBackColor1
      {
         get { return _MouseHoverBackColor1; }
         set { _MouseHoverBackColor1 = value; }
      }

      protected virtual Color MouseHoverBackColor2
      {
         get { return _MouseHoverBackColor2; }
         set { _MouseHoverBackColor2 = value; }
      }

      protected virtual Color ArrowColor
      {
         get { return _ArrowColor; }
      }

      public bool IsMouseHover
      {
         get { return _isMouseHover; }
      }

      public bool IsImageSelected
      {
         get { return _IsImageSelected; }
         set { _IsImageSelected = value; }
      }

      /// <summary>
      /// The text drives the measured width, so changing it requests a remeasure and a repaint.
      /// </summary>
      public String ItemText
      {
         get { return this.Text; }
         set
         {
            this.Text = value;
            _CalculateSizeRequest = true;
            this.Invalidate();
         }
      }

      /// <summary>
      /// Maps onto ForeColor; DisabledTextColor is derived from it.
      /// </summary>
      public Color TextColor
      {
         get { return this.ForeColor; }
         set
         {
            this.ForeColor = value;
            this.Invalidate();
         }
      }

      /// <summary>
      /// Starts as Color.Empty in the field initialization and is then set to the theme's default
      /// text color in the constructor.
      /// </summary>
      public Color HoverTextColor
      {
         get { return _HoverTextColor; }
         set { _HoverTextColor = value; }
      }

      /// <summary>
      /// A 24x24 minimum reserves the image column even for items without an image, when image
      /// space is kept.
      /// </summary>
      public virtual Size MinImageSize
      {
         get { return new Size(24, 24); }
      }

      /// <summary>
      /// While ticked, the theme tick image replaces the item's own image, if the theme provides
      /// one. The setter writes the base Image.
      /// </summary>
      public Image ItemImage
      {
        get
        {
          if (_Ticked && TickImage != null)
          {
            return TickImage;
          }
          else
          {
            return this.Image;
          }
        }
        set { this.Image = value; this.Invalidate(); }
      }

      /// <summary>
      /// Follows the same tick rule as ItemImage, so a ticked item shows the tick on hover too.
      /// </summary>
      public Image ItemHoverImage
      {
        get
        {
          if (_Ticked && TickImage != null)
          {
            return TickImage;
          }
          else
          {
            return _ItemHoverImage;
          }
        }
        set
        {
          _ItemHoverImage = value;
        }
      }


      public FontMapper TextFont
      {
         get { return _Font; }
         set
         {
            _Font = value;
            this.Invalidate();
         }
      }

      public FlatMenuItemStyle Style
      {
         get { return _Style; }
         set { _Style = value; }
      }

      /// <summary>
      /// Read from the current theme on each access rather than cached.
      /// </summary>
      public virtual Image TickImage
      {
        get { return ObtaRia.Main.CurrentTheme.Watchlist_Image_Tick; }
      }
      /// <summary>
      /// The setter does not repaint; the tick appears on the next paint.
      /// </summary>
      public bool Ticked
      {
        get { return _Ticked; }
        set { _Ticked = value; }
      }

      /// <summary>
      /// The setter neither requests a remeasure nor repaints, so the extra width is counted on the
      /// next size calculation.
      /// </summary>
      public CustomPurposeImage CustomPurposeImage
      {
         get { return _CustomPurposeImage; }
         set { _CustomPurposeImage = value; }
      }

      public bool Selectable
      {
         get { return _Selectable; }
         set { _Selectable = value; }
      }

      #region Key Short Cuts

      public string ShortCutText
      {
         get { return _ShortCutText; }
         set { _ShortCutText = value; }
      }

      /// <summary>
      /// Each assignment also registers the value with HotKeyHandeler.
      /// </summary>
      public HotKeyEventArgs ShortCutCode
      {
         get { return _ShortCutCode; }
         set
         {
            _ShortCutCode = value;
            HotKeyHandeler.AddHotKey(value);
         }
      }

      public FontMapper ShortCutFont
      {
         get { return _ShortCutFont; }
      }

      public Color ShortCutForeColor
      {
         get { return _ShortCutForeColor; }
         set { _ShortCutForeColor = value; }
      }


      /// <summary>
      /// Combines the item's own _x and _y with its real Width and Height. The setter resizes the
      /// item as well as storing the position.
      /// </summary>
      public virtual Rectangle ClientRect
      {
         get
         {
            return new Rectangle(_x, _y, Width, Height);
         }
         set
         {
            Width = value.Width;
            Height = value.Height;
            _x = value.X;
            _y = value.Y;
         }
      }

      /// <summary>
      /// Hides the inherited member. It reads and writes only _x and _y, which feed ClientRect and
      /// the painting rectangle.
      /// </summary>
      public new Point Location
      {
         get
         {
            return new Point(_x, _y);
         }
         set
         {
            _x = value.X;
            _y = value.Y;
         }
      }

      /// <summary>
      /// The gap between the image column and the text, also added after the lock icon in
      /// CalculateSize.
      /// </summary>
      protected virtual int ImageToTextSpacing
      {
         get { return 5; }
      }

      #endregion //Key Short Cuts

      private int _dropDownXAdjustment = 0;

      public virtual int DropDownXAdjustment
      {
         get { return _dropDownXAdjustment; }
         set { _dropDownXAdjustment = value; }
      }


      private int _dropDownYAdjustment = 0;

      public virtual int DropDownYAdjustment
      {
         get { return _dropDownYAdjustment; }
         set { _dropDownYAdjustment = value; }
      }

      public bool IsRightToLeft
      {
         get { return this.RightToLeft == RightToLeft.Yes; }
      }

      /// <summary>
      /// The horizontal adjustment is mirrored in right-to-left mode. Example: an X adjustment of 3
      /// becomes -3, and the default Y adjustment moves the drop-down 5 px down.
      /// </summary>
      protected override Point DropDownLocation
      {
         get
         {
            Point parentTopLeft = base.DropDownLocation;

            int xAdjustment = _dropDownXAdjustment;

            if (IsRightToLeft)
            {
               xAdjustment = xAdjustment * -1;
            }

            return new Point(parentTopLeft.X + xAdjustment, parentTopLeft.Y + _dropDownYAdjustment);


         }
      }

      public virtual MenuItemsCollection MenuItems
      {
         get { return _MenuItemCollection; }
      }



      /// <summary>
      /// Only a change of value registers the item with LockableControlsService and requests a
      /// remeasure. Assigning the current value does nothing.
      /// </summary>
      public FeatureType FeatureType
      {
        get
        {
          return _Feature;
        }
        set
        {
          if (_Feature != value)
          {
            _Feature = value;
            LockableControlsService.Instance.Register(this);
            _CalculateSizeRequest = true;
          }
        }
        
      }

      public string HashCode
      {
        get { return _Hash; }
      }

      /// <summary>
      /// Stored on the drawable. A change requests a remeasure because CalculateSize adds the lock
      /// icon's width.
      /// </summary>
      public bool ShowLockIcon
      {
         get
         {
            return _DrawableMenu.ShowLockIcon;
         }
         set
         {
            if (_DrawableMenu.ShowLockIcon != value)
            {
               _DrawableMenu.ShowLockIcon = value;
               _CalculateSizeRequest = true;
               this.Invalidate();
            }
         }
      }

      /// <summary>
      /// The lock icon's width is what CalculateSize adds when ShowLockIcon is true.
      /// </summary>
      public Image LockImage
      {
         get
         {
            return _lockImage;
         }
         set
         {
            _lockImage = value;
         }
      }


      #endregion //Properties

      #region Methods//

      public delegate void OnCreateDropDownMenuItemDelegate();
      public OnCreateDropDownMenuItemDelegate OnCreateDropDownMenuItem;

      /// <summary>
      /// Replaces DropDown. The order is: build the drop-down, let subclasses react through
      /// DropDownCreated, then run the external callback. MenuItemsCollection calls this before the
      /// first child is added.
      /// </summary>
      public void CreateDropDownMenu() {
         this.DropDown = BuildDropDown();
         DropDownCreated();

         if (OnCreateDropDownMenuItem != null)
         {
           OnCreateDropDownMenuItem();
         }
      }

      /// <summary>
      /// The drop-down gets the minimum width from getDropDownMinWidth. Its Opening handler cancels
      /// opening while the item is disabled.
      /// </summary>
      protected virtual ToolStripDropDown BuildDropDown() {
         FlatMenuItemDropDown menuDropDown = new FlatMenuItemDropDown(this, getDropDownMinWidth());
         menuDropDown.Opening += new System.ComponentModel.CancelEventHandler(TheDropDownIsOpening);
         return menuDropDown;
      }

      /// <summary>
      /// Opening is cancelled whenever the item is disabled, so a disabled item never shows its
      /// children.
      /// </summary>
      private void TheDropDownIsOpening(object sender, System.ComponentModel.CancelEventArgs e) {
         e.Cancel = !Enabled;
      }

      /// <summary>
      /// Subclasses override this to change the 210 px minimum drop-down width.
      /// </summary>
      protected virtual int getDropDownMinWidth() {
         return 210;
      }

      /// <summary>
      /// Hook for subclasses, called after DropDown has been replaced and before
      /// OnCreateDropDownMenuItem.
      /// </summary>
      protected virtual void DropDownCreated() { }

      #endregion
   }

   /// <summary>
   /// A thin wrapper over the owner's DropDownItems. The first Add, Insert or AddRange builds the
   /// owner's drop-down; Count, the indexer, IndexOf and Clear pass straight through.
   /// </summary>
   public class MenuItemsCollection
   {
      private ToolStripDropDownItem _menuItem;
      /// <summary>
      /// Once true, no further drop-down is built. Clear does not reset it, so later additions
      /// reuse the same drop-down. setDropDownAsCreated lets an owner that built its own drop-down
      /// stop the first Add from replacing it.
      /// </summary>
      private bool _dropDownWasAlreadyCreated = false;

      public MenuItemsCollection(ToolStripDropDownItem owner)
      {
         _menuItem = owner;
      }

      public void setDropDownAsCreated() {
         _dropDownWasAlreadyCreated = true;
      }

      public int Count()
      {
         return _menuItem.DropDownItems.Count;
      }

      public ToolStripItem this[int index]
      {
         get { return _menuItem.DropDownItems[index]; }
      }

      /// <summary>
      /// The drop-down is built before the item is added, so the item lands in the new drop-down
      /// rather than in one that is about to be replaced.
      /// </summary>
      public void Add(ToolStripItem toolStripItem)
      {
         if (!_dropDownWasAlreadyCreated) {
            createDropDownMenu();
            _dropDownWasAlreadyCreated = true;
         }

         _menuItem.DropDownItems.Add(toolStripItem);
      }

      /// <summary>
      /// Same lazy build as Add. The index follows DropDownItems.Insert rules.
      /// </summary>
      public void Insert(int index, ToolStripItem toolStripItem)
      {
         if (!_dropDownWasAlreadyCreated) {
            createDropDownMenu();
            _dropDownWasAlreadyCreated = true;
         }

         _menuItem.DropDownItems.Insert(index, toolStripItem);
      }

      public int IndexOf(ToolStripItem toolStripItem)
      {
         return _menuItem.DropDownItems.IndexOf(toolStripItem);
      }

      /// <summary>
      /// Only GenericMenuItem and GenericDropDownButton owners get a built drop-down. For any other
      /// owner the flag is still set by the caller and nothing is built.
      /// </summary>
      private void createDropDownMenu() {
         if (_menuItem is GenericMenuItem) {
            (_menuItem as GenericMenuItem).CreateDropDownMenu();
         } else {
            if (_menuItem is GenericDropDownButton) {
               (_menuItem as GenericDropDownButton).CreateDropDownMenu();
            }
         }
      }

      /// <summary>
      /// Removes the children but keeps the current drop-down and the created flag.
      /// </summary>
      public void Clear()
      {
         _menuItem.DropDownItems.Clear();
      }

      /// <summary>
      /// Builds the drop-down once before adding all items in a single call.
      /// </summary>
      public void AddRange(ToolStripItem[] items)
      {
         if (!_dropDownWasAlreadyCreated) {
            createDropDownMenu();
            _dropDownWasAlreadyCreated = true;
         }

         _menuItem.DropDownItems.AddRange(items);
      }

      /// <summary>
      /// Same lookup as the indexer.
      /// </summary>
      public ToolStripItem getAt(int index) {
         return _menuItem.DropDownItems[index];
      }

      /// <summary>
      /// Exposes the live DropDownItems collection as a non-generic enumerable.
      /// </summary>
      public IEnumerable getDropDownItems() {
         return _menuItem.DropDownItems;
      }
   }
}
