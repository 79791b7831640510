/*
 * User control for one toolbar button, drawn by filling a reused DrawableMenuItem from its own
 * properties on every paint and passing it to MenuDrawer. On hover it shows the shared themed
 * tooltip, and on mouse up it opens or closes its own FlatContextMenu drop-down. Changes that
 * alter its measured width (ItemText, FeatureType, ShowLockIcon) invoke RequestToComputeSize so
 * the parent toolbar lays out again. The isCloseFromMenu flag and the drop-down's Closing handler
 * work together so clicking the item toggles the menu. A FeatureType change registers the item
 * with LockableControlsService, and disposal unregisters it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.Menu.Toolbar;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using FenvoVo.ToolTips;
using Common;
using System.Drawing.Drawing2D;
using Common.LockableControls;
using TickerChartLive.Services.LockableControls;
using ObtaRia;

namespace FenvoVo.AutoHideToolbar
{
	public class FlatAutoHideToolbarItem : UserControl, IPainter, ILockableControl
	{
		private bool _AlwaysRenderTextLeftToRight;
		public System.EventHandler ItemClick;
		/// <summary>
		/// Invoked by ShowPopupMenu just before the drop-down opens, with a null EventArgs; it is a
		/// plain delegate field, so any holder of the item can assign or invoke it.
		/// </summary>
		public System.EventHandler ItemBeforePopUpShow;
		/// <summary>
		/// Backing delegate for RequestToComputeSize, invoked with no arguments after ItemText,
		/// FeatureType or ShowLockIcon change.
		/// </summary>
		private FlatAutoHideToolbarItem.RequestToComputeSizeEventHandler RequestToComputeSizeCallback;
		private Color MouseHoverBorderColor_;
		private Color MouseHoverBackColor_;
		/// <summary>
		/// Reused drawing description, refilled by populateDrawableMenu on each paint; it also
		/// holds the ShowLockIcon state.
		/// </summary>
		protected DrawableMenuItem _DrawableMenu;
		/// <summary>
		/// Drop-down owned by this item; its Closing and VisibleChanged events are wired in
		/// InitializeComponent and the constructor.
		/// </summary>
		private FlatContextMenu _MenuItems;
		public Color SelectedBorderColor;
		public Color SelectedBackgroundColor;
		private System.Windows.Forms.Padding _ContentPadding;
		private System.Windows.Forms.Padding _SelectionPadding;
		protected string _ItemText;
		private bool _ToolTipAboveItem;
		private bool _ToolTipCenterText;
		private string _ItemToolTip;
		protected Color _TextColor;
		protected Image _ItemImage;
		protected int _ImageToTextSpacing;
		private bool _NonResizableFont;
		protected FontMapper _ItemFont;
		private bool _IsMouseHover;
		protected ItemStyle _Style;
		protected bool _Selectable;
		private bool _Checked;
		private FeatureType _FeatureType;
		private string _HashCode;		
		private Image _LockImage;
		/// <summary>
		/// True when the current close of the drop-down was requested by this code rather than an
		/// outside click, which lets Closing allow it.
		/// </summary>
		private bool isCloseFromMenu;
		private bool isStatusbarItem;

		private Container components = null;
		/// <summary>
		/// Needs _MenuItems to exist already, because it subscribes to its Closing event.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this._MenuItems.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(Closing);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		public bool AlwaysRenderTextLeftToRight
		{
			get
			{
				return _AlwaysRenderTextLeftToRight;
			}
			set
			{
				_AlwaysRenderTextLeftToRight = value;
			}
		}

		public event FlatAutoHideToolbarItem.RequestToComputeSizeEventHandler RequestToComputeSize
		{
			add
			{
				this.RequestToComputeSizeCallback += value;
			}
			remove
			{
				this.RequestToComputeSizeCallback -= value;
			}
		}

		public Color MouseHoverBorderColor
		{
			get
			{
				return this.MouseHoverBorderColor_;
			}
			set
			{
				this.MouseHoverBorderColor_ = value;
			}
		}

		public Color MouseHoverBackColor
		{
			get
			{
				return this.MouseHoverBackColor_;
			}
			set
			{
				this.MouseHoverBackColor_ = value;
			}
		}

		public virtual System.Windows.Forms.Padding ContentPadding
		{
			get
			{
				return this._ContentPadding;
			}
			set
			{
				this._ContentPadding = value;
			}
		}

		public virtual System.Windows.Forms.Padding SelectionPadding
		{
			get
			{
				return this._SelectionPadding;
			}
			set
			{
				this._SelectionPadding = value;
			}
		}

		/// <summary>
		/// The setter sends the size request before repainting, and does so on every assignment,
		/// even with unchanged text.
		/// </summary>
		public string ItemText
		{
			get
			{
				return this._ItemText;
			}
			set
			{
				this._ItemText = value;
				FlatAutoHideToolbarItem.RequestToComputeSizeEventHandler toComputeSizeCallback = this.RequestToComputeSizeCallback;
				if (toComputeSizeCallback != null)
					toComputeSizeCallback();
				this.Invalidate();
			}
		}

		public bool ToolTipAboveItem
		{
			get
			{
				return _ToolTipAboveItem;
			}
			set
			{
				_ToolTipAboveItem = value;
			}
		}

		public bool ToolTipCenterText
		{
			get
			{
				return _ToolTipCenterText;
			}
			set
			{
				_ToolTipCenterText = value;
			}
		}

		public string ItemToolTip
		{
			get
			{
				return this._ItemToolTip;
			}
			set
			{
				_ItemToolTip = value;
			}
		}

		public Color TextColor
		{
			get
			{
				return _TextColor;
			}
			set
			{
				_TextColor = value;
			}
		}

		public Image ItemImage
		{
			get
			{
				return _ItemImage;
			}
			set
			{
				_ItemImage = value;
			}
		}

		public int ImageToTextSpacing
		{
			get
			{
				return _ImageToTextSpacing;
			}
			set
			{
				_ImageToTextSpacing = value;
			}
		}

		/// <summary>
		/// Write-only; selects which ItemFont variant populateDrawableMenu draws with, while
		/// RepositionMenuItems always measures with ItemFont.Font.
		/// </summary>
		public bool NonResizableFont
		{
			set
			{
				this._NonResizableFont = value;
			}
		}

		public FontMapper ItemFont
		{
			get
			{
				return this._ItemFont;
			}
			set
			{
				this._ItemFont = value;
			}
		}

		public bool IsRightToLeft
		{
			get
			{
				return this.RightToLeft == System.Windows.Forms.RightToLeft.Yes;
			}
		}

		public bool IsMouseHover
		{
			get
			{
				return this._IsMouseHover;
			}
			set
			{
				this._IsMouseHover = value;
			}
		}

		public ItemStyle Style
		{
			get
			{
				return _Style;
			}
			set
			{
				_Style = value;
			}
		}

		public bool Selectable
		{
			get
			{
				return this._Selectable;
			}
			set
			{
				this._Selectable = value;
			}
		}

		public System.Windows.Forms.ToolStripItemCollection MenuItems
		{
			get
			{
				return this._MenuItems.MenuItems;
			}
		}

		/// <summary>
		/// Drawn as selected only while Selectable is also true.
		/// </summary>
		public bool Checked
		{
			get
			{
				return this._Checked;
			}
			set
			{
				this._Checked = value;
				this.Invalidate();
			}
		}

		public FeatureType FeatureType
		{
			get
			{
				return this._FeatureType;
			}
			// Ignored when unchanged; otherwise registers the item with LockableControlsService,
			// sends a size request and repaints.
			set
			{
				if (this._FeatureType == value)
					return;
				this._FeatureType = value;
				LockableControlsService.Instance.Register(this);
				FlatAutoHideToolbarItem.RequestToComputeSizeEventHandler toComputeSizeCallback = this.RequestToComputeSizeCallback;
				if (toComputeSizeCallback != null)
					toComputeSizeCallback();
				this.Invalidate();
			}
		}

		/// <summary>
		/// String form of GetHashCode, taken once in the constructor.
		/// </summary>
		public string HashCode
		{
			get
			{
				return _HashCode;
			}
		}

		/// <summary>
		/// A change also widens or narrows the item in toolbar layout by LockImage width plus one
		/// spacing.
		/// </summary>
		public bool ShowLockIcon
		{
			get
			{
				return _DrawableMenu.ShowLockIcon;
			}
			set
			{
				if (_DrawableMenu.ShowLockIcon == value)
					return;
				_DrawableMenu.ShowLockIcon = value;
				FlatAutoHideToolbarItem.RequestToComputeSizeEventHandler toComputeSizeCallback = this.RequestToComputeSizeCallback;
				if (toComputeSizeCallback != null)
					toComputeSizeCallback();
				this.Invalidate();
			}
		}

		public Image LockImage
		{
			get
			{
				return _LockImage;
			}
			set
			{
				_LockImage = value;
			}
		}

		/// <summary>
		/// The drawable and drop-down are created before InitializeComponent, which depends on the
		/// drop-down. Theme colors and the lock image are read once here, and the lock image is
		/// copied into _DrawableMenu.
		/// </summary>
		public FlatAutoHideToolbarItem()
		{
			PaintingPatch.INITIALIZER.init();
			this._DrawableMenu = new DrawableMenuItem();
			this._MenuItems = new FlatContextMenu();
			this._ContentPadding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this._SelectionPadding = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this._ItemText = "";
			this._ToolTipCenterText = true;
			this._ImageToTextSpacing = 5;
			this._Selectable = true;
			this.MouseHoverBorderColor = ObtaRia.Main.CurrentTheme.AutoHideToolbar_MarketWatch_Item_Mouse_Hover_BorderColor;
			this.MouseHoverBackColor = ObtaRia.Main.CurrentTheme.AutoHideToolbar_MarketWatch_Item_Mouse_Hover_BackColor;
			this.SelectedBorderColor = ObtaRia.Main.CurrentTheme.MenuItem_SelectedBorder;
			this.SelectedBackgroundColor = ObtaRia.Main.CurrentTheme.MenuItem_SelectedBackground;
			this.LockImage = ObtaRia.Main.CurrentTheme.LockIcon_Large;
			_ItemFont = clsFontController.Instance().Normal();
			
			InitializeComponent();

			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.BackColor = Color.Transparent;
			this._DrawableMenu.LockImage = this.LockImage;
			this._HashCode = ConversionUtils.ToString(GetHashCode());
			this._MenuItems.VisibleChanged += PopupVisiblityChanged;
			// Disposed removes the registration made by the FeatureType setter.
			this.Disposed += FlatAutoHideToolbarItem_Disposed;
		}

		private void FlatAutoHideToolbarItem_Disposed(object sender, EventArgs e)
		{
			LockableControlsService.Instance.UnRegister(this);
		}

		/// <summary>
		/// Text and centering are written into the shared CustomTextToolTip instance before showing
		/// it, because every item uses that same instance.
		/// </summary>
		protected override void OnMouseEnter(System.EventArgs e)
		{
			base.OnMouseEnter(e);
			IsMouseHover = true;
			if (!string.IsNullOrEmpty(this._ItemToolTip))
			{
				CustomTextToolTip.Instance.ToolTipText = this._ItemToolTip;
				CustomTextToolTip.Instance.CenterText = this._ToolTipCenterText;
				ToolTipService.Instance.Show(CustomTextToolTip.Instance, this, GetTooltipShowLocation());
			}

			this.Invalidate();
		}

		protected override void OnMouseLeave(System.EventArgs e)
		{
			base.OnMouseLeave(e);
			IsMouseHover = false;
			// Hides only when this item has tooltip text, the same condition used to show it.
			if (!string.IsNullOrEmpty(this._ItemToolTip))
			{
				ToolTipService.Instance.Hide(ToolTipType.CustomTextToolTip);
			}
			    this.Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			DrawingUtils.paintMe(this, e);
		}

		/// <summary>
		/// The caller's smoothing mode is restored in finally, so this item's anti-aliasing never
		/// leaks into other drawing on the same Graphics.
		/// </summary>
		public void DoPaintMe(PaintEventArgs e)
		{
			base.OnPaint(e);
			SmoothingMode smoothingMode = e.Graphics.SmoothingMode;
		try
		{
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			this.populateDrawableMenu();
			MenuDrawer.DrawTextAndIconMenuItem(e.Graphics, this._DrawableMenu);
		}
		finally
		{
			e.Graphics.SmoothingMode = smoothingMode;
		}
		}

		/// <summary>
		/// Puts the tooltip 5 pixels above or below the item; above uses the tooltip's current
		/// height, e.g. height 20 gives y -25. In right-to-left mode its right edge lines up with
		/// the item's. The result is in screen coordinates.
		/// </summary>
		private Point GetTooltipShowLocation()
		{
			Point loc = new Point();
			if (ToolTipAboveItem)
			{
				loc = new Point(0, -(CustomTextToolTip.Instance.Height + 5));
			}
			else
			{
				loc = new Point(0, this.Height + 5);
			}
			if (IsRightToLeft)
				loc = new Point(this.Width - CustomTextToolTip.Instance.Width, loc.Y);

			return this.PointToScreen(loc);
		}

		/// <summary>
		/// Hover and selection highlights require Selectable, the hover image is the normal image,
		/// and disabled text uses the enabled text color.
		/// </summary>
		protected virtual void populateDrawableMenu()
		{
			this._DrawableMenu.ClientRect = this.ClientRectangle;
			this._DrawableMenu.ShowHover = this.IsMouseHover && Selectable;
			this._DrawableMenu.Selected = this.Checked && Selectable;
			this._DrawableMenu.HoverTextColor = this.TextColor;
			this._DrawableMenu.AlwaysRenderTextLeftToRight = this.AlwaysRenderTextLeftToRight;
			this._DrawableMenu.MouseHoverBackColor1 = this.MouseHoverBackColor;
			this._DrawableMenu.MouseHoverBackColor2 = this.MouseHoverBackColor;
			this._DrawableMenu.MouseHoverBorderColor = this.MouseHoverBorderColor;
			this._DrawableMenu.SelectedBorderColor = this.SelectedBorderColor;
			this._DrawableMenu.SelectedBackgroundColor = this.SelectedBackgroundColor;
			this._DrawableMenu.ItemImage = this.ItemImage;
			this._DrawableMenu.ItemText = this.ItemText;
			this._DrawableMenu.ItemHoverImage = this.ItemImage;
			this._DrawableMenu.TextFont = this._NonResizableFont ? this.ItemFont.NonResizableFont : this.ItemFont.Font;
			this._DrawableMenu.TextColor = this.TextColor;
			this._DrawableMenu.DisabledTextColor = this.TextColor;
			this._DrawableMenu.MinImageSize = Size.Empty;
			this._DrawableMenu.ImageToTextSpacing = this.ImageToTextSpacing;
			this._DrawableMenu.ContentPadding = this.ContentPadding;
			this._DrawableMenu.SelectionPadding = this.SelectionPadding;
			this._DrawableMenu.Enabled = this.Enabled;
			this._DrawableMenu.IsImageSelected = false;
			this._DrawableMenu.MaintaineImageSpace = false;
			this._DrawableMenu.IsRightToLeft = this.IsRightToLeft;
		}

		/// <summary>
		/// Cancels a close while the mouse is over this item, no modifier key is held and the close
		/// was not requested here. A click on the item while the menu is open is thus left to
		/// OnMouseUp, which hides it as a toggle.
		/// </summary>
		public void Closing(object s, System.Windows.Forms.ToolStripDropDownClosingEventArgs e)
		{
			e.Cancel = ClientRectangle.Contains(PointToClient(Control.MousePosition)) && !isCloseFromMenu && ModifierKeys == Keys.None;
		}

		/// <summary>
		/// base.OnMouseUp is not called, so MouseUp handlers on this control are not raised;
		/// releasing any mouse button shows or toggles the drop-down.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			ShowPopupMenu();
		}

		/// <summary>
		/// Width is computed first; an empty menu is hidden and an open one is closed, both marked
		/// as code-requested so Closing lets them through. ItemBeforePopUpShow runs only when the
		/// menu already has items, then size is recomputed and the menu opens. Any exception is
		/// discarded without logging.
		/// </summary>
		public void ShowPopupMenu()
		{
			try
			{
				using (Graphics graphics = this.CreateGraphics())
					this._MenuItems.ComputeInitialWidth(graphics);
				this.isCloseFromMenu = false;
				if (this._MenuItems.Items.Count == 0)
				{
					isCloseFromMenu = true;
					_MenuItems.Hide();
					return;
				}
				if (_MenuItems.Visible)
				{
					isCloseFromMenu = true;
					_MenuItems.Hide();
					return;
				}
				if (this.ItemBeforePopUpShow != null)
					this.ItemBeforePopUpShow(this, null);
				this._MenuItems.EnforecComputeSize();
				this._MenuItems.Show(GetPopupMenuScreenLocation());
			}
			catch
			{
			}
		}

		/// <summary>
		/// Starts 5 pixels below the item, right-aligned in right-to-left mode. If the menu would
		/// pass the bottom of the virtual screen it flips above the item when there is room,
		/// otherwise it moves beside the item with its bottom 5 pixels above the screen bottom.
		/// Example: item top 1000, height 27, menu 200, screen 1080: start 1032, bottom 1232
		/// overflows, room above, so y = 1032 - 27 - 5 - 200 = 800.
		/// </summary>
		private Point GetPopupMenuScreenLocation()
		{
			Rectangle clientRectangle = this.ClientRectangle;
			Point point;
			if ( IsRightToLeft )
			{
				point = new Point(clientRectangle.Location.X + clientRectangle.Width - this._MenuItems.Width, clientRectangle.Location.Y + 5);
			}
			else
			{
				point = new Point(clientRectangle.Location.X, clientRectangle.Location.Y + 5);
			}
			point.Y += clientRectangle.Height;
			Point screenPosition = this.PointToScreen(point);

			if (this._MenuItems == null)
				return screenPosition;
			int x = screenPosition.X;
			int y = screenPosition.Y + this._MenuItems.Height;
			if (y > SystemInformation.VirtualScreen.Height && screenPosition.Y < this._MenuItems.Height)
			{
				if (IsRightToLeft)
				{
					x = screenPosition.X - clientRectangle.Width - 1;
				}
				else
				{
					x = screenPosition.X + clientRectangle.Width + 1;
				}
				y = SystemInformation.VirtualScreen.Height - 5;
			}
			else if (y > SystemInformation.VirtualScreen.Height && screenPosition.Y >= this._MenuItems.Height)
			{
				y = screenPosition.Y - clientRectangle.Height - 5;
			}
			y -= this._MenuItems.Height;
			// Only left-to-right menus are clamped to the right edge of the virtual screen.
			if (!IsRightToLeft)
			{
				if (x + this._MenuItems.Width > SystemInformation.VirtualScreen.Width)
				{
					x = SystemInformation.VirtualScreen.Width - this._MenuItems.Width;
				}
			}
			
			// Status bar items drop the computed y and open above their start point.
			if (this.IsStatusbarItem )
			{
				y = screenPosition.Y - this._MenuItems.Height - 26;
			}
			point = new Point(x, y);
			return point;
		}

		public bool IsStatusbarItem
		{
			get
			{
				return isStatusbarItem;
			}
			set
			{
				isStatusbarItem = value;
			}
		}

		/// <summary>
		/// Returns quietly when there is no drop-down; otherwise hides it and repaints the item.
		/// </summary>
		public void HidePopupMenu()
		{
			if (_MenuItems == null)
				return;
			_MenuItems.Hide();
			this.isCloseFromMenu = true;	
			this.Invalidate();
		}

		public FlatMenuStripSeparator AddSeparator()
		{
			FlatMenuStripSeparator item = new FlatMenuStripSeparator();
			this.MenuItems.Add(item);
			return item;
		}

		/// <summary>
		/// Repaints the item whenever the drop-down opens or closes.
		/// </summary>
		private void PopupVisiblityChanged(object sender, EventArgs e)
		{
			this.Invalidate();
		}

		/// <summary>
		/// The sub-item takes this item's RightToLeft value at the time of the call plus themed
		/// color and font, and is appended at the end of MenuItems.
		/// </summary>
		public FlatToolbarSubItem AddSubItem(string itemText, object itemParam, EventHandler eventH, Image image = null)
		{
		FlatToolbarSubItem subItem = new FlatToolbarSubItem();
		subItem.RightToLeft = RightToLeft;
		subItem.ItemText = itemText;
		subItem.Tag = itemParam;
		subItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
		subItem.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
		subItem.ItemImage = image;
		subItem.Click += eventH;
		MenuItems.Add(subItem);
		return subItem;
		}

		/// <summary>
		/// Same as AddSubItem, but creates a FlatContextMenuSubItem.
		/// </summary>
		public FlatContextMenuSubItem AddMenuSubItem(string itemText, object itemParam, EventHandler eventH, Image image = null)
		{
			FlatContextMenuSubItem item = new FlatContextMenuSubItem();
			item.RightToLeft = RightToLeft;
			item.ItemText = itemText;
			item.Tag = itemParam;
			item.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			item.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
			item.ItemImage = image;
			item.Click += eventH;
			MenuItems.Add(item);
			return item;
		}
		
		public delegate void RequestToComputeSizeEventHandler();
	}
}
