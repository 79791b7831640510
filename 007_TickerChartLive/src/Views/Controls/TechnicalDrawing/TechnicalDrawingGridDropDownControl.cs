/*
 * Shows one group of drawing-tool icons as a scrollable, owner-painted grid inside a drop-down,
 * with an optional strip above it that holds up to ten recently clicked items. The constructor
 * copies the group's drawing infos and cuts each icon out of the shared icon sheet.
 * CreateDropDownGrid then puts the control and a vertical scrollbar in a panel and feeds the bar's
 * value into YScroll. Mouse moves hit-test either the strip or the grid to pick one hover item;
 * clicking it selects the item, raises SvgItemClicked, closes ParentDropDown and moves the item to
 * the front of the strip. GetStringState and LoadStringState save and restore the strip and the
 * selection as comma-separated integers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ChartControl4.TechnicalDrawings;
using FenvoVo.CustomControls;
using FenvoVo.Menu.Toolbar;
using FenvoVo.Menu.ContextMenu;
using ObtaRia;
using Common;

namespace TickerChartLive.Views.Controls.TechnicalDrawing
{
	public class TechnicalDrawingGridDropDownControl : UserControl
	{
		public event EventHandler SvgItemClicked;
		public event EventHandler SelectedItemChanged;

		/// <summary>
		/// Entries are indexes into items, most recent first, and -1 marks an empty slot; the
		/// constructor creates ten slots.
		/// </summary>
		public int[] mostUsedItems;

		/// <summary>
		/// Filled in the same order as groupInfo.DrawingInfos, so the indexes in mostUsedItems and
		/// selectedIndex refer to positions in that list.
		/// </summary>
		private clsGridDrawingInfo[] items;
		/// <summary>
		/// -1 means nothing is selected; SelectedItem and SelectedBitmap then return null.
		/// </summary>
		private int selectedIndex;

		/// <summary>
		/// Receives focus when the parent drop-down opens; it is set only through ScrollBar.
		/// </summary>
		private StandaloneVCustomScrollBar hScroll;
		private ToolStripDropDown parentDropDown;
		private ToolStripItem ownerMenuItem;

		private bool enableFavoritesBar;

		/// <summary>
		/// Scroll offsets in pixels, subtracted from item positions in GetBounds.
		/// </summary>
		private float xScroll;
		private float yScroll;
		/// <summary>
		/// Side of one square cell, taken from groupInfo.ColumnWidth.
		/// </summary>
		private int itemAreaSize;

		private Color hoverItemFillColor;
		private Color hoverItemBorderColor;

		private clsGridGroupInfo groupInfo;

		/// <summary>
		/// The item under the mouse and its box in control coordinates; the box is either a grid
		/// cell or a strip slot.
		/// </summary>
		private clsGridDrawingInfo hoverItem;
		private RectangleF hoverItemBounds;

		public clsGridDrawingInfo SelectedItem
		{
			get
			{
				if (selectedIndex <= -1)
				{
					return null;
				}
				return items[selectedIndex];
			}
		}

		public int SelectedIndex
		{
			get
			{
				return selectedIndex;
			}
			set
			{
				// Raises SelectedItemChanged only when the value changes; OnMouseClick writes the
				// field directly, so a click does not raise this event.
				if (value == selectedIndex)
				{
					return;
				}
				selectedIndex = value;
				if (SelectedItemChanged != null)
				{
					SelectedItemChanged(this, EventArgs.Empty);
				}
			}
		}

		public Bitmap SelectedBitmap
		{
			get
			{
				if (selectedIndex > -1)
				{
					clsGridDrawingInfo clsGridDrawingInfo = items[selectedIndex];
					// Crops the icon on demand if the item has no image yet.
					if (clsGridDrawingInfo.Image == null)
					{
						UpdateItemImage(ref clsGridDrawingInfo);
					}
					return (Bitmap)clsGridDrawingInfo.Image;
				}
				return null;
			}
		}

		public StandaloneVCustomScrollBar ScrollBar
		{
			get
			{
				return hScroll;
			}
			set
			{
				hScroll = value;
			}
		}

		public ToolStripDropDown ParentDropDown
		{
			get
			{
				return parentDropDown;
			}
			set
			{
				parentDropDown = value;
				// Hooks DropDownOpened on the given drop-down, so a null value throws here.
				parentDropDown.Opened += new EventHandler(DropDownOpened);
			}
		}

		public ToolStripItem OwnerMenuItem
		{
			get
			{
				return ownerMenuItem;
			}
			set
			{
				ownerMenuItem = value;
			}
		}

		public bool EnableFavoritesBar
		{
			get
			{
				return enableFavoritesBar;
			}
			set
			{
				enableFavoritesBar = value;
			}
		}

		public float XScroll
		{
			get
			{
				return xScroll;
			}
			set
			{
				xScroll = value;
				Invalidate();
			}
		}

		public float YScroll
		{
			get
			{
				return yScroll;
			}
			set
			{
				yScroll = value;
				Invalidate();
			}
		}

		public int VisibleRows
		{
			get
			{
				// The control is ten cells tall, and the strip takes up about one of them.
				return (!EnableFavoritesBar) ? 9 : 8;
			}
		}

		public int Rows
		{
			get
			{
				// Cells are square, so dividing the sheet height by the cell side counts the rows,
				// rounded down; a 360 px sheet with 36 px cells gives 10.
				return groupInfo.IconsBitmap.Height / groupInfo.ColumnWidth;
			}
		}

		public int Cols
		{
			get
			{
				return groupInfo.ColumnsCount;
			}
		}

		public int ItemAreaSize
		{
			get
			{
				return itemAreaSize;
			}
		}

		public float MostUsedItemAreaHeight
		{
			get
			{
				// With 36 px cells the strip is 46 px tall; GetBounds adds this value to every
				// item's Y, including -1 when the strip is off.
				return (!EnableFavoritesBar) ? -1 : (itemAreaSize + 10);
			}
		}

		public TechnicalDrawingGridDropDownControl(clsGridGroupInfo groupInfo)
		{
			mostUsedItems = new int[]
			{
				-1,
				-1,
				-1,
				-1,
				-1,
				-1,
				-1,
				-1,
				-1,
				-1
			};
			items = new clsGridDrawingInfo[0];
			selectedIndex = -1;
			// Hover colours are read from the theme once, at construction.
			hoverItemFillColor = Main.CurrentTheme.Toolbar_Item_Mouse_Hover_BackColor;
			hoverItemBorderColor = Main.CurrentTheme.Toolbar_Item_Mouse_Hover_BorderColor;
			hoverItemBounds = RectangleF.Empty;
			// User paint with double buffering, so the layered drawing in OnPaint is composed off
			// screen.
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.groupInfo = groupInfo;
			EnableFavoritesBar = true;
			Init();
		}

		private void Init()
		{
			items = new clsGridDrawingInfo[groupInfo.DrawingInfos.Count];
			itemAreaSize = groupInfo.ColumnWidth;
			// Width is the sheet width plus a quarter cell and height is ten cells; a 180 px sheet
			// with 36 px cells gives 189 x 360.
			base.Size = new Size(groupInfo.IconsBitmap.Width + itemAreaSize / 4, itemAreaSize * 10);
			int itemIndex = 0;
			using (List<clsDrawingInfo>.Enumerator enumerator = groupInfo.DrawingInfos.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					clsDrawingInfo current = enumerator.Current;
					// Every entry in DrawingInfos must be a clsGridDrawingInfo, or this cast
					// throws.
					items[itemIndex] = (clsGridDrawingInfo)current;
					clsGridDrawingInfo drawableItem = (clsGridDrawingInfo)current;
					UpdateItemImage(ref drawableItem);
					itemIndex++;
				}
			}
		}

		/// <summary>
		/// Copies an IconSize square from the icon sheet, starting at the item's Bounds origin,
		/// into a new bitmap stored as the item's Image.
		/// </summary>
		private void UpdateItemImage(ref clsGridDrawingInfo drawableItem)
		{
			RectangleF bounds = drawableItem.Bounds;
			RectangleF dstRect = new RectangleF(0f, 0f, groupInfo.IconSize, groupInfo.IconSize);
			RectangleF rectangleF = new RectangleF(bounds.X, bounds.Y, groupInfo.IconSize, groupInfo.IconSize);
			Bitmap bitmap = new Bitmap(groupInfo.IconSize, groupInfo.IconSize);
			Graphics graphics = Graphics.FromImage(bitmap);
			graphics.DrawImage(groupInfo.IconsBitmap, dstRect, rectangleF, GraphicsUnit.Pixel);
			graphics.Flush();
			graphics.Dispose();
			drawableItem.Image = bitmap;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// While the mouse stays inside the current hover box, nothing changes and no repaint
			// happens.
			if (hoverItem != null && hoverItemBounds.Contains(e.X, e.Y))
			{
				return;
			}
			hoverItem = null;
			hoverItemBounds = RectangleF.Empty;
			// Strip slots are packed: only non-empty entries take a slot. With {4,-1,7,...}, item
			// 4 sits at x=0 and item 7 at x=one cell.
			if (e.Y < MostUsedItemAreaHeight && EnableFavoritesBar)
			{
				int slotIndex = 0;
				for (int i = 0; i < mostUsedItems.Length; i++)
				{
					int itemIndex = mostUsedItems[i];
					if (itemIndex != -1)
					{
						clsGridDrawingInfo clsGridDrawingInfo = items[itemIndex];
						RectangleF bounds = GetBounds(clsGridDrawingInfo);
						bounds.Y = 3f;
						bounds.X = slotIndex * itemAreaSize;
						if (bounds.Contains(e.X, e.Y))
						{
							hoverItemBounds = bounds;
							hoverItem = clsGridDrawingInfo;
							Invalidate();
							return;
						}
						slotIndex++;
					}
				}
			}
			else
			{
				// The grid is hit-tested on scrolled bounds, and the first matching item wins.
				for (int i = 0; i < items.Length; i++)
				{
					clsGridDrawingInfo clsGridDrawingInfo2 = items[i];
					RectangleF bounds2 = GetBounds(clsGridDrawingInfo2);
					if (bounds2.Contains(e.X, e.Y))
					{
						hoverItemBounds = GetBounds(clsGridDrawingInfo2);
						hoverItem = clsGridDrawingInfo2;
						Invalidate();
						break;
					}
				}
			}
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			// A click acts only on the item that OnMouseMove last marked as hovered.
			if (hoverItem != null && hoverItemBounds.Contains(e.X, e.Y))
			{
				int clickedIndex = Array.IndexOf<clsGridDrawingInfo>(items, hoverItem);
				selectedIndex = clickedIndex;
				clsGridDrawingInfo drawableItem = items[selectedIndex];
				// Crops the clicked item's icon again, so SelectedBitmap matches it.
				UpdateItemImage(ref drawableItem);
				if (SvgItemClicked != null)
				{
					SvgItemClicked(this, EventArgs.Empty);
				}
				// ParentDropDown must have been set before any click reaches this line.
				ParentDropDown.Close(ToolStripDropDownCloseReason.ItemClicked);
				// Only items not already in the strip are added, and the last slot is dropped.
				// With {3,5,-1,...}, clicking 8 gives {8,3,5,-1,...}, while clicking 5 leaves the
				// order unchanged.
				if (Array.IndexOf<int>(mostUsedItems, clickedIndex) == -1)
				{
					for (int i = mostUsedItems.Length - 1; i > 0; i--)
					{
						mostUsedItems[i] = mostUsedItems[i - 1];
					}
					mostUsedItems[0] = clickedIndex;
					Invalidate();
				}
			}
		}

		private void DrawHoverEffect(Graphics g)
		{
			if (hoverItem != null)
			{
				using (SolidBrush solidBrush = new SolidBrush(hoverItemFillColor))
				{
					g.FillRectangle(solidBrush, hoverItemBounds);
				}
				using (Pen pen = new Pen(hoverItemBorderColor))
				{
					// The border is drawn on the rounded integer rectangle around the filled box.
					g.DrawRectangle(pen, Rectangle.Round(hoverItemBounds));
				}
			}
		}

		/// <summary>
		/// Draws straight from the icon sheet and centres each icon in its scrolled cell: a cell at
		/// x=40 with width 36 and a 24 px icon gives dest x = 40+18-12 = 46.
		/// </summary>
		private void DrawAllItems(Graphics g)
		{
			for (int i = 0; i < items.Length; i++)
			{
				clsGridDrawingInfo clsGridDrawingInfo = items[i];
				RectangleF bounds = clsGridDrawingInfo.Bounds;
				RectangleF bounds2 = GetBounds(clsGridDrawingInfo);
				RectangleF srcRect = new RectangleF(bounds.X, bounds.Y, groupInfo.IconSize, groupInfo.IconSize);
				RectangleF destRect = new RectangleF((int)(bounds2.X + bounds2.Width / 2f - groupInfo.IconSize / 2), (int)(bounds2.Y + bounds2.Height / 2f - groupInfo.IconSize / 2), groupInfo.IconSize, groupInfo.IconSize);
				g.DrawImage(groupInfo.IconsBitmap, destRect, srcRect, GraphicsUnit.Pixel);
			}
		}

		private void DrawMostUsedItems(Graphics g)
		{
			if (!EnableFavoritesBar)
			{
				return;
			}
			int slotIndex = 0;
			for (int i = 0; i < mostUsedItems.Length; i++)
			{
				int itemIndex = mostUsedItems[i];
				if (itemIndex != -1)
				{
					clsGridDrawingInfo clsGridDrawingInfo = items[itemIndex];
					RectangleF bounds = clsGridDrawingInfo.Bounds;
					RectangleF bounds2 = GetBounds(clsGridDrawingInfo);
					// Places the slot at packed position slotIndex, 3 px from the top, and keeps
					// the cell size.
					bounds2 = new RectangleF(slotIndex * itemAreaSize, 3f, bounds2.Width, bounds2.Height);
					RectangleF srcRect = new RectangleF(bounds.X, bounds.Y, groupInfo.IconSize, groupInfo.IconSize);
					RectangleF destRect = new RectangleF((int)(bounds2.X + bounds2.Width / 2f - groupInfo.IconSize / 2), (int)(bounds2.Y + bounds2.Height / 2f - groupInfo.IconSize / 2), groupInfo.IconSize, groupInfo.IconSize);
					g.DrawImage(groupInfo.IconsBitmap, destRect, srcRect, GraphicsUnit.Pixel);
					slotIndex++;
				}
			}
		}

		/// <summary>
		/// The order matters. A grid hover box goes under the icons; the strip area is then filled
		/// with BackColor to cover grid rows scrolled beneath it; a strip hover box is drawn after
		/// that fill so it stays visible; strip icons and the separator line come last.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// The hover counts as a strip hover when its box ends at or above the bottom of the
			// strip.
			bool hoverInFavoritesStrip = !hoverItemBounds.IsEmpty && hoverItemBounds.Y + hoverItemBounds.Height <= MostUsedItemAreaHeight;
			if (!hoverInFavoritesStrip)
			{
				DrawHoverEffect(e.Graphics);
			}
			DrawAllItems(e.Graphics);
			using (SolidBrush solidBrush = new SolidBrush(BackColor))
			{
				e.Graphics.FillRectangle(solidBrush, new RectangleF(0f, 0f, Width, MostUsedItemAreaHeight));
			}
			if (hoverInFavoritesStrip)
			{
				DrawHoverEffect(e.Graphics);
			}
			DrawMostUsedItems(e.Graphics);
			using (Pen pen = new Pen(Color.White))
			{
				// The white separator runs 3 px above the bottom of the strip.
				e.Graphics.DrawLine(pen, 1f, MostUsedItemAreaHeight - 3f, Width - 2, MostUsedItemAreaHeight - 3f);
			}
		}

		/// <summary>
		/// Turns an item's sheet-space bounds into control coordinates. Y 36 with a 46 px strip and
		/// YScroll 72 gives Y 10.
		/// </summary>
		private RectangleF GetBounds(clsGridDrawingInfo item)
		{
			return new RectangleF(item.Bounds.X - XScroll, item.Bounds.Y + MostUsedItemAreaHeight - YScroll, item.Bounds.Width, item.Bounds.Height);
		}

		private void DropDownOpened(object sender, EventArgs e)
		{
			if (hScroll != null)
			{
				hScroll.Focus();
			}
		}

		/// <summary>
		/// Raises SvgItemClicked for the current selection without changing it or closing the
		/// drop-down; FlatToolbarGridItem calls this.
		/// </summary>
		public void TriggerItemClick()
		{
			if (SvgItemClicked != null)
			{
				SvgItemClicked(this, EventArgs.Empty);
			}
		}

		// The places in what CreateDropDownGrid returns: the grid, then its vertical scrollbar.
		public const int GRID_LOC = 1;
		public const int GRID_VERTICAL_LOC = 2;
		public const int GRID_VERTICAL_SCROLL_LOC = 2;

		/// <summary>
		/// A panel to host the grid and its scrollbar; with ClipDrawings off, it paints beneath its
		/// children rather than clipping them out.
		/// </summary>
		public class ToolStripPanelAlt : Panel
		{
			private bool _clipDrawings = true;

			public bool ClipDrawings
			{
				get { return _clipDrawings; }
				// Recreating the handle makes Windows read CreateParams again, so the new clipping
				// style takes effect.
				set { _clipDrawings = value; if (IsHandleCreated) RecreateHandle(); }
			}

			protected override CreateParams CreateParams
			{
				get
				{
					const int WS_CLIPCHILDREN = 0x02000000;
					CreateParams createParams = base.CreateParams;
					// Clearing WS_CLIPCHILDREN lets the panel paint over the area covered by its
					// children.
					if (!_clipDrawings)
						createParams.Style &= ~WS_CLIPCHILDREN;
					return createParams;
				}
			}
		}

		public static Control[] CreateDropDownGrid(clsGridGroupInfo info, bool enableFavBar = true)
		{
			TechnicalDrawingGridDropDownControl technicalDrawingGridDropDownControl = new TechnicalDrawingGridDropDownControl(info);
			StandaloneVCustomScrollBar standaloneVCustomScrollBar = new StandaloneVCustomScrollBar();
			standaloneVCustomScrollBar.Width = SystemInformation.VerticalScrollBarWidth;
			// The grid sits to the right of the bar.
			technicalDrawingGridDropDownControl.Location = new Point(standaloneVCustomScrollBar.Width, 0);
			standaloneVCustomScrollBar.Location = new Point(0, 0);
			// The bar height is taken from the control's constructed height, before any adjustment
			// below.
			standaloneVCustomScrollBar.Height = technicalDrawingGridDropDownControl.Height;
			// Set after construction; the constructor always sizes the control for ten cells.
			technicalDrawingGridDropDownControl.EnableFavoritesBar = enableFavBar;
			int hiddenRows = technicalDrawingGridDropDownControl.Rows - technicalDrawingGridDropDownControl.VisibleRows;
			// Scroll range is the hidden rows times the cell size, plus the strip height. 12 rows,
			// 8 visible, 36 px cells and a 46 px strip give 4*36+46 = 190.
			int scrollRange = technicalDrawingGridDropDownControl.ItemAreaSize * hiddenRows + (int)technicalDrawingGridDropDownControl.MostUsedItemAreaHeight;
			// With the strip off and 9 rows, the range is 0*36-1 = -1, which is less than one
			// cell, so the bar is hidden.
			if (scrollRange < technicalDrawingGridDropDownControl.ItemAreaSize)
			{
				standaloneVCustomScrollBar.Visible = false;
				technicalDrawingGridDropDownControl.Location = new Point(2, 0);
				technicalDrawingGridDropDownControl.Height += 4;
				technicalDrawingGridDropDownControl.Width += 1;
				// A zero width keeps the hidden bar out of the panel width computed below.
				standaloneVCustomScrollBar.Width = 0;
			}
			else
			{
				standaloneVCustomScrollBar.SetScrollValues(0, scrollRange, 0, technicalDrawingGridDropDownControl.ItemAreaSize * 2, technicalDrawingGridDropDownControl.ItemAreaSize);
			}
			standaloneVCustomScrollBar.ValueChanged += delegate(object sender, EventArgs e)
			{
				// YScroll invalidates the control, so each scroll repaints the grid.
				technicalDrawingGridDropDownControl.YScroll = standaloneVCustomScrollBar.ScrollValue;
			};
			Panel panel = new Panel();
			panel.BorderStyle = BorderStyle.None;
			panel.Location = new Point(0, 0);
			panel.Size = new Size(technicalDrawingGridDropDownControl.Width + standaloneVCustomScrollBar.Width, technicalDrawingGridDropDownControl.Height);
			panel.Controls.Add(technicalDrawingGridDropDownControl);
			// The bar is added to the panel only when shown, but it is still returned in the
			// array.
			if (standaloneVCustomScrollBar.Visible)
			{
				panel.Controls.Add(standaloneVCustomScrollBar);
			}
			// Index 0 is the panel to host, 1 is the grid control and 2 is the bar.
			return new Control[]
			{
				panel,
				technicalDrawingGridDropDownControl,
				standaloneVCustomScrollBar
			};
		}

		/// <summary>
		/// Writes the ten strip slots followed by selectedIndex, for example
		/// "8,3,5,-1,-1,-1,-1,-1,-1,-1,8", which has eleven fields.
		/// </summary>
		public string GetStringState()
		{
			StringBuilder stringBuilder = new StringBuilder();
			for (int i = 0; i < mostUsedItems.Length; i++)
			{
				int value = mostUsedItems[i];
				stringBuilder.Append(value);
				stringBuilder.Append(',');
			}
			stringBuilder.Append(selectedIndex);
			return stringBuilder.ToString();
		}

		public void LoadStringState(string state)
		{
			if (string.IsNullOrEmpty(state))
			{
				return;
			}
			string[] stateFields = state.Split(new char[]
			{
				','
			});
			// Every field but the last goes into the strip. Fewer than eleven fields leave the
			// later slots unchanged, and more than eleven overrun the array.
			for (int i = 0; i < stateFields.Length - 1; i++)
			{
				mostUsedItems[i] = ConversionUtils.ToInt(stateFields[i]);
			}
			// The last field goes through SelectedIndex, so SelectedItemChanged is raised if the
			// value differs.
			SelectedIndex = ConversionUtils.ToInt(stateFields[stateFields.Length - 1]);
		}

		/// <summary>
		/// A toolbar item tied to one grid; ClickSelectedItem repeats the grid's current selection
		/// through TriggerItemClick.
		/// </summary>
		public class FlatToolbarGridItem : FlatToolbarWithArrowItem
		{
			private TechnicalDrawingGridDropDownControl dropDownControl;

			public TechnicalDrawingGridDropDownControl GridDropDownControl
			{
				get
				{
					return dropDownControl;
				}
			}

			public FlatToolbarGridItem(TechnicalDrawingGridDropDownControl dropDownControl)
			{
				this.dropDownControl = dropDownControl;
			}

			protected override void ClickSelectedItem()
			{
				dropDownControl.TriggerItemClick();
			}
		}

		/// <summary>
		/// A context-menu sub-item that only keeps a reference to its grid control.
		/// </summary>
		public class FlatMenuGridItem : FlatContextMenuSubItem
		{
			private TechnicalDrawingGridDropDownControl dropDownControl;

			public TechnicalDrawingGridDropDownControl GridDropDownControl
			{
				get
				{
					return dropDownControl;
				}
			}

			public FlatMenuGridItem(TechnicalDrawingGridDropDownControl dropDownControl)
			{
				this.dropDownControl = dropDownControl;
			}
		}
	}
}
