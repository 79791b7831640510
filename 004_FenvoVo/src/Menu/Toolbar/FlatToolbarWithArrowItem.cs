/*
 * A toolbar button with a small triangle at one edge that works as a separate hot zone. Mouse
 * moves record the pointer position. Painting then decides whether the pointer is over the 8-pixel
 * arrow strip and picks arrow and hover colors from the theme to match. A mouse down on the arrow,
 * or with the right button, toggles the dropdown. A press elsewhere clicks the dropdown entry
 * whose image is the button's current image. The arrow decision that mouse down acts on is the one
 * made at the last paint.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Common;
using System.ComponentModel;
using ObtaRia;

namespace FenvoVo.Menu.Toolbar
{
    public class FlatToolbarWithArrowItem : FlatToolbarWideItem
    {
        #region Members

        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Set only in DoPaintMe. OnMouseMove and OnMouseDown read it, so both see the state of the
        /// last paint.
        /// </summary>
        private bool insideArrow;
        /// <summary>
        /// Three arrow colors: one for the pointer over the arrow, one for the pointer elsewhere on
        /// the button, and one for no hover.
        /// </summary>
        private Color hoverArrowColor, normalArrowColor, arrowColor;
        /// <summary>
        /// The last pointer position in item coordinates, written only by OnMouseMove.
        /// </summary>
        private Point mouseLocation;
        #endregion
        #region Disposable Members

        /// <summary>
        /// The container is disposed inside try so that base.Dispose still runs if that throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #region Constructor
        public FlatToolbarWithArrowItem()
            : base()
        {
            hoverArrowColor = Main.CurrentTheme.Toolbar_Item_ArrowHoverColor;
            normalArrowColor = Main.CurrentTheme.Toolbar_Item_ArrowIdleColor;
            arrowColor = Main.CurrentTheme.Toolbar_Item_ArrowColor;

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            UpdateOrientation();

        }
        #endregion

        #region Methods

        /// <summary>
        /// XOR of the item's right-to-left setting and Flipped. For example, right-to-left and
        /// flipped together render left-to-right, and so does neither.
        /// </summary>
        private bool RenderAsRightToLeft()
        {
            return (IsRightToLeft && !Flipped) || (!IsRightToLeft && Flipped); 
        }
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            DrawingUtils.paintMe(this, e);
        }

        /// <summary>
        /// The arrow hit test runs only while the mouse hovers, so leaving the button always clears
        /// insideArrow.
        /// </summary>
        public override void DoPaintMe(System.Windows.Forms.PaintEventArgs e)
        {
            if (IsMouseHover)
            {
                insideArrow = IsMouseOnPointer();
            }
            else
            {
                insideArrow = false;
            }

            Color actual = default(Color);
            if (insideArrow)
            {
                actual = hoverArrowColor;
            }
            else if (IsMouseHover)
            {
                actual = arrowColor;
            }
            else
            {
                actual = normalArrowColor;
            }

            // The hover colors must be set before base.DoPaintMe so that the base draws the
            // highlight with the arrow's colors while over the arrow. Otherwise the theme's
            // menu-item hover colors are put back.
            if (insideArrow)
            {
                MouseHoverBackColor1 = Main.CurrentTheme.Toolbar_Item_ArrowHoverBackColor;
                MouseHoverBackColor2 = Main.CurrentTheme.Toolbar_Item_ArrowHoverBackColor;
                MouseHoverBorderColor = Main.CurrentTheme.Toolbar_Item_ArrowHoverBorderColor;
            }
            else
            {
                MouseHoverBackColor1 = Main.CurrentTheme.MenuItem_MouseHover_BackColor1;
                MouseHoverBackColor2 = Main.CurrentTheme.MenuItem_MouseHover_BackColor2;
                MouseHoverBorderColor = Main.CurrentTheme.MenuItem_MouseHover_BorderColor;
            }

            base.DoPaintMe(e);

            // The arrow is drawn after the base painting so that it sits on top of the background
            // and highlight.
            if (RenderAsRightToLeft())
            {
                DrawRightToLeftTriangle(1, e.Graphics, actual);
            }
            else
            {
                DrawLeftToRightTriangle(1, e.Graphics, actual);
            }
        }
        /// <summary>
        /// The tip sits paddingFromBorder + 3 pixels inside the right edge, a fixed 8 pixels below
        /// the top rather than centred. For example, with Right = 50 and padding 1, the tip is at x
        /// 46 and the base at x 42, spanning 4 to 12 pixels from the top.
        /// </summary>
        private void DrawLeftToRightTriangle(int paddingFromBorder, Graphics g, Color arrowColor)
        {
            Point zero = new Point();
            Point center = new Point();
            Point one = new Point();

            int x = ClientRect.Right - paddingFromBorder - 1  - 2;
            int y = ClientRect.Top + 8;
            center = new Point(x, y);
            zero = center;
            one = center;

            zero.Offset(-4, -4);
            one.Offset(-4, 4);
            using (SolidBrush b = new SolidBrush(arrowColor))
            {
                g.FillPolygon(b, new Point[] { zero, center, one });
            }
        }
        /// <summary>
        /// Mirrors the left-to-right arrow: the tip is paddingFromBorder pixels inside the left
        /// edge, 8 pixels below the top, with the base 4 pixels to its right.
        /// </summary>
        private void DrawRightToLeftTriangle(int paddingFromBorder, Graphics g, Color arrowColor)
        {
            Point zero = new Point();
            Point center = new Point();
            Point one = new Point();

            int x = ClientRect.Left + paddingFromBorder;
            int y = ClientRect.Top + 8;
            center = new Point(x, y);
            zero = center;
            one = center;

            zero.Offset(4, -4);
            one.Offset(4, 4);
            using (SolidBrush b = new SolidBrush(arrowColor))
            {
                g.FillPolygon(b, new Point[] { zero, center, one });
            }
        }

        /// <summary>
        /// The hit zone is X &lt; 8 when rendering right-to-left, and otherwise strictly between
        /// Width - 8 and Width. For example, a width of 40 gives X from 33 to 39.
        /// </summary>
        private bool IsMouseOnPointer()
        {
            bool onArrow = false;

            if (RenderAsRightToLeft())
            {
                onArrow = mouseLocation.X < 8;
            }
            else
            {
                onArrow = mouseLocation.X < Width && Width - 8 < mouseLocation.X;
            }

            return onArrow;
        }

        /// <summary>
        /// Invalidates only when the pointer crosses into or out of the arrow zone while hovering,
        /// so the colors are repainted. The position is stored after the check, so the check uses
        /// the position from the previous move.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs mea)
        {
            if (IsMouseHover && IsMouseOnPointer() != insideArrow)
            {
                Invalidate();
            }

            mouseLocation = mea.Location;
        }

        /// <summary>
        /// On the arrow, or with the right button, the press toggles the dropdown. Otherwise, if
        /// the dropdown has entries, it clicks the entry matching the button's image. With no
        /// entries nothing happens. base.OnMouseDown is not called.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (insideArrow || e.Button == MouseButtons.Right)
            {
                if (DropDown.Visible)
                {
                    HideDropDown();
                }
                else
                {
                    ShowDropDown();
                }
            }
            else if (DropDownItems.Count > 0)
            {
                ClickSelectedItem();
            }
        }

        /// <summary>
        /// Searches the dropdown entries for the one whose image is the button's current ItemImage.
        /// </summary>
        public Menu.FlatMenu.FlatMenuSubItem GetSelectedItem()
        {
            return GetSelectedMenuItem(MenuItems.getDropDownItems(), ItemImage);
        }

        /// <summary>
        /// Depth first: an entry's nested entries are searched before the entry itself, and entries
        /// that are not FlatMenuSubItem are skipped. Images are compared by GetHashCode, which
        /// Image does not override, so a match normally means the same Image instance rather than
        /// equal pixels. Returns null for a null image or when nothing matches.
        /// </summary>
        private Menu.FlatMenu.FlatMenuSubItem GetSelectedMenuItem(System.Collections.IEnumerable enumerable, Image image)
        {
            if (image == null)
            {
                return null;
            }

            foreach (ToolStripItem menuItem in enumerable)
            {
                if (menuItem is Menu.FlatMenu.FlatMenuSubItem)
                {
                    FlatMenu.FlatMenuSubItem foo = menuItem as FlatMenu.FlatMenuSubItem;
                    if (foo.MenuItems.Count() > 0)
                    {
                        FlatMenu.FlatMenuSubItem item = GetSelectedMenuItem(foo.MenuItems.getDropDownItems(), image);
                        if (item != null)
                        {
                            return item;
                        }
                    }

                    FlatMenu.FlatMenuSubItem subItem = menuItem as FlatMenu.FlatMenuSubItem;
                    if (subItem.ItemImage != null && subItem.ItemImage.GetHashCode() == image.GetHashCode())
                    {
                        return (Menu.FlatMenu.FlatMenuSubItem)menuItem;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Does nothing when no entry matches the current image.
        /// </summary>
        protected virtual void ClickSelectedItem()
        {
            System.Windows.Forms.ToolStripItem item = GetSelectedItem();
            if (item != null)
            {
                item.PerformClick();
            }
        }
        /// <summary>
        /// Left empty, and base.OnClick is not called, so presses are handled only in OnMouseDown.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {

        }
        #endregion
    }
}
