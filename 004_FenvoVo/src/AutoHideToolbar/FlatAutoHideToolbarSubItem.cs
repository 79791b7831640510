/*
 * Extends FlatAutoHideToolbarItem with DrawMenuItem. DrawMenuItem lets a caller prepare the shared
 * DrawableMenuItem with an explicit rectangle and its own choice of hover, direction and colors,
 * instead of the item's own. The subitem keeps its own component container, which its Dispose
 * releases before the base item's disposal runs.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using Common;
using System.Windows.Forms;
using FenvoVo.Menu.ContextMenu;

namespace FenvoVo.AutoHideToolbar
{
    public class FlatAutoHideToolbarSubItem : FlatAutoHideToolbarItem
    {
		 /// <summary>
		 /// Rectangle that DrawMenuItem uses instead of ClientRectangle.
		 /// </summary>
		 private Rectangle RectangleToBeDrawn;
		 private Container components;

		 public FlatAutoHideToolbarSubItem()
		 {
			 PaintingPatch.INITIALIZER.init();
			 this.InitializeComponent();
		 }

		 private void InitializeComponent()
		 {
			 this.components = new Container();
			 this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		 }
		 
		 protected override void Dispose(bool disposing)
		 {
			 try
			 {
				 if (disposing && this.components != null)
				 {
					 this.components.Dispose();
				 }
			 }
			 finally
			 {
				 base.Dispose(disposing);
			 }
		 }

		 public Rectangle ClientRect
		 {
			 get
			 {
				 return RectangleToBeDrawn;
			 }
			 set
			 {
				 RectangleToBeDrawn = value;
			 }
		 }

		 /// <summary>
		 /// Sets antialiasing on the given Graphics and fills the drawable menu from the item's
		 /// properties. It then overwrites hover, selection, direction, hover colors and rectangle
		 /// with the arguments, and does no drawing itself.
		 /// </summary>
		 public void DrawMenuItem(Graphics g, bool isMouseHover, bool isRightToLeft, Color backColor1, Color backColor2, Color borderColor)
		 {
			 g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			 populateDrawableMenu();
			 _DrawableMenu.ShowHover = isMouseHover && base.Selectable;
			 _DrawableMenu.Selected = Checked && base.Selectable;
			 _DrawableMenu.IsRightToLeft = isRightToLeft;
			 _DrawableMenu.MouseHoverBackColor1 = backColor1;
			 _DrawableMenu.MouseHoverBackColor2 = backColor2;
			 _DrawableMenu.MouseHoverBorderColor = borderColor;
			 _DrawableMenu.ClientRect = this.ClientRect;
		 }
    }

}
